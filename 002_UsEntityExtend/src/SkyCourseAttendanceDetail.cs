namespace Us.Entity.Extend
{
    /// <summary>
    /// 课程考勤明细
    /// </summary>
    public class SkyCourseAttendanceDetail
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 开课编号
        /// </summary>
        public string sSkyDepartCourseID { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 考勤编号
        /// </summary>
        public string sAttID { get; set; }
        /// <summary>
        /// 考勤状态
        /// </summary>
        public string sAttState { get; set; }
        /// <summary>
        /// 考勤编号
        /// </summary>
        public string sSAD_AttID { get; set; }
        /// <summary>
        /// 出勤情况
        /// </summary>
        public string sSAD_Attend { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sSAD_Delete { get; set; }
        /// <summary>
        /// 考勤明细编号
        /// </summary>
        public string sSAD_ID { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sSAD_Remark { get; set; }
        /// <summary>
        /// 开课编号
        /// </summary>
        public string sSAD_SkyDepartCourseID { get; set; }
        /// <summary>
        /// 学生编号
        /// </summary>
        public string sS_ID { get; set; }

        public SkyCourseAttendanceDetail() { }
    }
}
