namespace Us.Entity.Extend
{
    /// <summary>
    /// 课程教材
    /// </summary>
    public class TB_ExtCourseTBooks
    {
        /// <summary>
        /// 课程编号
        /// </summary>
        public string sCourseID { get; set; }
        /// <summary>
        /// 显示顺序
        /// </summary>
        public string iShowID { get; set; }
        /// <summary>
        /// 教材类别（教材|图书）
        /// </summary>
        public string sTBType { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }

        public TB_ExtCourseTBooks() { }
    }
}
