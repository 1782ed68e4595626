namespace Us.Entity.Extend
{
    /// <summary>
    /// 专业信息
    /// </summary>
    public class SkyProfessional
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        public string sSkyPID { get; set; }
        /// <summary>
        /// 学制
        /// </summary>
        public string sSSystem { get; set; }
        /// <summary>
        /// 学期
        /// </summary>
        public string sSkyTID { get; set; }
        /// <summary>
        /// 专业名称
        /// </summary>
        public string sSkyPName { get; set; }

        public SkyProfessional() { }
    }
}
