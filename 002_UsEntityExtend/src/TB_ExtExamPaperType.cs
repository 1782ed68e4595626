namespace Us.Entity.Extend
{
    /// <summary>
    /// 试卷题型
    /// </summary>
    public class TB_ExtExamPaperType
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
        /// 题型名称
        /// </summary>
        public string sEPTName { get; set; }
        /// <summary>
        /// 题型说明
        /// </summary>
        public string sEPTInfo { get; set; }
        /// <summary>
        /// 试卷分类
        /// </summary>
        public string sEPCType { get; set; }
        /// <summary>
        /// 试卷编号
        /// </summary>
        public string sEPID { get; set; }
        /// <summary>
        /// 试卷题型编号
        /// </summary>
        public string sEPTID { get; set; }
        /// <summary>
        /// 试题数量
        /// </summary>
        public string sEPTCount { get; set; }
        /// <summary>
        /// 题库试题数量
        /// </summary>
        public string sEPTAllCount { get; set; }
        /// <summary>
        /// 试题单分
        /// </summary>
        public string sEPTScore { get; set; }
        /// <summary>
        /// 试题总分
        /// </summary>
        public string sEPTSumScore { get; set; }
        /// <summary>
        /// 显示编号
        /// </summary>
        public string sShowID { get; set; }

        public TB_ExtExamPaperType() { }
    }
}
