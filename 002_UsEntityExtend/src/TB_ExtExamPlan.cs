namespace Us.Entity.Extend
{
    /// <summary>
    /// 考试计划
    /// </summary>
    public class TB_ExtExamPlan
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 考试名称
        /// </summary>
        public string sEppName { get; set; }
        /// <summary>
        /// 试卷编号
        /// </summary>
        public string sEPID { get; set; }
        /// <summary>
        /// 考试类型
        /// </summary>
        public string sEppType { get; set; }
        /// <summary>
        /// 考试模式
        /// </summary>
        public string sEppMode { get; set; }
        /// <summary>
        /// 考试计划编号
        /// </summary>
        public string sEppID { get; set; }
        /// <summary>
        /// 试卷标识
        /// </summary>
        public string sEPGuid { get; set; }
        /// <summary>
        /// 考试日期
        /// </summary>
        public string sEppDate { get; set; }
        /// <summary>
        /// 考试结束时间
        /// </summary>
        public string sEppEndDate { get; set; }
        /// <summary>
        /// 考试开始时间
        /// </summary>
        public string sEppStartDate { get; set; }
        /// <summary>
        /// 考试人数
        /// </summary>
        public string sEppNumber { get; set; }
        /// <summary>
        /// 是否需要密码
        /// </summary>
        public string sEppIsPwd { get; set; }
        /// <summary>
        /// 考试密码
        /// </summary>
        public string sEppPwd { get; set; }
        /// <summary>
        /// 信息修改时间
        /// </summary>
        public string dUpdateDate { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }
        /// <summary>
        /// 监考老师
        /// </summary>
        public string sEppTeacher { get; set; }
        /// <summary>
        /// 显示分数
        /// </summary>
        public string sEppShowScore { get; set; }
        /// <summary>
        /// 成绩显示方式
        /// </summary>
        public string sEppShowScoreType { get; set; }
        /// <summary>
        /// 考试说明
        /// </summary>
        public string sEppInfo { get; set; }

        public TB_ExtExamPlan() { }
    }
}
