namespace Us.BLL.Extend
{
    /// <summary>
    /// SQL 文本常量（自定义查询的起止）
    /// </summary>
    internal static class SkySQLDefine
    {
        /// <summary>
        /// 查询起始：SELECT * FROM
        /// </summary>
        public const string exCUSSQLStart = "SELECT * FROM ";

        /// <summary>
        /// 条件起始：WHERE (1=1)
        /// </summary>
        public const string exCUSSQLEnd = " WHERE (1=1)";
    }
}
