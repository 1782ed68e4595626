namespace Us.Entity.Extend
{
    /// <summary>
    /// 内部通知
    /// </summary>
    public class SkyNNews
    {
        /// <summary>
        /// 角色编号
        /// </summary>
        public string sNRoleID { get; set; }
        /// <summary>
        /// 角色编号显示
        /// </summary>
        public string sNRoleIDName { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sNUserID { get; set; }
        /// <summary>
        /// 用户编号显示
        /// </summary>
        public string sNUserIDName { get; set; }
        /// <summary>
        /// 信息标题
        /// </summary>
        public string sNTitle { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sNInfo { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string sNState { get; set; }
        /// <summary>
        /// 信息类型（一般|紧急|重要）
        /// </summary>
        public string sNType { get; set; }
        /// <summary>
        /// 信息子类型
        /// </summary>
        public string sNSType { get; set; }
        /// <summary>
        /// 信息级别（系统|个人|部门）
        /// </summary>
        public string sNGrade { get; set; }

        public SkyNNews() { }
    }
}
