namespace Us.Entity.Extend
{
    /// <summary>
    /// 就业新闻
    /// </summary>
    public class TB_ExtNews
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 信息类型（一般|紧急|重要）
        /// </summary>
        public string sNType { get; set; }
        /// <summary>
        /// 信息级别（系统|个人|部门）
        /// </summary>
        public string sNGrade { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string sNState { get; set; }
        /// <summary>
        /// 信息标题
        /// </summary>
        public string sNTitle { get; set; }
        /// <summary>
        /// 信息子类型
        /// </summary>
        public string sNSType { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 信息修改人
        /// </summary>
        public string sUpdateBy { get; set; }

        /// <summary>
        /// 副标题
        /// </summary>
        public string sNCTitle { get; set; }
        /// <summary>
        /// 链接地址
        /// </summary>
        public string sNAddr { get; set; }
        /// <summary>
        /// 新闻内容
        /// </summary>
        public string sNInfo { get; set; }
        /// <summary>
        /// 接收角色（extnewsviewlist 按表的 sUpdateBy 找它）
        /// </summary>
        public string sNRoleID { get; set; }
        /// <summary>
        /// 接收角色名称
        /// </summary>
        public string sNRoleIDName { get; set; }
        /// <summary>
        /// 接收用户（extnewsviewlist 按表的 sCreateBy 找它）
        /// </summary>
        public string sNUserID { get; set; }
        /// <summary>
        /// 接收用户名称
        /// </summary>
        public string sNUserIDName { get; set; }

        public TB_ExtNews() { }
    }
}
