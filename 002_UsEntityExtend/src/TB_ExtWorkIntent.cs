namespace Us.Entity.Extend
{
    /// <summary>
    /// 工作意向
    /// </summary>
    public class TB_ExtWorkIntent
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 职位编号
        /// </summary>
        public string iJID { get; set; }
        /// <summary>
        /// 企业编号
        /// </summary>
        public string iCID { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 就业状态
        /// </summary>
        public string sEmploymentStatus { get; set; }
        /// <summary>
        /// 意向日期
        /// </summary>
        public string sWDate { get; set; }
        /// <summary>
        /// 档案编号
        /// </summary>
        public string sProID { get; set; }
        /// <summary>
        /// 求职状态
        /// </summary>
        public string sJobStatus { get; set; }
        /// <summary>
        /// 录用反馈
        /// </summary>
        public string sAdmitFeedback { get; set; }
        /// <summary>
        /// 反馈日期
        /// </summary>
        public string sFeedbackDate { get; set; }
        /// <summary>
        /// 反馈内容
        /// </summary>
        public string sContentfeedback { get; set; }
        /// <summary>
        /// 激励措施
        /// </summary>
        public string sIncentive { get; set; }
        /// <summary>
        /// 附件
        /// </summary>
        public string sAccessories { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 信息修改人
        /// </summary>
        public string sUpdateBy { get; set; }

        public TB_ExtWorkIntent() { }
    }
}
