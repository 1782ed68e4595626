/*
 * Builds SQL text for the evaluation and innovation-pack tables and passes it to the DbTools
 * instance in res, which runs it for paging, single-entity lookups or scalar counts. Filter values
 * are placed into the SQL as quoted literals after SqlEscape doubles their single quotes. The
 * public fields sSQL and sSearch are overwritten by each query method, so they hold the text of
 * the most recent call. The two detail listings limit packs by show date according to the bIsLock
 * setting, then rewrite a score column in the returned page table.
 */
using System;
using System.Data;
using Us.FrameWork;
using Us.Entity;

namespace Us.BLL.evaluation
{
    public class TB_EvaluationValue_USelfService : BaseService, IService<TB_EvaluationValue_USelf>
    {
        /// <summary>
        /// Every database call in this class goes through this one DbTools instance.
        /// </summary>
        public DbTools res = new DbTools();
        /// <summary>
        /// Holds the last SQL text built by any method, since each one assigns it before running.
        /// </summary>
        public string sSQL = "";
        /// <summary>
        /// Collects the filter and order fragment for a listing; the GetList methods and
        /// GetListHistory reset it to empty first so no clause carries over from a prior call.
        /// </summary>
        public string sSearch = "";

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal, e.g. O'Neil
        /// becomes O''Neil; null is passed through unchanged.
        /// </summary>
        private static string SqlEscape(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        #region TB_InnovatePackMain

        #region IService<TB_EvaluationValue_USelf> 成员

        /// <summary>
        /// Lists self-evaluation rows with department and creator names; the INNER JOIN on sDeptID
        /// drops rows with no matching TS_User department and yields one row per user of that
        /// department, while the LEFT JOIN keeps rows whose creator is unknown.
        /// </summary>
        public int GetList(TB_EvaluationValue_USelf objType, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSearch = "";
            sSQL = @"SELECT B.sNameCHS sDeptIDStr,C.sNameCHS sCreateByStr,A.sDeptID as [TB_EvaluationValue_USelfsDeptID] FROM TB_EvaluationValue_USelf A INNER JOIN TS_User B ON A.sDeptID=B.sDeptID  LEFT JOIN TS_User C ON A.sCreateBy=C.sUserID WHERE 1=1";

                #region 搜索条件

                // Each non-empty field adds one AND equality clause, so empty fields filter
                // nothing and all set fields must match together.
                if (!string.IsNullOrEmpty(objType.sDateID))
                {
                    sSearch += " and A.sDateID='" + SqlEscape(objType.sDateID) + "'";
                }
                if (!string.IsNullOrEmpty(objType.sDeptID))
                {
                    sSearch += " and A.sDeptID='" + SqlEscape(objType.sDeptID) + "'";
                }
                if (!string.IsNullOrEmpty(objType.sPackID))
                {
                    sSearch += " and A.sPackID='" + SqlEscape(objType.sPackID) + "'";
                }
                if (!string.IsNullOrEmpty(objType.sEUserID))
                {
                    sSearch += " and A.sEUserID='" + SqlEscape(objType.sEUserID) + "'";
                }
                if (!string.IsNullOrEmpty(objType.sCreateBy))
                {
                    sSearch += " and A.sCreateBy='" + SqlEscape(objType.sCreateBy) + "'";
                }
                // Both date fields build conditions on A.dCreateDate; the second passes a "
                // 23:59:59" suffix, so together they bound the creation date, with the upper bound
                // reaching the end of its day.
                if (!string.IsNullOrEmpty(objType.dCreateDate))
                {
                    sSearch += res.DBCreateSQLDatePara(" and A.dCreateDate", objType.dCreateDate, "");
                }
                if (!string.IsNullOrEmpty(objType.dUpdateDate))
                {
                    sSearch += res.DBCreateSQLDatePara(" and A.dCreateDate", objType.dUpdateDate, " 23:59:59");
                }
                #endregion

                // Must run before the ORDER BY is built, because that clause reads pPage.sKeyID
                // and pPage.sOrder.
                SkySortInit(ref pPage);
                sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder + "";
                sSQL += sSearch;
                // Stores the final SQL on the page object so the caller can see what was run.
                pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);
            return iReturn;
        }


