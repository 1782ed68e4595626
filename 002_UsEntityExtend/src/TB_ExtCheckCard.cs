namespace Us.Entity.Extend
{
    /// <summary>
    /// 考勤打卡记录
    /// </summary>
    public class TB_ExtCheckCard
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string sKeyID { get; set; }
        /// <summary>
        /// 角色编号
        /// </summary>
        public string sRoleID { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 打卡名称
        /// </summary>
        public string sEName { get; set; }
        /// <summary>
        /// 打卡状态
        /// </summary>
        public string sEState { get; set; }
        /// <summary>
        /// 打卡类型
        /// </summary>
        public string sEType { get; set; }
        /// <summary>
        /// 打卡时间
        /// </summary>
        public string dCardDate { get; set; }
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
        /// 信息修改人
        /// </summary>
        public string sUpdateBy { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }

        public TB_ExtCheckCard() { }
    }
}
