namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_Date
    /// </summary>
    public class TB_Date
    {
        /// <summary>
        /// ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 日期编号
        /// </summary>
        public string sDateID { get; set; }

        /// <summary>
        /// 日期名称
        /// </summary>
        public string sDateName { get; set; }

        /// <summary>
        /// 日期主题
        /// </summary>
        public string sDateMain { get; set; }

        /// <summary>
        /// 状态（启用|停用）
        /// </summary>
        public string sDState { get; set; }

        /// <summary>
        /// 运行状态（开启评估|结束评估）
        /// </summary>
        public string sDRunState { get; set; }

        /// <summary>
        /// 考核时间（开始）
        /// </summary>
        public string sDStart { get; set; }

        /// <summary>
        /// 考核时间（结束）
        /// </summary>
        public string sDEnd { get; set; }

        /// <summary>
        /// 员工个人评估时段（开始）
        /// </summary>
        public string sDSelfStart { get; set; }

        /// <summary>
        /// 员工个人评估时段（结束）
        /// </summary>
        public string sDSelfEnd { get; set; }

        /// <summary>
        /// 领导对员工评估时段（开始）
        /// </summary>
        public string sDPlanStart { get; set; }

        /// <summary>
        /// 领导对员工评估时段（结束）
        /// </summary>
        public string sDPlanEnd { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sDateInfo { get; set; }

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
        /// 是否删除（1：永久删除，0：暂时删除）
        /// </summary>
        public string sIsDel { get; set; }


    }
}
