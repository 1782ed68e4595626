namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_NewsFlux
    /// </summary>
    public class TB_NewsFlux
    {
        /// <summary>
        /// 系统主键ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 系统信息系统主键iid
        /// </summary>
        public string iNID { get; set; }

        /// <summary>
        /// 发送角色编号
        /// </summary>
        public string sRoleID { get; set; }

        /// <summary>
        /// 发送人编号
        /// </summary>
        public string sUserID { get; set; }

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
