namespace Us.Entity.Extend
{
    /// <summary>
    /// 考勤同步日志
    /// </summary>
    public class TB_ExtCheckSyncLog
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 同步类型
        /// </summary>
        public string sSyncType { get; set; }
        /// <summary>
        /// 发送数据
        /// </summary>
        public string sSData { get; set; }
        /// <summary>
        /// 返回数据
        /// </summary>
        public string sRData { get; set; }
        /// <summary>
        /// 返回结果
        /// </summary>
        public string sSReturn { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }

        public TB_ExtCheckSyncLog() { }
    }
}
