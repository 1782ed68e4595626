namespace Us.Entity.Extend
{
    /// <summary>
    /// 课程考勤: the sitting of Us.Entity.SkyCourseAttendance (date, note, counts ...), with the
    /// attendance keys the extension services use.
    /// </summary>
    public class SkyCourseAttendance : Us.Entity.SkyCourseAttendance
    {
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

        public SkyCourseAttendance() { }
    }
}
