using Us.Entity;

namespace Us.BLL.ver3.clsAutoCourse
{
    /// <summary>
    /// 排课设置服务（SkyAutoCourseDesign）
    /// </summary>
    public class SkyAutoCourseDesignService : BaseService
    {
        /// <summary>
        /// 按 iID 取排课设置
        /// </summary>
        public SkyAutoCourseDesign GetEntityByEntity(SkyAutoCourseDesign entity)
        {
            return (SkyAutoCourseDesign)res.GetEntityByEntity(entity);
        }
    }
}
