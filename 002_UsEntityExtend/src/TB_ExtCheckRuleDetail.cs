namespace Us.Entity.Extend
{
    /// <summary>
    /// 考勤规则明细
    /// </summary>
    public class TB_ExtCheckRuleDetail
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 星期
        /// </summary>
        public string sWeekID { get; set; }
        /// <summary>
        /// 规则编号
        /// </summary>
        public string sCRID { get; set; }

        public TB_ExtCheckRuleDetail() { }
    }
}
