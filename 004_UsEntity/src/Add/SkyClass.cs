namespace Us.Entity.Add
{
    /// <summary>
    /// 班级信息
    /// </summary>
    public class SkyClass
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 班主任所属院系
        /// </summary>
        public string sSkyTeacherDID { get; set; }
        /// <summary>
        /// 班主任所属专业
        /// </summary>
        public string sSkyTeacherPID { get; set; }
        /// <summary>
        /// 班主任
        /// </summary>
        public string sCLeader { get; set; }
        /// <summary>
        /// 年级
        /// </summary>
        public string sSGrade { get; set; }
        /// <summary>
        /// 班级名称
        /// </summary>
        public string sSkyCName { get; set; }
        /// <summary>
        /// 所属院系
        /// </summary>
        public string sSkyDID { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        public string sSkyPID { get; set; }
        /// <summary>
        /// 操作IP地址
        /// </summary>
        public string sIP { get; set; }

        public SkyClass() { }
    }
}
