namespace Us.Entity.Extend
{
    /// <summary>
    /// 课程考勤
    /// </summary>
    public class SkyCourseAttendance
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 考勤标题
        /// </summary>
        public string sSATtile { get; set; }
        /// <summary>
        /// 考勤类型
        /// </summary>
        public string sSAType { get; set; }
        /// <summary>
        /// 开课编号
        /// </summary>
        public string sSkyDepartCourseID { get; set; }
        /// <summary>
        /// 考勤编号
        /// </summary>
        public string sAttID { get; set; }
        /// <summary>
        /// 考勤记录编号
        /// </summary>
        public string sSA_ID { get; set; }
        /// <summary>
        /// 开课编号
        /// </summary>
        public string sSA_SkyDepartCourseID { get; set; }
        /// <summary>
        /// 考勤编号
        /// </summary>
        public string sAtt_ID { get; set; }
        /// <summary>
        /// 删除标识
        /// </summary>
        public string iIsDel { get; set; }

        public SkyCourseAttendance() { }
    }
}
