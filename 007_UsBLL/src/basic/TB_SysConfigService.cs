using Us.Entity;
using Us.FrameWork;


namespace Us.BLL.basic
{
    /// <summary>
    /// 系统配置服务
    /// </summary>
    public class TB_SysConfigService : BaseService, IService<Us.Entity.TB_SysConfig>
    {
        /// <summary>
        /// 数据连接
        /// </summary>
        public FrameWork.DbTools res;
        /// <summary>
        /// 临时变量，拼接最终的SQL语句
        /// </summary>
        public string sSQL;
        /// <summary>
        /// 临时变量，拼接Where语句
        /// </summary>
        public string sSearch;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TB_SysConfigService()
        {
            // Each service instance owns its own DbTools.
            res = new FrameWork.DbTools();   //数据引擎初始化
            sSQL = "";
            sSearch = "";
        }

        /// <summary>
        /// 取列表
        /// </summary>
        /// <param name="objType">对象类型</param>
        /// <param name="pPage">分页对象</param>
        /// <returns>分页结果</returns>
        public int GetList(Us.Entity.TB_SysConfig objType, ref FrameWork.PaginationPage pPage)
        {
            int iRes = 0;

            // The table name is taken from the runtime type of objType. No field of objType is
            // turned into a condition.
            sSQL = "SELECT * FROM " + objType.GetType().Name + " WHERE 1=1";
           
            // Must run before sKeyID and sOrder are read into the ORDER BY.
            SkySortInit(ref pPage);
            // sSearch is public and not reset here, so whatever a caller stored in it is appended
            // as is. After construction it is empty.
            sSQL = sSQL + sSearch + " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            iRes = res.PaginationPage(sSQL, ref pPage); //分页

            return iRes;
        }

        /// <summary>
        /// 用实体取实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>实体对象</returns>
        public Us.Entity.TB_SysConfig GetEntityByEntity(Us.Entity.TB_SysConfig entity)
        {
            return (Entity.TB_SysConfig)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 用实体取实体2
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>实体对象</returns>
        public Us.Entity.TB_SysConfig GetEntityByEntitySQL(Us.Entity.TB_SysConfig entity)
        {
            
            // This makes the same call as GetEntityByEntity, with no SQL of its own passed in.
            return (Entity.TB_SysConfig)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>受影响行数</returns>
        public int AddByEntity(Us.Entity.TB_SysConfig entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 修改实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>受影响行数</returns>
        public int UpdateByEntity(Us.Entity.TB_SysConfig entity)
        {
            return res.UpdateByEntity(entity);
        }
    }
}
