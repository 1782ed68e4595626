namespace Us.Entity.Extend
{
    /// <summary>
    /// 考勤规则
    /// </summary>
    public class TB_ExtCheckRule
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 规则编号
        /// </summary>
        public string sCRID { get; set; }
        /// <summary>
        /// 规则名称
        /// </summary>
        public string sCRName { get; set; }
        /// <summary>
        /// 角色编号
        /// </summary>
        public string sRoleID { get; set; }
        /// <summary>
        /// 显示顺序
        /// </summary>
        public string sShowID { get; set; }
        /// <summary>
        /// 时限一（分钟）
        /// </summary>
        public string iMinute1 { get; set; }
        /// <summary>
        /// 时限二（分钟）
        /// </summary>
        public string iMinute2 { get; set; }
        /// <summary>
        /// 时限三（分钟）
        /// </summary>
        public string iMinute3 { get; set; }
        /// <summary>
        /// 学生类型
        /// </summary>
        public string sStudentType { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public string sCRInfo { get; set; }

        public TB_ExtCheckRule() { }
    }
}
