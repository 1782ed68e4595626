/*
 * Declares FuncIDkpi, giving each named member a fixed integer code, so stored or compared values
 * depend on these numbers rather than declaration order.
 */
namespace Us.FrameWork
{
    public enum FuncIDkpi
    {
        System = 99,
        /// <summary>
        /// Menu is 0, so default(FuncIDkpi) and unassigned fields read as Menu.
        /// </summary>
        Menu = 0,
        Role = 1,
        User = 2,
        Login = 3,
        Opr = 4,
        CodeDefine = 5,
        Column = 6,
        Article = 7,
        Navigation = 8,
        Resources = 9,
        Date = 10,
        DepartMent = 11,
        AutoID=12,
        SystemConfig=13,
        Innovate = 14,
        Post = 15,
        Plan= 16,
        Evaluation=17,
        News=18,
        Task=19,
        Security=20,
        Leave = 21,
        /// <summary>
        /// 64, like System's 99, lies outside the contiguous 0–21 run.
        /// </summary>
        SkySalaryFiled = 64
    }
}
