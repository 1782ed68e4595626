namespace Us.Entity.Extend
{
    /// <summary>
    /// 留言
    /// </summary>
    public class TB_ExtMessage
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 留言标题
        /// </summary>
        public string sMTitle { get; set; }
        /// <summary>
        /// 留言IP
        /// </summary>
        public string sMIP { get; set; }
        /// <summary>
        /// 留言会员
        /// </summary>
        public string sMUserName { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sMUserTel { get; set; }
        /// <summary>
        /// 联系Email
        /// </summary>
        public string sMUserEmail { get; set; }
        /// <summary>
        /// 是否回复
        /// </summary>
        public string sMIsReplay { get; set; }
        /// <summary>
        /// 课程编号
        /// </summary>
        public string sCourseID { get; set; }
        /// <summary>
        /// 留言内容
        /// </summary>
        public string sMInfo { get; set; }
        /// <summary>
        /// 回复内容
        /// </summary>
        public string sMReplayInfo { get; set; }

        public TB_ExtMessage() { }
    }
}
