namespace Us.Entity.Extend
{
    /// <summary>
    /// 消息发送记录
    /// </summary>
    public class TB_MessageSend
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 模板编号
        /// </summary>
        public string sMTID { get; set; }
        /// <summary>
        /// 消息标题
        /// </summary>
        public string sMTTitle { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sUserTel { get; set; }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string sUserEmail { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string sMTInfo { get; set; }
        /// <summary>
        /// 发送方式
        /// </summary>
        public string sMSType { get; set; }

        public TB_MessageSend() { }
    }
}
