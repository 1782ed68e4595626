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
        /// <summary>
        /// 签到启用
        /// </summary>
        public string sInTimeEnable { get; set; }
        /// <summary>
        /// 签到开始时间
        /// </summary>
        public string sInTimeS { get; set; }
        /// <summary>
        /// 签到结束时间
        /// </summary>
        public string sInTimeE { get; set; }
        /// <summary>
        /// 迟到时间
        /// </summary>
        public string sInTimeC { get; set; }
        /// <summary>
        /// 签退启用
        /// </summary>
        public string sOutTimeEnable { get; set; }
        /// <summary>
        /// 早退时间
        /// </summary>
        public string sOutTimeZ { get; set; }
        /// <summary>
        /// 签退开始时间
        /// </summary>
        public string sOutTimeS { get; set; }
        /// <summary>
        /// 签退结束时间
        /// </summary>
        public string sOutTimeE { get; set; }

        public TB_ExtCheckRuleDetail() { }
    }
}
