namespace Us.Entity.Extend
{
    /// <summary>
    /// 消息模板
    /// </summary>
    public class TB_MessageTemplate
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
        /// 模板名称
        /// </summary>
        public string sMTName { get; set; }
        /// <summary>
        /// 消息标题
        /// </summary>
        public string sMTTitle { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string sMTInfo { get; set; }
        /// <summary>变量</summary>
        public string sMTVariable { get; set; }
        /// <summary>备注</summary>
        public string sMTNote { get; set; }

        public TB_MessageTemplate() { }
    }
}
