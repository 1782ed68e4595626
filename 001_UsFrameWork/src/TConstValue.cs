namespace Us.FrameWork
{
    /// <summary>
    /// 系统常量
    /// </summary>
    public class TConstValue
    {
        /// <summary>
        /// 登录用户信息 Cookies 名称
        /// </summary>
        public const string SYS_USERINFO_COOKIES = "SYS_USERINFO_COOKIES";
    }
}
