namespace Us.Entity
{
    /// <summary>
    /// Static fields here are mutable and shared across every request in the application, so any
    /// change affects all pages at once.
    /// </summary>
    public class entity
    {
        /// <summary>
        /// 依实际情况变更此处的定义 20130212 Id修改为sortKeyID
        /// </summary>
        public static string sortKeyID = "sortKeyID";
        public static string sortOrder = "sortOrder";
        public static string sSQL = "sSQL";
        public static string JSVersion = "20170929";
        public static string CssVersion = "20170929";
        /// <summary>
        /// 系统管理员角色编号
        /// </summary>
        public static string UserAdmin = "1";
        /// <summary>
        /// 评价人员角色编号（选人时不限部门）
        /// </summary>
        public static string UserPJ = "PJ";
        /// <summary>
        /// 工作日志状态：3
        /// </summary>
        public static string BASE_VO181_1_sWorkState_3 = "3";
    }
}
