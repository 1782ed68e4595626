using System;

namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_Auto_TemplateNew
    /// </summary>
    [Serializable]
    public class TB_Auto_TemplateNew
    {
        /// <summary>
        /// 系统主键ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 模版ID,对应表TB_Auto_Template
        /// </summary>
        public string iTID { get; set; }

        /// <summary>
        /// 标签name
        /// </summary>
        public string sTNName { get; set; }

        /// <summary>
        /// 表单title
        /// </summary>
        public string sTNTitle { get; set; }

        /// <summary>
        /// 表单取值Sql
        /// </summary>
        public string sTNSQL { get; set; }

        /// <summary>
        /// 表单默认值
        /// </summary>
        public string sTNDefault { get; set; }

        /// <summary>
        /// 表单代码
        /// </summary>
        public string sTNCode { get; set; }

        /// <summary>
        /// 表单标签备注/css
        /// </summary>
        public string sTNNote { get; set; }

        /// <summary>
        /// 标签类型
        /// </summary>
        public string sTType { get; set; }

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
