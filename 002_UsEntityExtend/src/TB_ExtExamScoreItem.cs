namespace Us.Entity.Extend
{
    /// <summary>
    /// 考试成绩明细
    /// </summary>
    public class TB_ExtExamScoreItem
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 考试计划编号
        /// </summary>
        public string sEppID { get; set; }
        /// <summary>
        /// 试卷编号
        /// </summary>
        public string sEPID { get; set; }
        /// <summary>
        /// 试题编号
        /// </summary>
        public string sDID { get; set; }
        /// <summary>
        /// 成绩编号
        /// </summary>
        public string sEESID { get; set; }
        /// <summary>
        /// 是否正确
        /// </summary>
        public string sEESIsRight { get; set; }
        /// <summary>
        /// 考生答案
        /// </summary>
        public string sDUserAnswer { get; set; }
        /// <summary>
        /// 得分
        /// </summary>
        public string sEPScore { get; set; }
        /// <summary>
        /// 标准答案
        /// </summary>
        public string sDAnswer { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }

        public TB_ExtExamScoreItem() { }
    }
}
