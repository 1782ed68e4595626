namespace Us.Entity.Extend
{
    /// <summary>
    /// 报名信息
    /// </summary>
    public class TB_ExtSignUp
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 报名编号
        /// </summary>
        public string sSUID { get; set; }
        /// <summary>
        /// 报名类别编号
        /// </summary>
        public string sSUTID { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sUserTel { get; set; }
        /// <summary>
        /// 报名状态
        /// </summary>
        public string sSUState { get; set; }
        /// <summary>
        /// 退回次数
        /// </summary>
        public string iValueNumBack { get; set; }
        /// <summary>
        /// 管理员备注
        /// </summary>
        public string sAdmingNote { get; set; }
        /// <summary>
        /// 操作IP地址
        /// </summary>
        public string sIP { get; set; }
        /// <summary>
        /// 填写时间
        /// </summary>
        public string dWriteDate { get; set; }
        /// <summary>
        /// 报名说明
        /// </summary>
        public string sUserNote { get; set; }
        /// <summary>
        /// 角色编号
        /// </summary>
        public string sRoleID { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>日期</summary>
        public string sStartDate { get; set; }
        /// <summary>邮箱</summary>
        public string sUserEmail { get; set; }
        /// <summary>金额</summary>
        public string sUserMoney { get; set; }
        /// <summary>地址</summary>
        public string sUserAddr { get; set; }

        public TB_ExtSignUp() { }
    }
}
