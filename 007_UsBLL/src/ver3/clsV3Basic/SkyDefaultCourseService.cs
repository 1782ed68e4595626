namespace Us.BLL.ver3.clsV3Basic
{
    /// <summary>
    /// 默认课程服务（SkyDefaultCourse）
    /// </summary>
    public class SkyDefaultCourseService : BaseService
    {
    }
}
