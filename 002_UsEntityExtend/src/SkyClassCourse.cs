namespace Us.Entity.Extend
{
    /// <summary>
    /// 班级课程
    /// </summary>
    public class SkyClassCourse
    {
        /// <summary>
        /// 学期
        /// </summary>
        public string sSkyTID { get; set; }
        /// <summary>
        /// 所属院系
        /// </summary>
        public string sSkyDID { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        public string sSkyPID { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 课程名称
        /// </summary>
        public string sCourseName { get; set; }
        /// <summary>
        /// 课程周期
        /// </summary>
        public string sCourseZQ { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string sStartDate { get; set; }
        /// <summary>
        /// 操作IP地址
        /// </summary>
        public string sIP { get; set; }

        public SkyClassCourse() { }
    }
}
