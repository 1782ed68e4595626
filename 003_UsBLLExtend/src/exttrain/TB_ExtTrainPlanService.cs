/*
 * Lists, loads, inserts and updates training plan rows of TB_ExtTrainPlan through res. GetList
 * covers all plans, and GetListSelf only plans whose sCreateBy or sUpdateBy equals the given
 * values. Both then add the same optional filters, call SkySortInit and append ORDER BY from
 * pPage. The SQL is kept in pPage.sSQL and run by res.PaginationPage. GetEntityByEntitySQL fetches
 * one plan by sTrainID, with unaliased column names and date columns the list queries leave out.
 */
using System;


using Us.BLL;
using Us.Entity;
using Us.FrameWork;
using Us.DAL;
using Us.Entity.Extend;

namespace Us.BLL.Extend.exttrain
{
    /// <summary>
    /// 培训计划服务类 
    /// </summary>
    public class TB_ExtTrainPlanService : BaseService, Us.FrameWork.IService<Us.Entity.Extend.TB_ExtTrainPlan>
    {
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取培训计划列表
        /// </summary>
        /// <param name="entity">培训计划实体类</param>
        /// <param name="pPage">传出参数,底部控件用的实体类</param>
        /// <returns>培训计划列表</returns>
        public int GetList(TB_ExtTrainPlan entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSQL = "select * from " + entity.GetType().Name + " ";
            sSQL = @"
select 
a.iID, a.sTrainID as TrainID,           
a.sTrainName as TrainName,           
a.StartTime,           
a.EndTime,           
a.Participant,           
a.sUserName as UserName,           
a.sTPState as TPState,          
a.sCreateBy as CreateBy,           
a.CreateDate,           
a.sUpdateBy as UpdateBy,           
a.UpdateDate,           
a.sExtTPState as ExtTPState
from TB_ExtTrainPlan  a where 1=1
";
            sSearch = "";
            // sTrainID, sTPState and sExtTPState must be equal, while sTrainName and sUserName
            // match anywhere in the column. Null or empty fields add no condition.
            if (!String.IsNullOrEmpty(entity.sTrainID))
            {
                sSearch += "and a.sTrainID ='" + SqlSafe(entity.sTrainID) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sTrainName))
            {
                sSearch += "and a.sTrainName like '%" + SqlSafe(entity.sTrainName) + "%'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += "and a.sUserName like '%" + SqlSafe(entity.sUserName) + "%'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sTPState))
            {
                sSearch += "and a.sTPState ='" + SqlSafe(entity.sTPState) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sExtTPState))
            {
                sSearch += "and a.sExtTPState ='" + SqlSafe(entity.sExtTPState) + "'" + " ";
            }
            SkySortInit(ref pPage);
            // The ORDER BY reads pPage.sKeyID and pPage.sOrder only after SkySortInit has run on
            // pPage.
            sSearch = sSearch + " " + " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;

            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);


            return iReturn;
        }
        /// <summary>
        /// 根据实体条件获取实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_ExtTrainPlan GetEntityByEntity(TB_ExtTrainPlan entity)
        {
            return (TB_ExtTrainPlan)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 根据SQL获取根据SQL实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_ExtTrainPlan GetEntityByEntitySQL(TB_ExtTrainPlan entity)
        {
            // Columns keep their s prefixes here, unlike the aliases in the list queries, and
            // ISNULL returns an empty string where sExtTPState is null. sTrainID alone is the
            // lookup key, and a null sTrainID adds nothing, giving where a.sTrainID = ''.
            sSQL = @"
            select a.iID, a.sTrainID,
 a.sTrainName,
 a.StartTime,
 a.EndTime,
 a.Participant,
 a.sUserName, a.sBMDate, a.sJFDate, a.sBMEndDate, a.sJFEndDate,
 a.sTPState,
 a.sCreateBy,
 a.CreateDate,
 a.sUpdateBy,
 a.UpdateDate,
ISNULL(a.sExtTPState,'') as sExtTPState
 from TB_ExtTrainPlan  a" +
                  @" where a.sTrainID = '" + SqlSafe(entity.sTrainID) + "'";
            // The prepared SQL goes to res together with the entity, and the result is cast to
            // TB_ExtTrainPlan.
            return (TB_ExtTrainPlan)res.GetEntityByEntity(entity,sSQL);
        }
        /// <summary>
        /// 插入实体(直接实体类，内部默认连接数据库)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddByEntity(TB_ExtTrainPlan entity)
        {
            return res.AddByEntity(entity);
        }
        /// <summary>
        /// 修改实体(直接实体类，内部默认连接数据库)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateByEntity(TB_ExtTrainPlan entity)
        {
            return res.UpdateByEntity(entity);
        }
        
        /// <summary>
        /// 获取培训计划列表_普通用户
        /// </summary>
        /// <param name="entity">培训计划实体类</param>
        /// <param name="pPage">传出参数,底部控件用的实体类</param>
        /// <returns>培训计划列表</returns>
        public int GetListSelf(TB_ExtTrainPlan entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSQL = "select * from " + entity.GetType().Name + " ";
            sSQL = @"
select 
a.iID, a.sTrainID as TrainID,           
a.sTrainName as TrainName,           
a.StartTime,           
a.EndTime,           
a.Participant,           
a.sUserName as UserName,           
a.sTPState as TPState,          
a.sCreateBy as CreateBy,           
a.CreateDate,           
a.sUpdateBy as UpdateBy,           
a.UpdateDate,           
a.sExtTPState as ExtTPState
from TB_ExtTrainPlan  a
where (a.sCreateBy='{0}' or a.sUpdateBy='{1}')
";
            // {0} takes sCreateBy and {1} takes sUpdateBy after quote doubling. A null argument is
            // written as empty, so an entity with neither set matches rows where sCreateBy='' or
            // sUpdateBy=''. Format runs before sSearch is appended, so braces typed into a search
            // field are never read as format items. Appending the filters first would let a value
            // such as a{b throw a FormatException.
            sSQL = string.Format(sSQL, SqlSafe(entity.sCreateBy), SqlSafe(entity.sUpdateBy));
            // The owner condition already opens the where clause, so these filters join it with
            // "and". With sCreateBy and sUpdateBy both u1 and sTrainName plan, the clause becomes
            // (sCreateBy='u1' or sUpdateBy='u1') and sTrainName like '%plan%'.
            sSearch = "";
            if (!String.IsNullOrEmpty(entity.sTrainID))
            {
                sSearch += "and a.sTrainID ='" + SqlSafe(entity.sTrainID) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sTrainName))
            {
                sSearch += "and a.sTrainName like '%" + SqlSafe(entity.sTrainName) + "%'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += "and a.sUserName like '%" + SqlSafe(entity.sUserName) + "%'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sTPState))
            {
                sSearch += "and a.sTPState ='" + SqlSafe(entity.sTPState) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sExtTPState))
            {
                sSearch += "and a.sExtTPState ='" + SqlSafe(entity.sExtTPState) + "'" + " ";
            }
            SkySortInit(ref pPage);
            sSearch = sSearch + " " + " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;

            pPage.sSQL = sSQL;
            // Paging uses the same query that was just stored in pPage.sSQL, and its integer
            // result is returned unchanged.
            iReturn = res.PaginationPage(sSQL, ref pPage);


            return iReturn;
        }
    }
}
