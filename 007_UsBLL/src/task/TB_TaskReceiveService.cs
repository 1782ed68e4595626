/*
 * Builds SQL for task-receive records and passes it to a DbTools instance for paged listing,
 * single lookup, insert and update. GetList joins each receive row to its task, the task's owner
 * and the receiving user, keeps active rows, adds an optional task-ID filter and a checked sort,
 * then stores the final text in both sSQL and pPage before paging. The public sSQL and sSearch
 * fields are scratch text rewritten by each query-building call, so overlapping calls on one
 * instance would overwrite each other.
 */
using System;
using System.Text.RegularExpressions;

using Us.FrameWork;
using Us.Entity;

namespace Us.BLL.task
{ 
    ///<summary>
    ///任务接受表
    ///</summary>
    public class TB_TaskReceiveService : BaseService, IService<Us.Entity.TB_TaskReceive>
    {
        public DbTools res;
        public string sSQL;
        public string sSearch;

        public TB_TaskReceiveService()
        {
            res = new DbTools();
            sSQL = "";
            sSearch = "";
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, e.g. O'Neil
        /// becomes O''Neil; null stays null and concatenates as empty text.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static string SortClause(string column, string order)
        {
            string col = column == null ? "" : column.Trim();
            string dir = order == null ? "" : order.Trim();
            // The result is pasted straight into ORDER BY, so only a plain identifier with at most
            // one alias prefix passes, e.g. A.iAutoID; an empty or other column throws.
            if (!Regex.IsMatch(col, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
                throw new ArgumentException("Invalid sort column.");
            // Direction may be empty, asc or desc in any case, so ("A.iAutoID","desc") yields
            // "A.iAutoID desc".
            if (dir.Length > 0 && !dir.Equals("asc", StringComparison.OrdinalIgnoreCase) && !dir.Equals("desc", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid sort order.");
            return col + " " + dir;
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="pPage">参数实体</param>
        /// <returns></returns>
        public int GetList(Us.Entity.TB_TaskReceive objType, ref PaginationPage pPage)
        {
            int result = 0;

            //任务
            sSQL = "select A.*,B.sTaskName,C.sUserName as sTaskUser,B.sTaskType,B.dPlanBeginTime,B.dPlanFinishTime,B.dRealBeginTime,B.dRealFinishTime,B.sTaskAddr,B.nMinute,D.sUserName from "
                    + objType.GetType().Name
                    + " A left join TB_Task B on B.iAutoID = A.sTaskID left join TB_User C on C.iAutoID=B.sUserID left join TB_User D on D.iAutoID = A.sUserID ";
            // Requiring iStatus 0 on B, C and D also drops receive rows whose task or user is
            // missing, since their joined iStatus is null.
            sSearch = " where A.iStatus =0 and B.iStatus =0 and C.iStatus =0 and D.iStatus =0 ";//状态
            // Wildcards on both sides match substrings, so filter 12 also matches 112 and 120.
            if (!string.IsNullOrEmpty(objType.sTaskID))//任务ID
                sSearch += " And A.sTaskID like '%" + SqlEscape(objType.sTaskID) + "%' ";

            //添加排序语句
            SkySortInit(ref pPage);

            //接分页sSQL语句之前， 结拼 排序语句 和 分页 语句------结拼排序语句
            sSearch += " order by " + SortClause(pPage.sKeyID, pPage.sOrder);
            // The order by clause is already in sSearch, so it lands after the where filters.
            sSQL += sSearch;
            //分页 获取实体集合------结拼和排序语句抢后面


            pPage.sSQL = sSQL;

            result = res.PaginationPage(sSQL, ref pPage);

            return result;
        }

        /// <summary>
        /// 查询一个实体(根据Entity)
        /// </summary>
        public Us.Entity.TB_TaskReceive GetEntityByEntity(Us.Entity.TB_TaskReceive entity)
        {
            return (Us.Entity.TB_TaskReceive)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 查询一个实体(根据sSQL)
        /// </summary>
        public Us.Entity.TB_TaskReceive GetEntityByEntitySQL(Us.Entity.TB_TaskReceive entity)
        {
            // Matches active rows with exactly this user and task; a null ID compares against an
            // empty string.
            sSQL = "select * from TB_TaskReceive where iStatus =0 and sUserID='" + SqlEscape(entity.sUserID) + "' and sTaskID='" + SqlEscape(entity.sTaskID) + "' ";//状态
            return (Us.Entity.TB_TaskReceive)res.GetEntityByEntity(entity, sSQL);
        }


        /// <summary>
        /// 新增一个数据实体
        /// </summary>
        public int AddByEntity(Us.Entity.TB_TaskReceive entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 修改实体
        /// </summary>
        public int UpdateByEntity(Us.Entity.TB_TaskReceive entity)
        {
            return res.UpdateByEntity(entity);
        }
    }

}
