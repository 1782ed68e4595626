namespace Us.Entity.Extend
{
    /// <summary>
    /// 试题题型
    /// </summary>
    public class TB_ExtExamType
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 题型编号
        /// </summary>
        public string sTID { get; set; }
        /// <summary>
        /// 题型名称
        /// </summary>
        public string sTName { get; set; }
        /// <summary>
        /// 是否显示
        /// </summary>
        public string sIsShow { get; set; }
        /// <summary>
        /// 代码1
        /// </summary>
        public string sTCode1 { get; set; }
        /// <summary>
        /// 代码2
        /// </summary>
        public string sTCode2 { get; set; }
        /// <summary>
        /// 类型说明
        /// </summary>
        public string sTInfo { get; set; }

        public TB_ExtExamType() { }
    }
}
