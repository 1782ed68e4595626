namespace Us.Entity.Extend
{
    /// <summary>
    /// 课程信息
    /// </summary>
    public class SkyDefaultCourse
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 课程编号
        /// </summary>
        public string sCourseID { get; set; }
        /// <summary>
        /// 课程名称
        /// </summary>
        public string sCourseName { get; set; }
        /// <summary>
        /// 课程类型
        /// </summary>
        public string sCourseType { get; set; }
        /// <summary>
        /// 课程细分
        /// </summary>
        public string sCourseSType { get; set; }
        /// <summary>
        /// 教室类型
        /// </summary>
        public string sRoomType { get; set; }
        /// <summary>
        /// 课时
        /// </summary>
        public string sCourseHours { get; set; }
        /// <summary>
        /// 学分
        /// </summary>
        public string sCourseCredit { get; set; }

        public SkyDefaultCourse() { }
    }
}
