namespace Us.FrameWork
{
    /// <summary>
    /// 返回数据的来源页面
    /// </summary>
    public enum RtDataFrom
    {
        /// <summary>
        /// 管理端：核心获取费用等待
        /// </summary>
        AdmHXGetFYDD = 0
    }
}
