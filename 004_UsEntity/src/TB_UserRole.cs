namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_UserRole
    /// </summary>
    public class TB_UserRole
    {
        /// <summary>
        /// 系统主键ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 角色编号
        /// </summary>
        public string sRoleID { get; set; }

        /// <summary>
        /// 角色名称
        /// </summary>
        public string sRName { get; set; }

        /// <summary>
        /// 角色详细信息
        /// </summary>
        public string sRInfo { get; set; }

        /// <summary>
        /// 角色访问权限（授权菜单）
        /// </summary>
        public string sRMenuID { get; set; }

        /// <summary>
        /// 角色状态
        /// </summary>
        public string sRState { get; set; }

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
        public string sIsDel { get; set; }


    }
}
