namespace Us.FrameWork.WebTools
{
    /// <summary>
    /// 页面参数名
    /// </summary>
    public class UserConfigUse
    {
        /// <summary>
        /// 参数名：转到的页码
        /// </summary>
        public const string sGoPageIndex_out = "page";

        /// <summary>
        /// 参数名：提示状态
        /// </summary>
        public const string sAlert_Info = "status";
    }
}
