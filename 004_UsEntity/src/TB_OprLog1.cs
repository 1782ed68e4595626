namespace Us.Entity
{
    /// <summary>
    /// 用户操作日志表
    /// </summary>
    public class TB_OprLog1
    {
        public string iID { get; set; }
        /// <summary>
        /// 日志名称
        /// </summary>
        public string sLName { get; set; }
        /// <summary>
        /// 操作日志类型
        /// </summary>
        public string sLType { get; set; }
        /// <summary>
        /// 系统模块
        /// </summary>
        public string sLModel { get; set; }
        /// <summary>
        /// 最近登录IP地址
        /// </summary>
        public string sIP { get; set; }
        /// <summary>
        /// 操作对象（SQL语句），多个对象请使用分号(;)隔开
        /// </summary>
        public string sLSQL { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string sLInfo { get; set; }
        /// <summary>
        /// 角色ID
        /// </summary>
        public string sRoleID { get; set; }

        /// <summary>
        /// Both dates are strings, so this class enforces no date format and no order between
        /// creation and update.
        /// </summary>
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        /// <summary>
        /// The deletion flag is also a string; nothing here limits its values.
        /// </summary>
        public string sIsDel { get; set; }
    }
}
