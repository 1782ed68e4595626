namespace Us.Entity.Extend
{
    /// <summary>
    /// 招聘企业
    /// </summary>
    public class TB_ExtJobCompany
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
        /// 联系人
        /// </summary>
        public string sCUser { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sCTel { get; set; }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string sCEmail { get; set; }
        /// <summary>
        /// 企业类型
        /// </summary>
        public string sCompanyType { get; set; }
        /// <summary>
        /// 企业规模
        /// </summary>
        public string sCSScale { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 是否激活
        /// </summary>
        public string sActive { get; set; }
        /// <summary>
        /// 审核状态
        /// </summary>
        public string sVerify { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string sCAddr { get; set; }
        /// <summary>
        /// 登录密码
        /// </summary>
        public string sUserPwd { get; set; }
        /// <summary>
        /// 验证码
        /// </summary>
        public string sCCode { get; set; }
        /// <summary>
        /// 所在省份
        /// </summary>
        public string sCProvice { get; set; }
        /// <summary>
        /// 组织机构代码证
        /// </summary>
        public string sOCCertificate { get; set; }
        /// <summary>
        /// 所属行业
        /// </summary>
        public string sIndustry { get; set; }
        /// <summary>
        /// 企业状态
        /// </summary>
        public string sCSType { get; set; }
        /// <summary>
        /// 企业网址
        /// </summary>
        public string sCURL { get; set; }
        /// <summary>
        /// 企业简介
        /// </summary>
        public string sCinfo { get; set; }
        /// <summary>
        /// 办公地址
        /// </summary>
        public string sUAddr { get; set; }
        /// <summary>
        /// 照片
        /// </summary>
        public string sUPhotos { get; set; }

        public TB_ExtJobCompany() { }
    }
}
