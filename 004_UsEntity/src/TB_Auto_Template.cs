using System;

namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_Auto_Template
    /// </summary>
    [Serializable]
    public class TB_Auto_Template
    {
        /// <summary>
        /// ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 模版名称
        /// </summary>
        public string sTName { get; set; }

        /// <summary>
        /// 模版存储路径
        /// </summary>
        public string sTPath { get; set; }

        /// <summary>
        /// 所属表类型
        /// </summary>
        public string sTLType { get; set; }

        /// <summary>
        /// 所属区域类型
        /// </summary>
        public string sTType { get; set; }

        /// <summary>
        /// 使用对象
        /// </summary>
        public string sTUser { get; set; }

        /// <summary>
        /// 模版备注
        /// </summary>
        public string sTNote { get; set; }

        /// <summary>
        /// 模版与前模板
        /// </summary>
        public string sTOther { get; set; }

        /// <summary>
        /// 控件使用数量
        /// </summary>
        public string iTNumber { get; set; }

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


    }
}
