namespace Us.FrameWork
{
    /// <summary>
    /// 提示后页面的去向
    /// </summary>
    public enum UsURLType
    {
        /// <summary>
        /// 停留在当前页
        /// </summary>
        Hold = 0
    }
}
