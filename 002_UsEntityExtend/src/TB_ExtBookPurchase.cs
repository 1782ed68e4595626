namespace Us.Entity.Extend
{
    /// <summary>
    /// 图书采购单
    /// </summary>
    public class TB_ExtBookPurchase
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 采购单编号
        /// </summary>
        public string sBPID { get; set; }
        /// <summary>
        /// 采购单名称
        /// </summary>
        public string sBPName { get; set; }
        /// <summary>
        /// 采购日期
        /// </summary>
        public string sBPDate { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 明细说明
        /// </summary>
        public string sSDDetail { get; set; }
        /// <summary>
        /// 备注信息
        /// </summary>
        public string sBSInfo { get; set; }
        /// <summary>
        /// 总价
        /// </summary>
        public string sBookALLPrice { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string sBCount { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string dCreateDate { get; set; }
        /// <summary>
        /// 信息修改时间
        /// </summary>
        public string dUpdateDate { get; set; }

        public TB_ExtBookPurchase() { }
    }
}
