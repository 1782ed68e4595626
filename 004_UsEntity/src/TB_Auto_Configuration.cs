using System;

namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_Auto_Configuration
    /// </summary>
    [Serializable]
    public class TB_Auto_Configuration
    {
        /// <summary>
        /// ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 控件名称
        /// </summary>
        public string sCName { get; set; }

        /// <summary>
        /// 控件简称
        /// </summary>
        public string sCSName { get; set; }

        /// <summary>
        /// 模版ID
        /// </summary>
        public string iTID { get; set; }

        /// <summary>
        /// 图标ID
        /// </summary>
        public string iBID { get; set; }

        /// <summary>
        /// 统计语句
        /// </summary>
        public string sBSQL { get; set; }

        /// <summary>
        /// 显示统计列
        /// </summary>
        public string sBColumnName { get; set; }

        /// <summary>
        /// 链接地址
        /// </summary>
        public string sBLinkURL { get; set; }

        /// <summary>
        /// 显示颜色
        /// </summary>
        public string sBColor { get; set; }

        /// <summary>
        /// 添加引用
        /// </summary>
        public string sBURLAdd { get; set; }

        /// <summary>
        /// 删除引用
        /// </summary>
        public string sBURLDel { get; set; }

        /// <summary>
        /// 字体定义
        /// </summary>
        public string sBConfigFont { get; set; }

        /// <summary>
        /// 图表取值字段
        /// </summary>
        public string sBChartName { get; set; }

        /// <summary>
        /// 取值标题
        /// </summary>
        public string sBChartCValue { get; set; }

        /// <summary>
        /// 累计标题
        /// </summary>
        public string sBChartSValue { get; set; }

        /// <summary>
        /// 图表样式
        /// </summary>
        public string iBChartType { get; set; }

        /// <summary>
        /// 建立日期
        /// </summary>
        public string dCreateDate { get; set; }

        /// <summary>
        /// 建立者
        /// </summary>
        public string sCreateBy { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public string dUpdateDate { get; set; }

        /// <summary>
        /// 修改者
        /// </summary>
        public string sUpdateBy { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string iStatus { get; set; }

        /// <summary>
        /// 删除语句
        /// </summary>
        public string sBDelSQL { get; set; }

        /// <summary>
        /// 删除提示
        /// </summary>
        public string sBDelToolTip { get; set; }


    }
}
