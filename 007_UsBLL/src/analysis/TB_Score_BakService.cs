/*
 * Builds SQL text for the TB_Score_Bak table from whichever filter fields of a TB_Score_Bak object
 * are non-empty, then hands the statement to DbTools for paged execution. The four query methods
 * share one pattern: reset sSearch, start sSQL with a select from the table named after the
 * object's runtime type, append filters, call SkySortInit on the page, append ordering or
 * grouping, copy the text into pPage.sSQL and return the result of res.PaginationPage. sSQL and
 * sSearch are instance fields rewritten on every call, so overlapping calls on one instance share
 * them. The entity methods pass straight through to the same DbTools object.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using Us.FrameWork;
using Us.Entity;
using System.Data.SqlClient;
namespace Us.BLL.analysis
{
    public class TB_Score_BakService : BaseService, IService<TB_Score_Bak>
    {
        /// <summary>
        /// Data access object created once per service; every query and entity call below goes
        /// through it.
        /// </summary>
        public DbTools res;
        /// <summary>
        /// sSQL holds the statement being assembled, and sSearch holds the filter and ordering tail
        /// that is appended to it last.
        /// </summary>
        public string sSQL;
        public string sSearch;
        public TB_Score_BakService()
        {
            res = new DbTools();
            sSQL = "";
            sSearch = "";
        }
        /// <summary>
        /// 获取记录集.
        /// </summary>
        /// <param name="objType">参数对象</param>
        /// <returns>结果集</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetList(TB_Score_Bak objType,ref PaginationPage pPage)
        {
            int i = 0;
            // Cleared first so filters from an earlier call on this instance do not carry over
            // into this statement.
            sSearch = "";
            sSQL = "select a.*";
            // The table name is the runtime type name of the argument, so a TB_Score_Bak object
            // selects from the TB_Score_Bak table.
            sSQL += "  from "+objType.GetType().Name+" a ";
            // The always-true condition lets every optional filter below start with " and" whether
            // or not another filter came before it.
            sSQL += " where 1=1";
            if (!string.IsNullOrEmpty(objType.sLType))
            {
                // Single quotes are doubled so the value stays inside the literal, e.g. O'Neil
                // becomes 'O''Neil'.
                sSearch += " and a.sLType = '"+objType.sLType.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(objType.sDateID))
            {
                sSearch += " and a.sDateID = '"+objType.sDateID.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(objType.sIsDel))
            {
                // sIsDel may hold a comma-separated list: after quote doubling each comma becomes
                // ',' and the whole is wrapped in quotes, so "0,1" gives in ('0','1') and a single
                // "0" gives in ('0').
                string sIsDel = objType.sIsDel.Replace("'", "''");
                sIsDel = sIsDel.Replace(",","','");
                sIsDel="'"+sIsDel+"'";
                sSearch += " and a.sIsDel in ("+ sIsDel+")";
            }
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                // The row is kept only if its sUserID equals the given value and dataUserRole has
                // a row whose sKeyID is that same value; for "u1" both tests compare against 'u1',
                // so with no u1 row in dataUserRole nothing is returned.
                sSearch += " and exists(select 1 from dataUserRole b where a.sUserID = '" + objType.sUserID.Replace("'", "''") + "' and b.sKeyID = '" + objType.sUserID.Replace("'", "''") + "') ";
            }
            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                // Same shape as the user filter, with the department ID checked against dataDept.
                sSearch += " and exists(select 1 from dataDept b where a.sDeptID = '" + objType.sDeptID.Replace("'", "''") + "' and b.sKeyID = '" + objType.sDeptID.Replace("'", "''") + "') ";
            }
            if (!string.IsNullOrEmpty(objType.iPID))
            {
                // iPID is compared as a quoted string literal, not as a number.
                sSearch += " and a.iPID = '"+objType.iPID.Replace("'", "''") + "'";
            }
            // Called before the next line, so pPage.sKeyID and pPage.sOrder are read only after
            // SkySortInit has been given the page.
            SkySortInit(ref pPage);
            // Sort column and direction come straight from the page, e.g. sKeyID "iScoreSum" with
            // sOrder "desc" gives order by iScoreSum desc.
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            // The final text is stored on the page before paging, so the caller can see the exact
            // statement that was run.
            pPage.sSQL = sSQL;
            // The return value is whatever DbTools.PaginationPage reports; pPage goes by ref so
            // the helper can update it.
            i = res.PaginationPage(sSQL, ref pPage);
            return i;
        }
        public TB_Score_Bak GetEntityByEntity(TB_Score_Bak entity)
        {
            // Casts the object DbTools returns back to TB_Score_Bak; a null result stays null, and
            // an object of another type throws InvalidCastException.
            return (TB_Score_Bak)res.GetEntityByEntity(entity);
        }
        public TB_Score_Bak GetEntityByEntitySQL(TB_Score_Bak entity)
        {
            // Makes the same DbTools call as GetEntityByEntity.
            return (TB_Score_Bak)res.GetEntityByEntity(entity);
        }
        public int AddByEntity(TB_Score_Bak entity)
        {
            // Insert and update both return the integer from DbTools unchanged.
            return res.AddByEntity(entity);
        }
        public int UpdateByEntity(TB_Score_Bak entity)
        {
            return res.UpdateByEntity(entity);
        }
        /// <summary>
        /// 获取记录集.
        /// </summary>
        /// <param name="objType">参数对象</param>
        /// <returns>结果集</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetListZS(TB_Score_Bak objType, ref PaginationPage pPage)
        {
            // Unlike GetList, the user and department filters compare columns directly instead of
            // using exists subqueries, and there is no sIsDel or iPID filter.
            int i = 0;
            sSearch = "";
            sSQL = "select a.*";
            sSQL += "  from " + objType.GetType().Name + " a ";
            sSQL += " where 1=1";
            if (!string.IsNullOrEmpty(objType.sLType))
            {
                sSearch += " and a.sLType = '" + objType.sLType.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(objType.sDateID))
            {
                sSearch += " and a.sDateID = '" + objType.sDateID.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                // Supplying a user ID adds two conditions at once; without one, rows with any
                // sIsSH value are kept.
                sSearch += " and a.sUserID = '" + objType.sUserID.Replace("'", "''") + "' and a.sIsSH=0 ";
            }
            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += " and a.sDeptID = '" + objType.sDeptID.Replace("'", "''") + "' ";
            }
            SkySortInit(ref pPage);
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            i = res.PaginationPage(sSQL, ref pPage);
            return i;
        }
        /// <summary>
        /// 获取记录集.
        /// </summary>
        /// <param name="objType">参数对象</param>
        /// <returns>结果集</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetListSum(TB_Score_Bak objType, ref PaginationPage pPage)
        {
            int i = 0;
            sSearch = "";
            // Returns one aggregate column named iScoreSum instead of whole rows.
            sSQL = "select sum(iScoreSum) as iScoreSum";
            sSQL += "  from " + objType.GetType().Name + " a ";
            sSQL += " where 1=1";
            // A plain string comparison, so a null sLType simply skips this branch.
            if (objType.sLType == "98")
            {
                // For type 98 the total is rebuilt from six component columns, e.g. sums 10, 5, 0,
                // 2, 1 and 3 give 21; the alias iScoreSum stays, so callers read the same column
                // name.
                sSQL = sSQL.Replace("sum(iScoreSum)", "sum(iScore_Base)+sum(iScore_Add)+sum(iScore_Total)+sum(iScore_Plus)+sum(iScore_Bak)+sum(iScore_Low)");
            }
            if (!string.IsNullOrEmpty(objType.sLType))
            {
                sSQL = sSQL.Replace("#sLType#", "'" + objType.sLType.Replace("'", "''") + "'");
            }
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch += " and exists(select 1 from dataUserRole b where a.sUserID = '" + objType.sUserID.Replace("'", "''") + "' and b.sKeyID = '" + objType.sUserID.Replace("'", "''") + "') ";
            }
            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += " and exists(select 1 from dataDept b where a.sDeptID = '" + objType.sDeptID.Replace("'", "''") + "' and b.sKeyID = '" + objType.sDeptID.Replace("'", "''") + "') ";
            }
            SkySortInit(ref pPage);
            // 合计只有一行，不排序
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            i = res.PaginationPage(sSQL, ref pPage);
            return i;
        }
        /// <summary>
        /// 获取记录集.
        /// </summary>
        /// <param name="objType">参数对象</param>
        /// <returns>结果集</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetListSumDate(TB_Score_Bak objType, ref PaginationPage pPage)
        {
            int i = 0;
            sSearch = "";
            // Groups by iyear, giving one row per year with its summed score.
            sSQL = "select iyear,sum(iScoreSum) as iScoreSum";
            sSQL += "  from " + objType.GetType().Name + " a ";
            sSQL += " where 1=1";
            if (objType.sLType == "98")
            {
                // For type 98 four component columns are summed, two fewer than in GetListSum,
                // e.g. 10+5+2+1 gives 18 for a year.
                sSQL = sSQL.Replace("sum(iScoreSum)", "sum(iScore_Base)+sum(iScore_Add)+sum(iScore_Plus)+sum(iScore_Bak)");
            }
            if (!string.IsNullOrEmpty(objType.sLType))
            {
                sSQL = sSQL.Replace("#sLType#", "'" + objType.sLType.Replace("'", "''") + "'");
            }
            if (!string.IsNullOrEmpty(objType.sDateID))
            {
                string sDateID = objType.sDateID.Replace("'", "''");
                sDateID = sDateID.Replace(",", "','");
                sDateID = "'" + sDateID + "'";
                sSQL = sSQL.Replace("#sDateID#", " and a.sDateID in(" + sDateID + ")");
                sSQL = sSQL.Replace("#sDateIDEq#", " and a.sDateID = '" + objType.sDateID.Replace("'", "''") + "'");
            }
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch += " and exists(select 1 from dataUserRole b where a.sUserID = '" + objType.sUserID.Replace("'", "''") + "' and b.sKeyID = '" + objType.sUserID.Replace("'", "''") + "') ";
            }
            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += " and exists(select 1 from dataDept b where a.sDeptID = '" + objType.sDeptID.Replace("'", "''") + "' and b.sKeyID = '" + objType.sDeptID.Replace("'", "''") + "') ";
            }
            SkySortInit(ref pPage);
            // Grouping follows the filters, so they limit rows before summing; rows sort by iyear
            // in the page's direction, and desc puts the largest iyear first.
            sSearch += " group by iyear order by iyear " + pPage.sOrder;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            i = res.PaginationPage(sSQL, ref pPage);
            return i;
        }
    }
}
