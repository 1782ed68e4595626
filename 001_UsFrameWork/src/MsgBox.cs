namespace Us.FrameWork
{
    /// <summary>
    /// 提示框类型（页面脚本按数值显示成功或失败）
    /// </summary>
    public enum MsgBox
    {
        /// <summary>
        /// 成功
        /// </summary>
        Successed = 1,

        /// <summary>
        /// 失败
        /// </summary>
        Fail = 2
    }
}
