namespace Us.Entity.Extend
{
    /// <summary>
    /// 图书出库明细
    /// </summary>
    public class TB_ExtBookOut
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 出库单编号
        /// </summary>
        public string sBOID { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sBSID { get; set; }
        /// <summary>
        /// ISBN书号
        /// </summary>
        public string sISBN { get; set; }
        /// <summary>
        /// 书名
        /// </summary>
        public string sBName { get; set; }
        /// <summary>
        /// 出库状态
        /// </summary>
        public string sOutState { get; set; }
        /// <summary>
        /// 出库类型
        /// </summary>
        public string sOutType { get; set; }
        /// <summary>
        /// 明细说明
        /// </summary>
        public string sSDDetail { get; set; }
        /// <summary>
        /// 订购明细编号
        /// </summary>
        public string iBSDID { get; set; }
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
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }
        /// <summary>
        /// 作者
        /// </summary>
        public string sBookAuthor { get; set; }
        /// <summary>
        /// 内容简介
        /// </summary>
        public string sBookInfo { get; set; }

        public TB_ExtBookOut() { }
    }
}
