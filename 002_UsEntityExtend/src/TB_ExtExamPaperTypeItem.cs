namespace Us.Entity.Extend
{
    /// <summary>
    /// 试卷题型试题
    /// </summary>
    public class TB_ExtExamPaperTypeItem
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 题型编号
        /// </summary>
        public string sTID { get; set; }
        /// <summary>
        /// 试卷编号
        /// </summary>
        public string sEPID { get; set; }
        /// <summary>
        /// 试卷题型编号
        /// </summary>
        public string sEPTID { get; set; }
        /// <summary>
        /// 试题编号
        /// </summary>
        public string sDID { get; set; }
        /// <summary>
        /// 显示序号
        /// </summary>
        public string iShowID { get; set; }

        public TB_ExtExamPaperTypeItem() { }
    }
}
