namespace Us.BLL.Extend.extcourse
{
    /// <summary>
    /// SQL 文本常量
    /// </summary>
    internal static class Servers_Base
    {
        /// <summary>
        /// 查询起始：SELECT * FROM
        /// </summary>
        public const string sSQLCreate = "SELECT * FROM ";

        /// <summary>
        /// 条件起始：WHERE 1=1
        /// </summary>
        public const string sSQLGOSQL = " WHERE 1=1 ";

        /// <summary>
        /// 课程计划列表的基础查询
        /// </summary>
        public const string sGetListSiSqlI = "SELECT * FROM TB_ExtCoursePlan WHERE 1=1 ";
    }
}
