namespace Us.Entity.Extend
{
    /// <summary>
    /// 图书采购明细
    /// </summary>
    public class TB_ExtBookPurchaseDetail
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
        /// ISBN书号
        /// </summary>
        public string sISBN { get; set; }
        /// <summary>
        /// 书名
        /// </summary>
        public string sBName { get; set; }
        /// <summary>
        /// 明细说明
        /// </summary>
        public string sSDDetail { get; set; }
        /// <summary>
        /// 书库
        /// </summary>
        public string sBookHouse { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string sBCount { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public string sBookPrice { get; set; }
        /// <summary>
        /// 总价
        /// </summary>
        public string sBookALLPrice { get; set; }
        /// <summary>
        /// 图书编号
        /// </summary>
        public string sBID { get; set; }
        /// <summary>
        /// 明细名称
        /// </summary>
        public string sSDName { get; set; }
        /// <summary>
        /// 作者
        /// </summary>
        public string sBookAuthor { get; set; }
        /// <summary>
        /// 内容简介
        /// </summary>
        public string sBookInfo { get; set; }
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string sUserID { get; set; }

        public TB_ExtBookPurchaseDetail() { }
    }
}
