namespace Us.FrameWork
{
    /// <summary>
    /// 操作结果提示文字
    /// </summary>
    public class OperateResult
    {
        /// <summary>
        /// 记录不存在
        /// </summary>
        public const string NotExists = "记录不存在！";
    }
}
