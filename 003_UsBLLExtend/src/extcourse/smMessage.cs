namespace Us.BLL.Extend.extcourse
{
    /// <summary>
    /// SQL 文本常量
    /// </summary>
    internal static class smMessage
    {
        /// <summary>
        /// 查询起始：select * from
        /// </summary>
        public const string sSelectTable = "select * from ";

        /// <summary>
        /// 条件起始：where 1=1
        /// </summary>
        public const string sFrom1 = " where 1=1 ";

        /// <summary>
        /// 默认课程列表的基础查询
        /// </summary>
        public const string sBasicSQL = "select * from SkyDefaultCourse where 1=1 ";
    }
}
