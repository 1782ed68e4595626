namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_LoginLog
    /// </summary>
    public class TB_LoginLog
    {
        /// <summary>
        /// ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public string iRoleID { get; set; }

        /// <summary>
        /// 登录系统
        /// </summary>
        public string sUserSys { get; set; }

        /// <summary>
        /// 登录浏览器
        /// </summary>
        public string sUserIE { get; set; }

        /// <summary>
        /// IP
        /// </summary>
        public string sIP { get; set; }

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
