namespace Us.Entity.Extend
{
    /// <summary>
    /// 课程资源
    /// </summary>
    public class TB_ExtResources
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 资源名称
        /// </summary>
        public string sRName { get; set; }
        /// <summary>
        /// 资源密码
        /// </summary>
        public string sREnglish { get; set; }
        /// <summary>
        /// 资源内容
        /// </summary>
        public string sRResources { get; set; }
        /// <summary>
        /// 关联科目
        /// </summary>
        public string sRType { get; set; }
        /// <summary>
        /// 资源地址
        /// </summary>
        public string sRURL { get; set; }
        /// <summary>说明</summary>
        public string sRInfo { get; set; }
        /// <summary>备注</summary>
        public string sRBak { get; set; }

        public TB_ExtResources() { }
    }
}
