namespace Us.Entity.Extend
{
    /// <summary>
    /// 图书供应商
    /// </summary>
    public class TB_ExtBookSuppliers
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
        /// 联系电话
        /// </summary>
        public string sCTel { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string sCUser { get; set; }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string sCEmail { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string iCompanyID { get; set; }
        /// <summary>
        /// 供应商管理员
        /// </summary>
        public string iCompanyAdminID { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string sCAddr { get; set; }
        /// <summary>
        /// 网址
        /// </summary>
        public string sCURL { get; set; }
        /// <summary>
        /// 收货电话
        /// </summary>
        public string sUPhotos { get; set; }
        /// <summary>
        /// 收货地址
        /// </summary>
        public string sUAddr { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sCinfo { get; set; }

        public TB_ExtBookSuppliers() { }
    }
}
