/*
 * Builds a paged select over the TB_Score_InLib table, matching each non-empty sLType, sLTitle and
 * sDateID field of a TB_Score_InLib object exactly and ordering by the page's sort column and
 * direction. The text is built in the shared sSQL and sSearch fields, copied into pPage.sSQL and
 * run through DbTools, which also serves the entity lookup, insert and update methods.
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
    public class TB_Score_InLibService : BaseService, IService<TB_Score_InLib>
    {
        public DbTools res;
        public string sSQL;
        public string sSearch;
        public TB_Score_InLibService()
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
        public int GetList(TB_Score_InLib objType,ref PaginationPage pPage)
        {
            int i = 0;
            sSearch = "";
            sSQL = "select a.*";
            sSQL += "  from "+objType.GetType().Name+" a ";
            sSQL += " where 1=1";
            if (!string.IsNullOrEmpty(objType.sLType))
            {
                sSearch += " and a.sLType = '"+objType.sLType.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(objType.sLTitle))
            {
                // The title must match in full, not in part; quotes are doubled as for the other
                // filters.
                sSearch += " and a.sLTitle = '"+objType.sLTitle.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(objType.sDateID))
            {
                sSearch += " and a.sDateID = '"+objType.sDateID.Replace("'", "''") + "'";
            }
            SkySortInit(ref pPage);
            // SkySortInit runs first, so the sort fields are read only after it has been given the
            // page.
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            i = res.PaginationPage(sSQL, ref pPage);
            return i;
        }
        public TB_Score_InLib GetEntityByEntity(TB_Score_InLib entity)
        {
            // Both lookups cast the DbTools result to TB_Score_InLib; null stays null.
            return (TB_Score_InLib)res.GetEntityByEntity(entity);
        }
        public TB_Score_InLib GetEntityByEntitySQL(TB_Score_InLib entity)
        {
            return (TB_Score_InLib)res.GetEntityByEntity(entity);
        }
        public int AddByEntity(TB_Score_InLib entity)
        {
            return res.AddByEntity(entity);
        }
        public int UpdateByEntity(TB_Score_InLib entity)
        {
            return res.UpdateByEntity(entity);
        }
    }
}
