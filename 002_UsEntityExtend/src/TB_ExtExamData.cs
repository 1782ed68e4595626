namespace Us.Entity.Extend
{
    /// <summary>
    /// 试题
    /// </summary>
    public class TB_ExtExamData
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 试题编号
        /// </summary>
        public string sDID { get; set; }
        /// <summary>
        /// 书架编号
        /// </summary>
        public string sSID { get; set; }
        /// <summary>
        /// 题型编号
        /// </summary>
        public string sTID { get; set; }
        /// <summary>
        /// 难度等级
        /// </summary>
        public string sDGrade { get; set; }
        /// <summary>
        /// 启用状态
        /// </summary>
        public string sEnableState { get; set; }
        /// <summary>
        /// 试题题目
        /// </summary>
        public string sDTitle { get; set; }
        /// <summary>
        /// 答题时限
        /// </summary>
        public string sDLimit { get; set; }
        /// <summary>
        /// 试题分值
        /// </summary>
        public string iDScore { get; set; }
        /// <summary>
        /// 缺考次数
        /// </summary>
        public string iAbsent { get; set; }
        /// <summary>
        /// 缺考上限
        /// </summary>
        public string iAbsentLimit { get; set; }
        /// <summary>
        /// 题库编号
        /// </summary>
        public string sQPoolId { get; set; }
        /// <summary>
        /// 显示顺序
        /// </summary>
        public string iShowID { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string sCreator { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string sUpDater { get; set; }
        /// <summary>
        /// 试卷题型编号
        /// </summary>
        public string sEPTID { get; set; }
        /// <summary>
        /// 试卷编号
        /// </summary>
        public string sEPID { get; set; }
        /// <summary>
        /// 标准答案
        /// </summary>
        public string sDAnswer { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string dCreateDate { get; set; }
        /// <summary>
        /// 信息修改时间
        /// </summary>
        public string dUpdateDate { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }
        /// <summary>
        /// 试题选项
        /// </summary>
        public string sDAsk { get; set; }
        /// <summary>
        /// 选项数目
        /// </summary>
        public string sDNumber { get; set; }
        /// <summary>
        /// 试题解析
        /// </summary>
        public string sDAnalysis { get; set; }

        public TB_ExtExamData() { }
    }
}
