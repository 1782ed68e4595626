// 考试（vip/exam）页面共用的常量：这个类在首次提交中没有随程序提供，按调用处的用法补写，只含调用处用到的成员。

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
