/*
 * Holds table names and select-list fragments as constants, so query text can be built from
 * pieces.
 */
namespace Us.BLL.Extend
{
    /// <summary>
    /// 表名常量
    /// </summary>
    internal static class SkyTable
    {
        public const string TB_ExtChangeState = "TB_ExtChangeState";
        public const string TB_ExtJobCompany = "TB_ExtJobCompany";
        public const string SkyUser = "SkyUser";
        public const string TB_Student = "TB_Student";
    }

    /// <summary>
    /// 查询字段常量；以 _Array 结尾的字段表后接 ")cc"，得到总行数列 cc
    /// </summary>
    internal static class SkyField
    {
        public const string TB_ExtChangeState = "*";
        /// <summary>
        /// Completed with ")cc", this reads "TB_ExtChangeState.*,COUNT(1) OVER()cc". The empty
        /// window spans the whole result, so every row carries the same total row count in column
        /// cc.
        /// </summary>
        public const string TB_ExtChangeState_Array = "TB_ExtChangeState.*,COUNT(1) OVER(";
        public const string TB_ExtChangeState_Array_wf = "a.*,COUNT(1) OVER(";
        public const string SkyStudent = "a.*";
        public const string TB_ExtJobCompany = "*";
        public const string TB_ExtJobCompany_Array = "TB_ExtJobCompany.*,COUNT(1) OVER(";
    }
}
