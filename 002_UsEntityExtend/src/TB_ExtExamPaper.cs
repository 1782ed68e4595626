namespace Us.Entity.Extend
{
    /// <summary>
    /// 试卷
    /// </summary>
    public class TB_ExtExamPaper
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 试卷编号
        /// </summary>
        public string sEPID { get; set; }
        /// <summary>
        /// 试卷名称
        /// </summary>
        public string sEPName { get; set; }
        /// <summary>
        /// 出卷人
        /// </summary>
        public string sEPAuthor { get; set; }
        /// <summary>
        /// 试卷类型
        /// </summary>
        public string sEPType { get; set; }
        /// <summary>
        /// 试卷分类
        /// </summary>
        public string sEPCType { get; set; }
        /// <summary>
        /// 是否公开
        /// </summary>
        public string sIsPublic { get; set; }
        /// <summary>
        /// 课程类别编号
        /// </summary>
        public string sCTID { get; set; }
        /// <summary>
        /// 试卷来源
        /// </summary>
        public string sEPSource { get; set; }
        /// <summary>
        /// 试卷总分
        /// </summary>
        public string sEPAllScore { get; set; }
        /// <summary>
        /// 试卷结构
        /// </summary>
        public string sEPStructure { get; set; }
        /// <summary>
        /// 考试时长
        /// </summary>
        public string sEPTime { get; set; }
        /// <summary>
        /// 及格分数
        /// </summary>
        public string sEPPassScore { get; set; }
        /// <summary>
        /// 组卷方式
        /// </summary>
        public string sEPGetType { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sEPRemark { get; set; }
        /// <summary>
        /// 标签
        /// </summary>
        public string sEPTag { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public string sEPADID { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public string sEPADDate { get; set; }
        /// <summary>
        /// 试题数量
        /// </summary>
        public string sEPCount { get; set; }
        /// <summary>
        /// 考试时长
        /// </summary>
        public string sEPLong { get; set; }
        /// <summary>
        /// 试卷总分
        /// </summary>
        public string sEPSumScore { get; set; }
        /// <summary>
        /// 合格分数
        /// </summary>
        public string sEPOKScore { get; set; }
        /// <summary>
        /// 课程类型
        /// </summary>
        public string sCTType { get; set; }
        /// <summary>
        /// 分类编号
        /// </summary>
        public string sSID { get; set; }
        /// <summary>
        /// 试卷说明
        /// </summary>
        public string sDInfo { get; set; }
        /// <summary>
        /// 考试要求
        /// </summary>
        public string sPAsk { get; set; }

        public TB_ExtExamPaper() { }
    }
}
