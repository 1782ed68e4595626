namespace Us.Entity.Extend
{
    /// <summary>
    /// 证书信息
    /// </summary>
    public class TB_ExtCertificate
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 证书编号
        /// </summary>
        public string sCID { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string sCName { get; set; }
        /// <summary>
        /// 持证人
        /// </summary>
        public string sCerUser { get; set; }
        /// <summary>
        /// 证书类型
        /// </summary>
        public string sCerType { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 证书等级
        /// </summary>
        public string sCerGrade { get; set; }
        /// <summary>
        /// 颁发时间
        /// </summary>
        public string dCTime { get; set; }
        /// <summary>
        /// 取证地点
        /// </summary>
        public string sCAddr { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public string sCInfo { get; set; }

        public TB_ExtCertificate() { }
    }
}
