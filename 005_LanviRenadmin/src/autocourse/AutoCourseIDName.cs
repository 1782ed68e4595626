namespace LanviRen.admin.autocourse
{
    /// <summary>
    /// 课程表的一行：编号（课程或教室）、课程名、教师、教室
    /// </summary>
    public class AutoCourseIDName
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string ID;

        /// <summary>
        /// 课程名
        /// </summary>
        public string Name;

        /// <summary>
        /// 教师
        /// </summary>
        public string Teacher;

        /// <summary>
        /// 教室
        /// </summary>
        public string Room;
    }
}
