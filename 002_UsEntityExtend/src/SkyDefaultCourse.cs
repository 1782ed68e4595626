namespace Us.Entity.Extend
{
    /// <summary>
    /// 课程信息: the course of Us.Entity.SkyDefaultCourse (its full set of fields), under the name the
    /// extension services and pages use.
    /// </summary>
    public class SkyDefaultCourse : Us.Entity.SkyDefaultCourse
    {
        public SkyDefaultCourse() { }
    }
}
