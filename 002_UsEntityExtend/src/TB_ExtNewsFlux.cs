namespace Us.Entity.Extend
{
    /// <summary>
    /// 新闻浏览记录
    /// </summary>
    public class TB_ExtNewsFlux
    {
        /// <summary>
        /// 信息主键
        /// </summary>
        public string iNID { get; set; }
        /// <summary>
        /// 角色编号
        /// </summary>
        public string sRoleID { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }

        public TB_ExtNewsFlux() { }
    }
}
