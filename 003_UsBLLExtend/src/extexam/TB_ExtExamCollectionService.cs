/*
 * Serves TB_ExtExamCollection rows with two paged list queries built as SQL text, plus single-row
 * fetch, insert and update calls that pass straight to the inherited res helper. The list methods
 * build the query in the inherited sSQL and sSearch fields and escape each filter value with
 * SqlSafe. They then copy the final text into pPage.sSQL, hand it to res.PaginationPage and return
 * its result.
 */
using Us.FrameWork;
using Us.Entity.Extend;
using System.Data.SqlClient;
namespace Us.BLL.Extend.extexam
{
    public class TB_ExtExamCollectionService : BaseService, IService<TB_ExtExamCollection>
    {
        /// <summary>
        /// 根据查询条件得到分页后的列表(分页S)
        /// </summary>
        /// <param name="entity">TB_ExtExamCollection实体对象限定条件</param>
        /// <param name="pPage">分页函数实体</param>
        /// <returns>不是0执行成功</returns>
        public int GetList(TB_ExtExamCollection entity, ref PaginationPage pPage)
        {
            int iResult = 0;
            // Starting with 1=1 lets every optional filter below begin with and. Only Enable=1
            // rows are listed, and the table name comes from the entity's runtime type.
            sSQL = "select * from [" + entity.GetType().Name + "] where 1=1 and Enable=1 ";
            sSearch = "";
            // An empty or null filter property adds nothing, so a blank entity lists every enabled
            // row. Values go through SqlSafe, so an sDID of O'Brien becomes 'O''Brien'.
            if (!string.IsNullOrEmpty(entity.sDID))
            {
                sSearch += "and sDID ='" + SqlSafe(entity.sDID) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sEECType))
            {
                sSearch += "and sEECType ='" + SqlSafe(entity.sEECType) + "'";
            }
            // SkySortInit runs before sKeyID and sOrder are read, so the order by uses whatever it
            // leaves in pPage.
            SkySortInit(ref pPage);
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            // The full query is kept on pPage so the caller can see the text that was paged.
            pPage.sSQL = sSQL;
            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        /// <summary>
        /// 根据实体类得到在数据库符合的record回传如果其属性都为空返回首record
        /// </summary>
        /// <param name="entity">实体类对象</param>
        /// <returns>实体类对象</returns>
        public TB_ExtExamCollection GetEntityByEntity(TB_ExtExamCollection entity)
        {
            return (TB_ExtExamCollection)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 根据实体类得到在数据库符合的record回传如果其属性都为空返回首record
        /// </summary>
        /// <param name="entity">实体类对象</param>
        /// <returns>实体类对象</returns>
        public TB_ExtExamCollection GetEntityByEntitySQL(TB_ExtExamCollection entity)
        {
            // This makes the same res.GetEntityByEntity call as GetEntityByEntity, so both methods
            // give the same result.
            return (TB_ExtExamCollection)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 添加根据实体类
        /// </summary>
        /// <param name="entity">实体类对象</param>
        ///<returns>不是0执行成功</returns>
        public int AddByEntity(TB_ExtExamCollection entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 根据实体类中不是null的属性来更新数据库
        /// </summary>
        /// <param name="entity">实体类对象</param>
        ///<returns>不是0执行成功</returns>
        public int UpdateByEntity(TB_ExtExamCollection entity)
        {
            return res.UpdateByEntity(entity);
        }
        /// <summary>
        /// 根据查询条件得到分页后的列表(分页S)
        /// </summary>
        /// <param name="entity">TB_ExtExamCollection实体对象限定条件</param>
        /// <param name="pPage">分页函数实体</param>
        /// <returns>不是0执行成功</returns>
        public int GetListFront(TB_ExtExamCollection entity, ref PaginationPage pPage)
        {
            int iResult = 0;
            // This reads the _view variant of the table and filters by sEppUserID instead of sDID.
            sSQL = "select * from [" + entity.GetType().Name + "_view] where 1=1 and Enable=1 ";
            sSearch = "";
            if (!string.IsNullOrEmpty(entity.sEppUserID))
            {
                sSearch += "and sEppUserID ='" + SqlSafe(entity.sEppUserID) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sEECType))
            {
                sSearch += "and sEECType ='" + SqlSafe(entity.sEECType) + "'";
            }
            // NEWID() gives a new random order on each call. SkySortInit is not called here, so
            // the sort fields in pPage do not affect this list.
            sSearch += " order by NEWID() ";
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Each single quote is doubled so the value stays inside a quoted SQL literal; null
            // passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