        /// <summary>
        /// 根据实体字段查询实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_EvaluationValue_USelf GetEntityByEntity(TB_EvaluationValue_USelf entity)
        {
            return (TB_EvaluationValue_USelf)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 根据实体字段查询实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_EvaluationValue_USelf GetEntityByEntitySQL(TB_EvaluationValue_USelf entity)
        {
            // Looks up the row by date and user ID only; other entity fields do not narrow this
            // query.
            sSQL = "SELECT * FROM TB_EvaluationValue_USelf WHERE 1=1  AND sDateID = '" + SqlEscape(entity.sDateID) + "' AND sUserID = '" + SqlEscape(entity.sUserID) + "'";
            return (TB_EvaluationValue_USelf)res.GetEntityByEntity(entity,sSQL);
        }

        /// <summary>
        /// 根据实体字段添加记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddByEntity(TB_EvaluationValue_USelf entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 根据实体字段修改记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateByEntity(TB_EvaluationValue_USelf entity)
        {
            return res.UpdateByEntity(entity);
        }

        #endregion
        #endregion
        #region TB_EvaluationDetail

        public int GetList(TB_EvaluationDetail objType, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSearch = "";
            // COUNT1 counts self-evaluation rows labelled 主评 that share the detail row's date,
            // department, pack and evaluated user; the LEFT JOIN keeps details whose pack is
            // missing.
            sSQL = @"SELECT 
                                      B.sTitle
                                      ,((SELECT COUNT(*) as iReturn  FROM TB_EvaluationValue_USelf WHERE sDateID =A.sDateID
                                      AND sDeptID = A.sDeptID
                                      AND sPackID = A.sPackID
                                      AND sEUserID = A.sEUserID
                                      AND sLabel ='主评')) as COUNT1 
                                  , A.*
                                FROM [TB_EvaluationDetail] A 
                                LEFT JOIN TB_InnovatePackMain B ON A.sPackID =B.sPackID 
                                WHERE 1=1 ";
            // With bIsLock set to 1, packs show from their show date onward; with any other value,
            // only from the day after, since getdate()-1 subtracts one day. Style 120 keeps the
            // yyyy-mm-dd prefix, so the string comparison orders like dates and ignores the time.
            string sIsLock = UsConfig.UsAppSettingsGet("bIsLock");
            if (sIsLock == "1")
            {
                sSQL +=" AND convert(varchar(10),B.dShowDate,120)<= convert(varchar(10),getdate(),120)" ;
            }
            else
            {
                sSQL += " AND convert(varchar(10),B.dShowDate,120)<=convert(varchar(10),getdate()-1,120)";
            }
            #region 搜索条件
                #region IID
                // Escapes the value and wraps it whole in quotes, e.g. 5 becomes '5'; the change
                // is written back to objType, so the caller sees the quoted value.
                if (!string.IsNullOrEmpty(objType.iID))
                {
                    objType.iID = objType.iID.Replace("'", "''");
                    objType.iID = "'" + objType.iID + "'";
                    sSearch += " AND A.[iID] in (" + objType.iID + ")";
                }
                #endregion
            #endregion

            // The arguments fill only {0}, {1} and {2} placeholders present in sSQL.
            sSQL = string.Format(sSQL, sSearch,objType.sPostID,objType.sPostID);
            iReturn = res.PaginationPage(sSQL, ref pPage);
            // For rows whose COUNT1 reads as 0, a non-empty fDemote3Score is parsed with
            // Convert.ToSingle and written back into the same cell; an unparsable value throws
            // here.
            for (int i = 0; i < pPage.dt.Rows.Count; i++)
            {
                DataRow dr = pPage.dt.Rows[i];
                if(res.UsToolsIsDBNull(dr["COUNT1"] ) == "0")
                {
                    string COUNT1 = res.UsToolsIsDBNull(dr["fDemote3Score"]);
                    if (COUNT1 != "")
                    {
                        pPage.dt.Rows[i]["fDemote3Score"] = Convert.ToSingle(COUNT1);
                    }
                }
            }
            return iReturn;
        }


        /// <summary>
        /// Same listing without the COUNT1 subquery; the INNER JOIN drops details whose pack is
        /// missing.
        /// </summary>
        public int GetListHistory(TB_EvaluationDetail objType, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSearch = "";
            sSQL = @"SELECT 
                                      B.sTitle
                                  , A.*
                                FROM [TB_EvaluationDetail] A 
                                INNER JOIN TB_InnovatePackMain B ON A.sPackID =B.sPackID 
                                WHERE 1=1 ";
            string sIsLock = UsConfig.UsAppSettingsGet("bIsLock");
            if (sIsLock == "1")
            {
                sSQL += " AND convert(varchar(10),B.dShowDate,120)<= convert(varchar(10),getdate(),120)";
            }
            else
            {
                sSQL += " AND convert(varchar(10),B.dShowDate,120)<=convert(varchar(10),getdate()-1,120)";
            }
            #region 搜索条件
                #region IID
                if (!string.IsNullOrEmpty(objType.iID))
                {
                    objType.iID = objType.iID.Replace("'", "''");
                    objType.iID = "'" + objType.iID + "'";
                    sSearch += " AND A.[iID] in (" + objType.iID + ")";
                }

                #endregion
            #endregion

            // Replaces the quoted token '[sIsDel]', quotes included, with sIsDel as given, before
            // formatting.
            sSQL = sSQL.Replace("'[sIsDel]'", objType.sIsDel);
            sSQL = string.Format(sSQL, sSearch, objType.sPostID, objType.sPostID);
            iReturn = res.PaginationPage(sSQL, ref pPage);
            for (int i = 0; i < pPage.dt.Rows.Count; i++)
            {
                DataRow dr = pPage.dt.Rows[i];
                if (res.UsToolsIsDBNull(dr["COUNT"]) == "0")
                {
                    string COUNT1 = res.UsToolsIsDBNull(dr["fDemote3Score"]);
                    if (COUNT1 != "")
                    {
                        pPage.dt.Rows[i]["fDemote3Score"] = Convert.ToSingle(COUNT1);
                    }
                }
            }
            return iReturn;
        }

        /// <summary>
        /// Returns the count of packs for the post as a string, read through UsToolsIsDBNull.
        /// </summary>
        public string GetUserTB_InnovatePackStr(string sPostID){
            object oReturn = "";
                sSQL = "SELECT COUNT(*) FROM [TB_InnovatePack] WHERE sPostID = '"+ SqlEscape(sPostID) + "' ";
                res.ExecuteSQL(sSQL, ref oReturn);
            return res.UsToolsIsDBNull(oReturn);
        }

        /// <summary>
        /// Same count as GetUserTB_InnovatePackStr, limited to rows whose sState is 30 or 40.
        /// </summary>
        public string GetUserTB_InnovatePack(string sPostID)
        {
            object oReturn = "";
            sSQL = "SELECT COUNT(*) FROM [TB_InnovatePack] WHERE sPostID = '" + SqlEscape(sPostID) + "' AND (sState=30 OR sState=40) ";
            res.ExecuteSQL(sSQL, ref oReturn);
            return res.UsToolsIsDBNull(oReturn);
        }

        

        /// <summary>
        /// Counts history rows newer than the highest current iID for the pack; when the pack has
        /// no rows, MAX is NULL, the comparison matches nothing and the count is 0.
        /// </summary>
        public string GetUserTB_InnovatePackByPackID(string sPackID)
        {
            object oReturn = "";
            sSQL = "SELECT COUNT(*) FROM [TB_InnovatePack_History] WHERE iID > (SELECT MAX(iID) FROM [TB_InnovatePack] WHERE sPackID = '" + SqlEscape(sPackID) + "')";
            res.ExecuteSQL(sSQL, ref oReturn);
            return res.UsToolsIsDBNull(oReturn);
        }




        /// <summary>
        /// Pages the pack history row with the given iID; the '[iID]' token is replaced inside its
        /// quotes, so the escaped value stays one literal.
        /// </summary>
        public int GetListHistorySmall(TB_EvaluationDetail objType, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSQL = @"SELECT * FROM [TB_InnovatePack_History] WHERE iID = '[iID]'";

            sSQL = sSQL.Replace("[iID]" , SqlEscape(objType.iID));
            iReturn = res.PaginationPage(sSQL, ref pPage);
            return iReturn;
        }
        /// <summary>
        /// Same lookup as GetListHistorySmall against the description history table.
        /// </summary>
        public int GetListHistoryBig(TB_EvaluationDetail objType, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSQL = @"SELECT * FROM [TB_InnovateDesc_History] WHERE iID = '[iID]'";

            sSQL = sSQL.Replace("[iID]", SqlEscape(objType.iID));
            iReturn = res.PaginationPage(sSQL, ref pPage);
            return iReturn;
        }
        #endregion
    }
}
