namespace Us.BLL.leave
{
    /// <summary>
    /// 请假模块常量
    /// </summary>
    internal static class Constant
    {
        /// <summary>
        /// 假期类型：请假
        /// </summary>
        public const string LEAVE = "1";
    }
}
