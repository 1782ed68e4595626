namespace Us.BLL
{
    /// <summary>
    /// SQL 文本常量
    /// </summary>
    internal static class Res
    {
        internal static class Str
        {
            /// <summary>
            /// 条件起始：WHERE 1=1
            /// </summary>
            public const string WHERE = " WHERE 1=1 ";
        }

        /// <summary>
        /// 数据库类型（同 DbTools.DbType 的取值）
        /// </summary>
        internal static class DBType
        {
            public const string MSSQL = Us.FrameWork.DbTools.Db_SqlServer;
            public const string Oracle = Us.FrameWork.DbTools.Db_Oracle;
        }
    }
}
