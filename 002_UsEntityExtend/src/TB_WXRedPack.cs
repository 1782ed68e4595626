namespace Us.Entity.Extend
{
    /// <summary>
    /// 微信红包
    /// </summary>
    public class TB_WXRedPack
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 红包状态
        /// </summary>
        public string sRPState { get; set; }
        /// <summary>
        /// 红包规则编号
        /// </summary>
        public string sRPRuleID { get; set; }
        /// <summary>
        /// 红包类型
        /// </summary>
        public string sRPType { get; set; }
        /// <summary>
        /// 应用编号
        /// </summary>
        public string sAgentID { get; set; }
        /// <summary>
        /// 红包标题
        /// </summary>
        public string sRPTitle { get; set; }
        /// <summary>
        /// 红包流水号
        /// </summary>
        public string sRPSeqNO { get; set; }
        /// <summary>
        /// 发送数据
        /// </summary>
        public string sSData { get; set; }
        /// <summary>
        /// 红包金额
        /// </summary>
        public string sRPMoney { get; set; }
        /// <summary>
        /// 接收数据
        /// </summary>
        public string sRData { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string dCreateDate { get; set; }

        public TB_WXRedPack() { }
    }
}
