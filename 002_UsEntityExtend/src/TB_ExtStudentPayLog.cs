namespace Us.Entity.Extend
{
    /// <summary>
    /// 学生缴费日志
    /// </summary>
    public class TB_ExtStudentPayLog
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 缴费项目编号
        /// </summary>
        public string sSPID { get; set; }
        /// <summary>
        /// 学年度
        /// </summary>
        public string sSkyYID { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 角色编号
        /// </summary>
        public string sRoleID { get; set; }
        /// <summary>
        /// 日志状态
        /// </summary>
        public string sPLState { get; set; }
        /// <summary>
        /// 缴费状态
        /// </summary>
        public string sSPState { get; set; }
        /// <summary>
        /// 学期
        /// </summary>
        public string sSkyTID { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 操作人编号
        /// </summary>
        public string sOprID { get; set; }
        /// <summary>
        /// 操作人姓名
        /// </summary>
        public string sOprName { get; set; }
        /// <summary>
        /// 日志内容
        /// </summary>
        public string sPLInfo { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string sPLName { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public string sSPInfo { get; set; }

        public TB_ExtStudentPayLog() { }
    }
}
