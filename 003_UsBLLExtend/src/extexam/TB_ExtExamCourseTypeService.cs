/*
 * Serves TB_ExtExamCourseType rows, which the code splits by sCTType: '0' rows are listed as
 * course types and '1' rows as question types. The paged GetList builds its filter text in the
 * inherited sSQL and sSearch fields and pages it through res.PaginationPage. The two parameterless
 * lists run fixed queries through res.ExecuteSQL into a fresh DataTable. Fetch, insert and update
 * pass straight to res.
 */
using System.Data;
using Us.FrameWork;
using Us.Entity.Extend;
using System.Data.SqlClient;
namespace Us.BLL.Extend.extexam
{
    public class TB_ExtExamCourseTypeService : BaseService, IService<TB_ExtExamCourseType>
    {
        /// <summary>
        /// 根据查询条件得到分页后的列表(分页S)
        /// </summary>
        /// <param name="entity">TB_ExtExamCourseType实体对象限定条件</param>
        /// <param name="pPage">分页函数实体</param>
        /// <returns>不是0执行成功</returns>
        public int GetList(TB_ExtExamCourseType entity, ref PaginationPage pPage)
        {
            int iResult = 0;
            // The 1=1 lets each optional filter start with and, and only Enable=1 rows are
            // considered.
            sSQL = "select * from [" + entity.GetType().Name + "] where 1=1 and Enable=1 ";
            sSearch = "";
            // Each non-empty property adds an exact-match filter with its quotes doubled by
            // SqlSafe. Empty properties are skipped, so a blank entity lists every enabled row.
            if (!string.IsNullOrEmpty(entity.sCTID))
            {
                sSearch += "and sCTID ='" + SqlSafe(entity.sCTID) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sCTName))
            {
                sSearch += "and sCTName ='" + SqlSafe(entity.sCTName) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sCTType))
            {
                sSearch += "and sCTType ='" + SqlSafe(entity.sCTType) + "'";
            }
            // SkySortInit must run before sKeyID and sOrder are read for the order by clause.
            SkySortInit(ref pPage);
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        /// <summary>
        /// 根据实体类得到在数据库符合的record回传如果其属性都为空返回首record
        /// </summary>
        /// <param name="entity">实体类对象</param>
        /// <returns>实体类对象</returns>
        public TB_ExtExamCourseType GetEntityByEntity(TB_ExtExamCourseType entity)
        {
            return (TB_ExtExamCourseType)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 根据实体类得到在数据库符合的record回传如果其属性都为空返回首record
        /// </summary>
        /// <param name="entity">实体类对象</param>
        /// <returns>实体类对象</returns>
        public TB_ExtExamCourseType GetEntityByEntitySQL(TB_ExtExamCourseType entity)
        {
            // This is the same call as GetEntityByEntity, so the two methods return the same
            // record.
            return (TB_ExtExamCourseType)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 添加根据实体类
        /// </summary>
        /// <param name="entity">实体类对象</param>
        ///<returns>不是0执行成功</returns>
        public int AddByEntity(TB_ExtExamCourseType entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 根据实体类中不是null的属性来更新数据库
        /// </summary>
        /// <param name="entity">实体类对象</param>
        ///<returns>不是0执行成功</returns>
        public int UpdateByEntity(TB_ExtExamCourseType entity)
        {
            return res.UpdateByEntity(entity);
        }
        /// <summary>
        /// 得到一个课程类型列表
        /// </summary>
        /// <returns>课程列表DataTable</returns>
        public DataTable GetList()
        {
            DataTable dt = new DataTable();
            // The first columns repeat sCTID, sCTName and sCTParentID under aliases, and * then
            // returns every column again, so callers can bind by either name. Only sCTType='0'
            // rows are returned, sorted by name.
            sSQL = "select sCTID 编码,sCTName 名称,sCTParentID 编码父,* from [TB_ExtExamCourseType] where 1=1 and Enable=1 and sCTType='0' order by sCTName ";
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
        /// <summary>
        /// 得到一个题型列表
        /// </summary>
        /// <returns>课程列表DataTable</returns>
        public DataTable GetCTTypeList()
        {
            DataTable dt = new DataTable();
            // This has the same shape as GetList() but returns sCTType='1' rows and leaves out the
            // parent column. TB_ExtExamDataService joins to these rows through sTID.
            sSQL = "select sCTID 编码,sCTName 名称,* from [TB_ExtExamCourseType] where 1=1 and Enable=1 and sCTType='1' order by sCTName ";
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubles single quotes, so a'b becomes a''b; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
