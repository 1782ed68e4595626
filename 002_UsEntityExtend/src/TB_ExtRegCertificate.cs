namespace Us.Entity.Extend
{
    /// <summary>
    /// 就业证明
    /// </summary>
    public class TB_ExtRegCertificate
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string sCName { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 版本标记
        /// </summary>
        public string sRCIsVersion { get; set; }
        /// <summary>
        /// 是否已导出
        /// </summary>
        public string sRCIsExport { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 企业编号
        /// </summary>
        public string iCID { get; set; }
        /// <summary>
        /// 学校名称
        /// </summary>
        public string sSchoolName { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string sStartDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string sEndDate { get; set; }
        /// <summary>
        /// 年份
        /// </summary>
        public string sRCYear { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string sCAddr { get; set; }
        /// <summary>
        /// 证明内容
        /// </summary>
        public string sRCInfo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sRCNote { get; set; }
        /// <summary>
        /// 证明抬头
        /// </summary>
        public string sRCHead { get; set; }
        /// <summary>
        /// 证明编号
        /// </summary>
        public string sRCNumber { get; set; }
        /// <summary>
        /// 证明性质
        /// </summary>
        public string sRCXZ { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public string sRCSEQ { get; set; }
        /// <summary>
        /// 职位编号
        /// </summary>
        public string iJID { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string sUserSex { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        public string sSkyPID { get; set; }
        /// <summary>
        /// 学制
        /// </summary>
        public string sSsystem { get; set; }
        /// <summary>
        /// 工作性质
        /// </summary>
        public string sWNature { get; set; }

        public TB_ExtRegCertificate() { }
    }
}
