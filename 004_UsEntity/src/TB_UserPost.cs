namespace Us.Entity
{
    /// <summary>
    /// 岗位信息
    /// </summary>
    public class TB_UserPost
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 岗位编号
        /// </summary>
        public string sPostID { get; set; }
        /// <summary>
        /// 岗位名称
        /// </summary>
        public string sPostName { get; set; }
        /// <summary>
        /// 岗位状态
        /// </summary>
        public string sPState { get; set; }
        /// <summary>
        /// 岗位类别
        /// </summary>
        public string sPosType { get; set; }
        /// <summary>
        /// 部门编号
        /// </summary>
        public string sDeptID { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string dCreateDate { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 信息修改时间
        /// </summary>
        public string dUpdateDate { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }

        public TB_UserPost() { }
    }
}
