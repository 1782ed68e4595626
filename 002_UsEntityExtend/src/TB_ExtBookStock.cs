namespace Us.Entity.Extend
{
    /// <summary>
    /// 图书库存
    /// </summary>
    public class TB_ExtBookStock
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 出版社
        /// </summary>
        public string sPub { get; set; }
        /// <summary>
        /// ISBN书号
        /// </summary>
        public string sISBN { get; set; }
        /// <summary>
        /// 所属部门
        /// </summary>
        public string iUserId { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        public string iBCount { get; set; }
        /// <summary>
        /// 累计入库数量
        /// </summary>
        public string iBAllCount { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public string eBookPrice { get; set; }
        /// <summary>
        /// 总价
        /// </summary>
        public string eBookALLPrice { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }

        public TB_ExtBookStock() { }
    }
}
