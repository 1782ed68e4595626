namespace Us.Entity.Extend
{
    /// <summary>
    /// 教学计划
    /// </summary>
    public class TB_ExtCoursePlan
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        public string sSkyPID { get; set; }
        /// <summary>
        /// 课程编号
        /// </summary>
        public string sCourseID { get; set; }
        /// <summary>
        /// 学期
        /// </summary>
        public string sSkyTID { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 课程名称
        /// </summary>
        public string sCourseName { get; set; }
        /// <summary>
        /// 课时
        /// </summary>
        public string sCourseHours { get; set; }
        /// <summary>
        /// 学分
        /// </summary>
        public string sCourseCredit { get; set; }
        /// <summary>
        /// 授课教师
        /// </summary>
        public string sCourseSauthor { get; set; }
        /// <summary>
        /// 课程说明
        /// </summary>
        public string sCourseMemo { get; set; }
        /// <summary>
        /// 显示顺序
        /// </summary>
        public string iShowID { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 信息修改人
        /// </summary>
        public string sUpdateBy { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }

        public TB_ExtCoursePlan() { }
    }
}
