namespace Us.Entity.Extend
{
    /// <summary>
    /// 图书类别
    /// </summary>
    public class TB_ExtBookType
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 类别编号
        /// </summary>
        public string sTypeID { get; set; }
        /// <summary>
        /// 类别名称
        /// </summary>
        public string sTypeName { get; set; }
        /// <summary>
        /// 上级编号
        /// </summary>
        public string sParentID { get; set; }
        /// <summary>
        /// 是否展开
        /// </summary>
        public string sIsExpand { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public string iShowID { get; set; }

        public TB_ExtBookType() { }
    }
}
