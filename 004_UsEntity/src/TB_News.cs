namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_News
    /// </summary>
    public class TB_News
    {
        /// <summary>
        /// 系统主键ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 信息标题
        /// </summary>
        public string sNTitle { get; set; }

        /// <summary>
        /// 信息副标题
        /// </summary>
        public string sNCTitle { get; set; }

        /// <summary>
        /// 信息内容
        /// </summary>
        public string sNInfo { get; set; }

        /// <summary>
        /// 地点
        /// </summary>
        public string sNAddr { get; set; }

        /// <summary>
        /// 信息类型（一般|紧急|重要）
        /// </summary>
        public string sNType { get; set; }

        /// <summary>
        /// 信息级别（系统|个人|部门）
        /// </summary>
        public string sNGrade { get; set; }

        /// <summary>
        /// 信息子类型
        /// </summary>
        public string sNSType { get; set; }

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
        /// 状态
        /// </summary>
        public string sNState { get; set; }

        /// <summary>
        /// 建立日期
        /// </summary>
        public string dCreateDate { get; set; }

        /// <summary>
        /// 建立者
        /// </summary>
        public string sCreateBy { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public string dUpdateDate { get; set; }

        /// <summary>
        /// 修改者
        /// </summary>
        public string sUpdateBy { get; set; }

        /// <summary>
        /// 是否删除（1：永久删除，0：暂时删除）
        /// </summary>
        public string iIsDel { get; set; }


    }
}
