namespace Us.Entity
{
    /// <summary>
    /// 代码定义
    /// </summary>
    public class UsCodeDefine
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 代码编号
        /// </summary>
        public string sCodeID { get; set; }
        /// <summary>
        /// 代码名称
        /// </summary>
        public string sCodeName { get; set; }
        /// <summary>
        /// 代码用途
        /// </summary>
        public string sUseOf { get; set; }
        /// <summary>
        /// 代码用途名称
        /// </summary>
        public string sUseOfName { get; set; }

        public UsCodeDefine() { }
    }
}
