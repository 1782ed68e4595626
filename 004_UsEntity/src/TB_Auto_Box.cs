using System;

namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_Auto_Box
    /// </summary>
    [Serializable]
    public class TB_Auto_Box
    {
        /// <summary>
        /// ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 图标名称
        /// </summary>
        public string sBName { get; set; }

        /// <summary>
        /// 图标样式
        /// </summary>
        public string sBModel { get; set; }

        /// <summary>
        /// 所属表类型（1.评估表,2.任务表,3.计划表）
        /// </summary>
        public string sTLType { get; set; }

        /// <summary>
        /// 引用类型(URL,SCRIPT)
        /// </summary>
        public string sTType { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sBNote { get; set; }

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
        /// 状态（1.启用，0停用）
        /// </summary>
        public string iStatus { get; set; }


    }
}
