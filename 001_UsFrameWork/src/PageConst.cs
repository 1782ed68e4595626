namespace Us.FrameWork
{
    /// <summary>
    /// 页面常量：Session 键（与 vip/exam/examusercontrol 所写的键相同）
    /// </summary>
    public class PageConst
    {
        /// <summary>
        /// 登录用户ID
        /// </summary>
        public const string LOGINUSERID = "UserID";

        /// <summary>
        /// 登录用户角色
        /// </summary>
        public const string LOGINUSERROLE = "UserRoleID";
    }
}
