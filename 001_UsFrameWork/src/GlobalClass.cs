namespace Us.FrameWork
{
    /// <summary>
    /// 全局常量：页面参数名与 SQL、脚本中的替换占位
    /// </summary>
    public class GlobalClass
    {
        /// <summary>
        /// 参数名：记录ID
        /// </summary>
        public const string UsValueNameID = "id";

        /// <summary>
        /// 参数名：返回数据的来源（RtDataFrom）
        /// </summary>
        public const string UsValueRtData = "rtdata";

        /// <summary>
        /// 参数名：文件
        /// </summary>
        public const string usFile = "usFile";

        /// <summary>
        /// SQL 占位：{0}
        /// </summary>
        public const string UsReplace0 = "{0}";

        /// <summary>
        /// SQL 占位：{1}
        /// </summary>
        public const string UsReplace1 = "{1}";

        /// <summary>
        /// SQL 占位：{2}
        /// </summary>
        public const string UsReplace2 = "{2}";

        /// <summary>
        /// 脚本字符串转义：单引号
        /// </summary>
        public const string UsReplace3 = "'";

        /// <summary>
        /// 脚本字符串转义：单引号转义后
        /// </summary>
        public const string UsReplace4 = "\\'";

        /// <summary>
        /// 脚本字符串转义：换行
        /// </summary>
        public const string UsReplace5 = "\n";

        /// <summary>
        /// 脚本字符串转义：换行转义后
        /// </summary>
        public const string UsReplace6 = "\\n";
    }
}
