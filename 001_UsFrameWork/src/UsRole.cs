namespace Us.FrameWork
{
    /// <summary>
    /// 角色编号
    /// </summary>
    public class UsRole
    {
        /// <summary>
        /// 学校管理员：只管理自己负责的课程（TB_ExtJPCourseService.GetCourseTree 中的 10002）
        /// </summary>
        public static string SkyManager = "10002";
    }
}
