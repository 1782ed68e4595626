namespace Us.Entity.Extend
{
    /// <summary>
    /// 扩展模块导入信息
    /// </summary>
    public class ExtImportClass
    {
        /// <summary>
        /// 导入文件路径
        /// </summary>
        public string sFilePath { get; set; }
        /// <summary>
        /// 操作类型，增加，修改 替换
        /// </summary>
        public int iOprType { get; set; }
        /// <summary>
        /// 导入时暂停时间
        /// </summary>
        public int iSleepTime { get; set; }

        /// <summary>
        /// 其它需要的参数
        /// </summary>
        public string sAdd1 { get; set; }

        /// <summary>
        /// 要导入的类型
        /// </summary>
        public ExtImportEnum iImpType { get; set; }
    }
}
