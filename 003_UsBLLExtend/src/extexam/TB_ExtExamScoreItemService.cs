/*
 * Serves the exam score item table. GetList builds a paged list query from whichever entity fields
 * are filled in, and the single-entity read, insert and update calls go straight to the inherited
 * res object. GetExamPaperDataOne loads score rows for one paper section, item and user. Every
 * value is spliced into SQL text after SafeSql doubles its single quotes, and SqlInList turns a
 * comma-separated ID string into a quoted IN list. Query text is built in the inherited sSQL and
 * sSearch fields, so each method sets them afresh before use.
 */
using System;
using System.Linq;
using System.Data;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.extexam
{
    public class TB_ExtExamScoreItemService : BaseService, IService<TB_ExtExamScoreItem>
    {
        /// <summary>
        /// 分页获取列表
        /// </summary>
        public int GetList(TB_ExtExamScoreItem entity, ref PaginationPage pPage)
        {
            int i = 0;
            // The two correlated subselects put the paper's exam name and the data item's display
            // value beside every score item column. where 1=1 lets each filter below be appended
            // with a leading And.
            sSQL = @"Select ese.sEppID sEppID,(Select epp.sExamName from TB_ExtExamPager epp where epp.sEPID=ese.sEppID)sEppIDName,"
                + "(Select sDisplayValue from TB_ExtData where sDID=ese.sDID)sEEPSDIDName,* from TB_ExtExamScoreItem ese where 1=1";
            // sSearch is not a local, so it is cleared before this call's conditions are appended.
            sSearch = "";
            //默认查询条件
            if (string.IsNullOrEmpty(entity.sEESID) == false)
            {
                // Each filled field becomes a substring match, so a filter of 12 also matches 120
                // and 312.
                sSearch += " And ese.sEESID like '%" + SafeSql(entity.sEESID) + "%'";
            }
            if (string.IsNullOrEmpty(entity.sEPID) == false)
            {
                sSearch += " And ese.sEPID like '%" + SafeSql(entity.sEPID) + "%'";
            }
            if (string.IsNullOrEmpty(entity.sEppID) == false)
            {
                sSearch += " And ese.sEppID like '%" + SafeSql(entity.sEppID) + "%'";
            }
            if (string.IsNullOrEmpty(entity.sDID) == false)
            {
                sSearch += " And ese.sDID like '%" + SafeSql(entity.sDID) + "%'";
            }
            if (string.IsNullOrEmpty(entity.sEESIsRight) == false)
            {
                sSearch += " And ese.sEESIsRight like '%" + SafeSql(entity.sEESIsRight) + "%'";
            }
            if (string.IsNullOrEmpty(entity.sCreateBy) == false)
            {
                // The sCreateBy value is matched against the sEESIDList column.
                sSearch += " And ese.sEESIDList like '%" + SafeSql(entity.sCreateBy) + "%'";
            }

            // SkySortInit is called on pPage before its sKeyID and sOrder are read as the sort
            // column and direction.
            SkySortInit(ref pPage);
            sSearch += " Order By " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            // The finished statement is stored on pPage. The count returned by res.PaginationPage
            // is passed back as the result.
            pPage.sSQL = sSQL;
            i = res.PaginationPage(sSQL, ref pPage);
            return i;
        }

        /// <summary>
        /// 根据实体获取实体
        /// </summary>
        public TB_ExtExamScoreItem GetEntityByEntity(TB_ExtExamScoreItem entity)
        {
            return (TB_ExtExamScoreItem)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 根据实体获取实体,自定义sql
        /// </summary>
        public TB_ExtExamScoreItem GetEntityByEntitySQL(TB_ExtExamScoreItem entity)
        {
            return (TB_ExtExamScoreItem)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 新增一个实体
        /// </summary>
        public int AddByEntity(TB_ExtExamScoreItem entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 更新一个实体
        /// </summary>
        public int UpdateByEntity(TB_ExtExamScoreItem entity)
        {
            return res.UpdateByEntity(entity);
        }
        
        /// <summary>
        /// Returns the newest score row for the section across the given papers, for any user,
        /// unioned with every row of that section, item and user. UNION drops duplicates, so if the
        /// newest row is also the user's row it appears once.
        /// </summary>
        public DataTable GetExamPaperDataOne(string sDID, string sItemID, string sEPID, string sUserID)
        {
            DataTable dt= new DataTable();
            sSQL = @"
        Select*from(
              select top 1*FROM  dbo.TB_ExtExamScore ees
              WHERE ees.sEEPID in($sEPID$) and ees.sEEPSDID='$sDID$' 
              Order by ees.dCreateTime desc
              )s
              Where 1=1
              Union
              select * FROM  dbo.TB_ExtExamScore ees
              WHERE ees.sEEPID in($sEPID$) and ees.sEEPSDID='$sDID$' and ees.sEEPIID = '$sItemID$'
              and ees.sEEPUserID='$sUserID$'
              Order by ees.dCreateTime desc";
            // Each placeholder occurs twice and Replace fills both. sEPID becomes a quoted list
            // such as '1','2', while the other three are single values with their quotes doubled.
            sSQL = sSQL.Replace("$sEPID$", SqlInList(sEPID)).Replace("$sDID$", SafeSql(sDID)).Replace("$sItemID$", SafeSql(sItemID))
                .Replace("$sUserID$",SafeSql(sUserID));
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null passes through as null.
        /// </summary>
        private static string SafeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static string SqlInList(string value)
        {
            if (value == null)
            {
                return null;
            }
            // Splits on commas and trims each part. It strips one pair of surrounding quotes,
            // undoubling the inner ones, so pre-quoted input is not quoted twice. It then escapes
            // and quotes each part, so a, 'b' becomes 'a','b' and an empty string becomes ''.
            return string.Join(",", value.Split(',')
                .Select(p => p.Trim())
                .Select(p => p.Length >= 2 && p[0] == '\'' && p[p.Length - 1] == '\'' ? p.Substring(1, p.Length - 2).Replace("''", "'") : p)
                .Select(p => "'" + SafeSql(p) + "'")
                .ToArray());
        }
    }
    
}
