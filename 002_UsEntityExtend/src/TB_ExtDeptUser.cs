namespace Us.Entity.Extend
{
    /// <summary>
    /// 同步部门人员
    /// </summary>
    public class TB_ExtDeptUser
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 用户账号
        /// </summary>
        public string suid { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string scn { get; set; }
        /// <summary>
        /// 部门编号
        /// </summary>
        public string sdeptid { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        public string sdeptname { get; set; }
        /// <summary>
        /// 角色名称
        /// </summary>
        public string sRoleName { get; set; }
        /// <summary>
        /// 账号状态
        /// </summary>
        public string saccountstatu { get; set; }
        /// <summary>
        /// 登录密码
        /// </summary>
        public string spwd { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string smobile { get; set; }
        /// <summary>
        /// 通讯地址
        /// </summary>
        public string spostalAddress { get; set; }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string smail { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }

        public TB_ExtDeptUser() { }
    }
}
