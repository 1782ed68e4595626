/*
 * Serves the exam score table. The paged list and the custom single-entity read join each score
 * row to its paper and, through that paper's sEPReturnEppID, to a second paper whose exam name and
 * type are shown. Filters come from the filled entity fields and are spliced into SQL after
 * SafeSql doubles single quotes. Insert, update and the plain read go straight to res, and query
 * text is built in the inherited sSQL and sSearch fields.
 */
using System;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.extexam
{
    public class TB_ExtExamScoreService : BaseService, IService<TB_ExtExamScore>
    {
        /// <summary>
        /// 分页获取列表
        /// </summary>
        public int GetList(TB_ExtExamScore entity, ref PaginationPage pPage)
        {
            int i = 0;
            // Aliases expose several score columns under other names, such as sEppState as sState
            // and sEPScore as sScoreAll, and ees.* follows so the original names are present too.
            // The second join takes the text between the first character and the next $ in
            // sEPReturnEppID: for $P01$x, CHARINDEX finds position 5 and substring(…,2,3) gives
            // P01.
            sSQL = @"Select epp1.sExamName sEEPIDName,dbo.UsToolsGetExamType(epp1.iExamType)iEEPType1Name,dbo.F_GetListForExamScore(ees.sEEPID)iEEPStateName,ees.sEppState sState,ees.sEETCount sTeatCount,ees.sEPScore sScoreAll,ees.sEESID sExamInfoID,ees.sEPLong sETLimit,ees.iEppTime sNextTime,ees.* FROM TB_ExtExamScore ees
LEFT JOIN dbo.TB_ExtExamPager epp ON ees.sEEPIID=epp.sEPID
LEFT JOIN dbo.TB_ExtExamPager epp1 ON substring(epp.sEPReturnEppID,2,CHARINDEX('$',epp.sEPReturnEppID,2)-2)=epp1.sEPID where 1=1";
            // sSearch is a shared field, so it is cleared before conditions are added.
            sSearch = "";
            //默认查询条件
            if (string.IsNullOrEmpty(entity.sEESID) == false)
            {
                sSearch += " And  ees.sEESID like '%" + SafeSql(entity.sEESID) + "%'";
            }
            if (string.IsNullOrEmpty(entity.sEPID) == false)
            {
                sSearch += " And  ees.sEPID like '%" + SafeSql(entity.sEPID) + "%'";
            }
            if (string.IsNullOrEmpty(entity.sEppID) == false)
            {
                sSearch += " And  ees.sEppID like '%" + SafeSql(entity.sEppID) + "%'";
            }
            if (string.IsNullOrEmpty(entity.sEppUserID) == false)
            {
                // The user ID is matched exactly, unlike the substring filters around it.
                sSearch += " And  ees.sEppUserID = '" + SafeSql(entity.sEppUserID) + "'";
            }
            if (string.IsNullOrEmpty(entity.sEppUserName) == false)
            {
                sSearch += " And  ees.sEppUserName like '%" + SafeSql(entity.sEppUserName) + "%'";
            }
            if (string.IsNullOrEmpty(entity.sEppState) == false)
            {
                sSearch += " And  ees.sEppState like '%" + SafeSql(entity.sEppState) + "%'";
            }
            if (string.IsNullOrEmpty(entity.sEPISOK) == false)
            {
                sSearch += " And  ees.sEPISOK like '%" + SafeSql(entity.sEPISOK) + "%'";
            }
            if (string.IsNullOrEmpty(entity.sCreateBy) == false)
            {
                // sCreateBy adds both an exact and a substring test on sEEScoreUserID. Because
                // they are ANDed, the exact test is what limits the rows.
                sSearch += " And  ees.sEEScoreUserID = '" + SafeSql(entity.sCreateBy) + "'";
                sSearch += " And  ees.sEEScoreUserID like '%" + SafeSql(entity.sCreateBy) + "%'";
            }
           
            // The sort column and direction come from pPage after SkySortInit. The full statement
            // is kept on pPage and the paged count is returned.
            SkySortInit(ref pPage);
            sSearch += " Order By " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            i = res.PaginationPage(sSQL, ref pPage);
            return i;
        }

        /// <summary>
        /// 根据实体获取实体
        /// </summary>
        public TB_ExtExamScore GetEntityByEntity(TB_ExtExamScore entity)
        {
            return (TB_ExtExamScore)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 根据实体获取实体,自定义sql
        /// </summary>
        public TB_ExtExamScore GetEntityByEntitySQL(TB_ExtExamScore entity)
        {
            // Uses the same joins and name columns as the list, narrowed to one score row by exact
            // sEESID. The custom text is handed to res together with the entity.
            sSQL = @"Select epp1.sExamName sEEPIDName,dbo.UsToolsGetExamType(epp1.iExamType)iEEPType1Name,dbo.F_GetListForExamScore(ees.sEEPID)iEEPStateName,ees.* FROM [TB_ExtExamScore] ees
LEFT JOIN dbo.TB_ExtExamPager epp ON ees.sEEPIID=epp.sEPID
LEFT JOIN dbo.TB_ExtExamPager epp1 ON substring(epp.sEPReturnEppID,2,CHARINDEX('$',epp.sEPReturnEppID,2)-2)=epp1.sEPID
             where  
            ees.[sEESID] ='" + SafeSql(entity.sEESID) + "'";

            return (TB_ExtExamScore)res.GetEntityByEntity(entity, sSQL);
        }

        /// <summary>
        /// 新增一个实体
        /// </summary>
        public int AddByEntity(TB_ExtExamScore entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 更新一个实体
        /// </summary>
        public int UpdateByEntity(TB_ExtExamScore entity)
        {
            return res.UpdateByEntity(entity);
        }

        /// <summary>
        /// A single quote becomes two and null stays null, so values can be placed inside quoted
        /// literals.
        /// </summary>
        private static string SafeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
