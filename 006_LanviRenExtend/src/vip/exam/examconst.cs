// 考试（vip/exam）页面共用的常量。

namespace LanviRen.Extend.vip.exam
{
    /// <summary>
    /// 试卷试题数据（TB_ExtExamPaperService.GetExamPaperDataList）的列名
    /// </summary>
    public static class TB_ExtExamPaperEntity
    {
        public static class T
        {
            /// <summary>
            /// 试卷编号
            /// </summary>
            public const string sEPID = "sEPID";
            /// <summary>
            /// 分值（文本）
            /// </summary>
            public const string sScore = "sScore";
            /// <summary>
            /// 分值
            /// </summary>
            public const string iScore = "iScore";
        }
    }
}
