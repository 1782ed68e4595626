namespace Us.Entity
{
    /// <summary>
    /// Daily work entries share all of TB_Work's fields and add the two texts of the day's report.
    /// </summary>
    public class TB_WorkDaily : TB_Work
    {
        /// <summary>
        /// 工作内容
        /// </summary>
        public string sWorkInfo { get; set; }
        /// <summary>
        /// 原因说明
        /// </summary>
        public string sReasonDesc { get; set; }
    }
}
