namespace Us.Entity.Extend
{
    /// <summary>
    /// 考试成绩
    /// </summary>
    public class TB_ExtExamScore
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
        /// 成绩编号
        /// </summary>
        public string sEESID { get; set; }
        /// <summary>
        /// 考试计划编号
        /// </summary>
        public string sEppID { get; set; }
        /// <summary>
        /// 考生编号
        /// </summary>
        public string sEppUserID { get; set; }
        /// <summary>
        /// 考生姓名
        /// </summary>
        public string sEppUserName { get; set; }
        /// <summary>
        /// 考试状态
        /// </summary>
        public string sEppState { get; set; }
        /// <summary>
        /// 是否及格
        /// </summary>
        public string sEPISOK { get; set; }
        /// <summary>
        /// 试卷名称
        /// </summary>
        public string sEPName { get; set; }
        /// <summary>
        /// 得分
        /// </summary>
        public string iEPScore { get; set; }
        /// <summary>
        /// 总分
        /// </summary>
        public string iEPSumScore { get; set; }
        /// <summary>
        /// 阅卷人编号
        /// </summary>
        public string sEppHandUserID { get; set; }
        /// <summary>
        /// 阅卷人姓名
        /// </summary>
        public string sEppHandUserName { get; set; }
        /// <summary>
        /// 答题用时
        /// </summary>
        public string iEppTime { get; set; }
        /// <summary>
        /// 答题次数
        /// </summary>
        public string iEppTimeCount { get; set; }
        /// <summary>
        /// 考生IP
        /// </summary>
        public string sEppClientIP { get; set; }
        /// <summary>
        /// 得分
        /// </summary>
        public string sEPScore { get; set; }
        /// <summary>
        /// 总分
        /// </summary>
        public string sEPSumScore { get; set; }
        /// <summary>
        /// 限定时间
        /// </summary>
        public string sEpplimitTime { get; set; }
        /// <summary>
        /// 考试结束时间
        /// </summary>
        public string sEppEndDate { get; set; }
        /// <summary>
        /// 自动评分
        /// </summary>
        public string sEPAutoScore { get; set; }
        /// <summary>
        /// 及格分数
        /// </summary>
        public string sEPOKScore { get; set; }
        /// <summary>
        /// 答对题数
        /// </summary>
        public string sEETCountYes { get; set; }
        /// <summary>
        /// 答错题数
        /// </summary>
        public string sEETCountNo { get; set; }
        /// <summary>
        /// 已答题数
        /// </summary>
        public string sEETCountAYes { get; set; }
        /// <summary>
        /// 未答题数
        /// </summary>
        public string sEETCountANo { get; set; }
        /// <summary>
        /// 试题总数
        /// </summary>
        public string sEETCount { get; set; }
        /// <summary>
        /// 用时
        /// </summary>
        public string sEPLong { get; set; }
        /// <summary>
        /// 考试开始时间
        /// </summary>
        public string sEppStartDate { get; set; }
        /// <summary>
        /// 人工评分
        /// </summary>
        public string sEPHandScore { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }
        /// <summary>
        /// 判卷日期
        /// </summary>
        public string tEppHandDate { get; set; }

        public TB_ExtExamScore() { }
    }
}
