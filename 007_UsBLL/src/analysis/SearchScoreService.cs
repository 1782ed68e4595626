/*
 * Builds SQL text for score lists kept per department and per user, and for scores derived from
 * tasks, then runs each statement through the shared DbTools instance `res` and returns paged
 * results. Each query method clears sSearch and writes a base SELECT into sSQL. It adds filter
 * clauses for the non-empty fields of the entity it is given, with every quoted value passed
 * through SqlValue, and hands the final text to res.PaginationPage, which fills pPage by reference
 * and returns an int. The two GetList overloads first run an UPDATE that recomputes iValue for the
 * month, so calling one changes what the other reads. sSQL and sSearch are instance fields, so two
 * calls running at once on the same instance overwrite each other's text.
 */
using System;
using Us.Entity;
using Us.FrameWork;

namespace Us.BLL.analysis
{
    /// <summary>
    /// BLL层：对应表分数查询信息详细BLL层
    /// </summary>
    public class SearchScoreService : BaseService,IService<TB_EvaluationValue_Dep>
    {
        /// <summary>
        /// Every method overwrites sSQL and starts sSearch afresh.
        /// </summary>
        public DbTools res = new DbTools();

        /// <summary>
        /// After any method returns, this holds the last statement that method built. For the
        /// GetList overloads that is the SELECT, not the UPDATE run before it.
        /// </summary>
        public string sSQL = "";
        /// <summary>
        /// Holds the filter fragments of the current query. Each paged query method resets it to an
        /// empty string at its start. The two name lookup methods do not touch it.
        /// </summary>
        public string sSearch = "";

        /// <summary>
        /// Doubles every single quote so the value stays inside the '...' literal it is
        /// concatenated into; for example O'Neil becomes O''Neil. A null value returns null. When
        /// null is concatenated, the result is an empty literal ''. When null is passed as the new
        /// value of String.Replace, the placeholder is removed and the comparison again becomes
        /// against ''.
        /// </summary>
        private static string SqlValue(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        private static string SqlOrderBy(PaginationPage pPage)
        {
            // Splits the sort key on '.' so that each part of a qualified name is quoted on its
            // own. For example, d.iValue becomes the parts d and iValue, and the result is
            // [d].[iValue].
            string[] sParts = Convert.ToString(pPage.sKeyID).Split('.');
            for (int i = 0; i < sParts.Length; i++)
            {
                string sPart = sParts[i].Trim();
                // A part that is already bracketed, such as [iValue], has its outer brackets
                // stripped and any ]] collapsed back to ], so it is not wrapped twice. The Length
                // > 1 test stops a lone "[" from being treated as bracketed.
                if (sPart.Length > 1 && sPart.StartsWith("[") && sPart.EndsWith("]"))
                {
                    sPart = sPart.Substring(1, sPart.Length - 2).Replace("]]", "]");
                }
                // Doubles any remaining ] and then wraps the part in brackets, so a ] inside the
                // name cannot end the identifier early. For example, a]b becomes [a]]b].
                sParts[i] = "[" + sPart.Replace("]", "]]") + "]";
            }
            string sOrder = Convert.ToString(pPage.sOrder).Trim();
            // Keeps only asc or desc, matched without regard to case. Anything else, including an
            // empty value, becomes an empty string, which leaves SQL Server's default ascending
            // order. A full result looks like "order by [d].[iValue]  desc".
            if (!sOrder.Equals("asc", StringComparison.OrdinalIgnoreCase) && !sOrder.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                sOrder = "";
            }
            return "order by " + string.Join(".", sParts) + "  " + sOrder;
        }

        #region 2018-09-27 10:53:42 分数查询分析详情

        /// <summary>
        /// 按部门汇总统计对应的该月评分
        /// 逻辑：查询该部门这个月的所有参与评价的人，求出他们的平均分，将其转换为分数
        /// </summary>
        public int GetList(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";
            // Before reading, sets each department row's iValue for the given month and sIsDel
            // value to the average iValue of the user rows with the same sDep and sDateID. If a
            // department has no such user rows, AVG over no rows gives NULL and iValue becomes
            // NULL. The SELECT below does not filter on sDateID, so rows of other months come back
            // with whatever iValue they already hold.
            sSQL = @"update d set d.iValue = (select avg(u.iValue) from TB_EvaluationValue_User u where u.sDep = d.sDepID and u.sDateID = d.sDateID) from TB_EvaluationValue_Dep d where d.sDateID = '" + SqlValue(objType.sDateID) + @"' and d.sIsDel = '" + SqlValue(objType.sIsDel) + "';";
            res.ExecuteSQL(sSQL);
            // The "where 1 = 1" lets every optional filter start with " and". The {0} slot is
            // filled once by string.Format with the whole of sSearch. The template contains no
            // other braces, so Format does not throw on it.
            sSQL = @"select d.*,dl1.sDLName as sDepName,de1.sInfo as sEInfoName from TB_EvaluationValue_Dep d left join TB_DepartList dl1 on dl1.sDLID = d.sDepID left join TB_Evaluation e1 on e1.iID = d.sEIID left join TB_DictionaryEach de1 on de1.sDEID = e1.sEInfo where 1 = 1 {0}";
                                            

            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += @" and d.sDepID = '" + SqlValue(objType.sDeptID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sEInfo))
            {
                sSearch += @" and e1.sEInfo = '" + SqlValue(objType.sEInfo) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sIsDel))
            {
                sSearch += @" and d.sIsDel = '" + SqlValue(objType.sIsDel) + "'";
            }
            
            // Always appended, so this list only returns rows with iType 1. The per-month detail
            // methods further down select iType 0 instead.
            sSearch += " and d.iType = 1";

            sSQL = string.Format(sSQL, sSearch);
            // PaginationPage runs the text and fills pPage. UsRemove is then called with the same
            // result and page. GetListTime and the GetListByUser overloads skip that second call.
            iResult = res.PaginationPage(sSQL, ref pPage);
            UsRemove(iResult, ref pPage);
            return iResult;
        }

        /// <summary>
        /// The single-entity members of IService all throw NotSupportedException. Only the list
        /// queries in this class are implemented.
        /// </summary>
        public TB_EvaluationValue_Dep GetEntityByEntity(TB_EvaluationValue_Dep entity)
        {
            throw new NotSupportedException();
        }

        public TB_EvaluationValue_Dep GetEntityByEntitySQL(TB_EvaluationValue_Dep entity)
        {
            throw new NotSupportedException();
        }
       
        public int AddByEntity(TB_EvaluationValue_Dep entity)
        {
            throw new NotSupportedException();
        }

        public int UpdateByEntity(TB_EvaluationValue_Dep entity)
        {
            throw new NotSupportedException();
        }
        #endregion
        #region 2018-09-28 10:44:04 按个人汇总统计该月评分

        /// <summary>
        /// 按个人汇总统计该月评分
        /// </summary>
        public int GetList(TB_EvaluationValue_User objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";
            // Mirrors the department update: sets each user row's iValue for the month to the
            // average iValue of department rows with the same sUserID and sDateID. That source
            // column is the one GetList(TB_EvaluationValue_Dep) overwrites from user averages, so
            // the values read here depend on which overload ran last.
            sSQL = @"update u set u.iValue = (select avg(d.iValue) from TB_EvaluationValue_Dep d where d.sUserID=u.sUserID and d.sDateID = u.sDateID) from TB_EvaluationValue_User u where u.sDateID = '" + SqlValue(objType.sDateID) + @"' and u.sIsDel = '" + SqlValue(objType.sIsDel) + "';";
            res.ExecuteSQL(sSQL);
            // sEInfoName and sEClassifyName are both taken from de1.sInfo. The left join to
            // TB_EvaluationPackageToEvaluation returns one copy of a user row for each package
            // link of its evaluation.
            sSQL = @"select u.iValue,u.sUpdateTime,u.sUpdateBy,e1.sEInfo,e1.iID as sEIID,de1.sInfo as sEInfoName,ep1.sPackID,de1.sDECode as sDECode,de1.sInfo as sEClassifyName,p1.sPackName as sPackName from TB_EvaluationValue_User u left join TB_Evaluation e1 on e1.iID = u.sEIID left join TB_DictionaryEach de1 on de1.sDEID = e1.sEInfo left join TB_EvaluationPackageToEvaluation ep1 on ep1.sEID = e1.iID left join TB_Package p1 on p1.sPackID = ep1.sPackID where 1 = 1 {0}";


            if (!string.IsNullOrEmpty(objType.sEInfo))
            {
                sSearch += @" and e1.sEInfo = '" + SqlValue(objType.sEInfo) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch += " and u.sUserID = '" + SqlValue(objType.sUserID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sUpdateBy))
            {
                sSearch += @" and u.sUpdateBy = '" + SqlValue(objType.sUpdateBy) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sIsDel))
            {
                sSearch += " and u.sIsDel = '" + SqlValue(objType.sIsDel) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sPostID))
            {
                sSearch += " and u.sPostID = '" + SqlValue(objType.sPostID) + "'";
            }

            // As in the department list, only iType 1 rows are returned.
            sSearch += " and u.iType = 1 ";

            sSQL = string.Format(sSQL, sSearch);
            iResult = res.PaginationPage(sSQL, ref pPage);
            UsRemove(iResult, ref pPage);
            return iResult;
        }
        #endregion

        #region 2018-09-28 17:32:31 简介月份时间
        /// <summary>
        /// 简介月份时间
        /// </summary>
        public int GetListTime(TB_EvaluationValue_User objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";
            // Returns the month id, the approval flag from TB_Approval and sIsDel for each user
            // score row. The approval join is on sDateID alone, so a month with several approval
            // rows repeats each user row once per approval row.
            sSQL = @"select u.sDateID,a.iIsApprove,u.sIsDel from TB_EvaluationValue_User u left join TB_Approval a on a.sDateID = u.sDateID where 1 = 1 {0}";

            if (!string.IsNullOrEmpty(objType.sEInfo))
            {
                sSearch += @" and e1.sEInfo = '" + SqlValue(objType.sEInfo) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch += " and u.sUserID = '" + SqlValue(objType.sUserID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sUpdateBy))
            {
                sSearch += @" and u.sUpdateBy = '" + SqlValue(objType.sUpdateBy) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sPostID))
            {
                sSearch += @" and u.sPostID = '" + SqlValue(objType.sPostID) + "'";
            }
            sSQL = sSQL.Replace("group by u.sDateID,a.iIsApprove,u.sIsDel having u.sIsDel = '{0}'", SqlValue(objType.sDateID));

            sSearch += " and u.iType = 1 ";

            sSQL = string.Format(sSQL, sSearch);
            // The finished statement is stored on the page object before paging, as the two task
            // queries also do.
            pPage.sSQL = sSQL;
            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        #endregion

        #region 2018/8/10 11:56:31

        /// <summary>
        /// 按个人汇总统计该月评分共用查询
        /// </summary>
        public int GetListByUser(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";
            
          

            // Lists department score rows with their department name. Unlike the GetList
            // overloads, no update runs first and no iType filter is added.
            sSQL = "select ev." + "*" + ",d1.sDLName from TB_EvaluationValue_Dep ev left join TB_DepartList d1 on ev.sDepID = d1.sDLID  where 1 = 1 {0}";

            if (!string.IsNullOrEmpty(objType.sDateID))
            {
                sSearch += @" and ev.sDateID = '" + SqlValue(objType.sDateID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += @" and ev.sDepID = '" + SqlValue(objType.sDeptID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sPackID))
            {
                sSearch += @" and ev.sPackID = '" + SqlValue(objType.sPackID) + "'";
            }
            // The sEUserID field filters on the row's sUpdateBy column, not on a user id column.
            if (!string.IsNullOrEmpty(objType.sEUserID))
            {
                sSearch += @" and ev.sUpdateBy = '" + SqlValue(objType.sEUserID) + "'";
            }
            // Both date fields bound ev.dCreateDate. dCreateDate is passed as the lower bound with
            // ">=", and dUpdateDate is passed as the other bound. Both clauses are built by
            // res.DBCreateSQLDatePara.
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                sSearch += res.DBCreateSQLDatePara("and ev.dCreateDate", objType.dCreateDate, ">=");
            }
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara("and ev.dCreateDate", objType.dUpdateDate, "<+");
            }

            // SkySortInit prepares pPage before SqlOrderBy reads its sKeyID and sOrder. The order
            // clause must be the last thing added to sSearch, because any filter appended after it
            // would follow the ORDER BY.
            SkySortInit(ref pPage);
            sSearch += SqlOrderBy(pPage);

            sSQL = string.Format(sSQL, sSearch);

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }

        /// <summary>
        /// 按个人汇总统计该月评分共用查询
        /// </summary>
        public int GetListByUser(TB_EvaluationValue_User objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";



            // User variant of the shared list. It joins the evaluation, its package and the
            // dictionary entry matched on the nature code.
            sSQL = "select ev." + "*" + ",e1.sNatureCode,de1.sInfo,e1.sEPID,ep1.sPCID from TB_EvaluationValue_User ev left join TB_Evaluation e1 on e1.iID = ev.sEIID left join TB_EvaluationPackage ep1 on e1.sEPID = ep1.iID left join TB_DictionaryEach de1 on de1.sDECode = e1.sNatureCode  where 1 = 1 {0}";

            if (!string.IsNullOrEmpty(objType.sDateID))
            {
                sSearch += @" and ev.sDateID = '" + SqlValue(objType.sDateID) + "'";
            }
            // The user and package filters test columns of the joined evaluation e1, not the score
            // row ev. A score row whose evaluation has no match is therefore dropped once either
            // filter is set.
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch += @" and e1.sUserID = '" + SqlValue(objType.sUserID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += @" and ev.sDeptID = '" + SqlValue(objType.sDeptID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sPackID))
            {
                sSearch += @" and e1.sPackID = '" + SqlValue(objType.sPackID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sEUserID))
            {
                sSearch += @" and ev.sUpdateBy = '" + SqlValue(objType.sEUserID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sPostID))
            {
                sSearch += @" and ev.sPostID = '" + SqlValue(objType.sPostID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sCreateBy))
            {
                sSearch += @" and ev.sCreateBy = '" + SqlValue(objType.sCreateBy) + "'";
            }
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                sSearch += res.DBCreateSQLDatePara("and ev.dCreateDate", objType.dCreateDate, ">=");
            }
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara("and ev.dCreateDate", objType.dUpdateDate, "<+");
            }

            // Same sort handling as the department overload: the order clause goes last into
            // sSearch, which then fills {0}.
            SkySortInit(ref pPage);
            sSearch += SqlOrderBy(pPage);

             
            sSQL = string.Format(sSQL, sSearch);

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        #endregion

        #region 2018-11-12 14:12:22 按部门-月份-评分包选择得到

        /// <summary>
        /// Reads sDateCNName from TB_DictionaryEach, using the month id as sDEType and the
        /// department id as sDEID. oName starts as an empty string and is filled by reference.
        /// </summary>
        public string GetDepartDateNameForShow(string sDeptID, string sDateID)
        {
            object oName = "";
            sSQL = @"select sDateCNName from TB_DictionaryEach where sDEType = '" + SqlValue(sDateID) + @"' and sDEID = '" + SqlValue(sDeptID) + @"'";
            res.ExecuteSQL(sSQL, ref oName);

            // No matching row gives null, which is returned as an empty string.
            return Convert.ToString(oName);
        }

        #region 大部门

        /// <summary>
        /// 大级-对于所有客户
        /// </summary>
        public int GetDepartList_Big(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";

            // The placeholders are filled with String.Replace rather than string.Format, and each
            // value is quoted with SqlValue. The fixed conditions limit rows to sIsDel 0, one
            // month and one department.
            sSQL = @"select ev.iID,ev.sDepID,ev.sDepName,ev.sPackID,ev.sPackName,ev.iValue as sValue,u1.sRealName,ev.dUpdateDate,ev.sUpdateBy  from TB_EvaluationValue_Dep ev left join TB_User u1 on u1.sUserID = ev.sUpdateBy where 1=1 and ev.sIsDel = 0 and ev.sDateID = '{0}' and ev.sDepID = '{1}'";
            sSQL = sSQL.Replace("{0}", SqlValue(objType.sDateID)).Replace("{1}", SqlValue(objType.sDeptID));

            // iType 0 is appended after the fixed WHERE clause. sSearch is concatenated directly,
            // with no {0} slot left to format.
            sSearch += " and ev.iType = 0 ";

            sSQL += sSearch;

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }

        /// <summary>
        /// 大级-对于非客户
        /// </summary>
        public int GetDepartList_Big_fj(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";

            // The non-customer variant also fixes ev.iID to objType.iID. Its iValue column is
            // u2.dUpdateDate from TB_UserPacks, whose sUserID is matched against ev.iID. That same
            // package chain is used by the small and detail department methods.
            sSQL = @"select ev.iID,ev.sDepID,ev.sDepName,ev.sPackID,ev.sPackName,u2.dUpdateDate as iValue,u1.sRealName,ev.dUpdateDate,ev.sUpdateBy,e1.sEName from TB_EvaluationValue_Dep ev left join TB_UserPacks u2 on u2.sUserID = ev.iID left join TB_PackageUpdate p2 on p2.sPtID = ev.sPackID and p2.sPackID = u2.sPackID left join TB_Evaluation e1 on e1.iID = p2.sEID left join TB_User u1 on u1.sUserID = ev.sUpdateBy where 1=1 and ev.sIsDel = 0 and ev.sDateID = '{0}' and ev.sDepID = '{1}' and ev.iID = '{2}'";
            sSQL = sSQL.Replace("{0}", SqlValue(objType.sDateID)).Replace("{1}", SqlValue(objType.sDeptID)).Replace("{2}", SqlValue(objType.iID));

            sSearch += " and ev.iType = 0 ";

            sSQL += sSearch;

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        #endregion

        #region 小部门

        /// <summary>
        /// 小级-对于所有客户
        /// </summary>
        public int GetDepartList_Small(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";

            // Same filters as the large list, plus u1.sJobNumber. u2, p2 and e1 are joined but
            // none of their columns is selected, yet each match still produces another copy of the
            // ev row.
            sSQL = @"select ev.iID,ev.sDepID,ev.sDepName,ev.sPackID,ev.sPackName,ev.iValue as sValue,u1.sRealName,u1.sJobNumber,ev.dUpdateDate,ev.sUpdateBy from TB_EvaluationValue_Dep ev  left join TB_UserPacks u2 on u2.sUserID = ev.iID left join TB_PackageUpdate p2 on p2.sPtID = ev.sPackID and p2.sPackID = u2.sPackID left join TB_Evaluation e1 on e1.iID = p2.sEID left join TB_User u1 on u1.sUserID = ev.sUpdateBy where 1=1 and ev.sIsDel = 0 and ev.sDateID = '{0}' and ev.sDepID = '{1}'";
            sSQL = sSQL.Replace("{0}", SqlValue(objType.sDateID)).Replace("{1}", SqlValue(objType.sDeptID));

            sSearch += " and ev.iType = 0 ";

            sSQL += sSearch;

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }

        /// <summary>
        /// 小级-对于非客户
        /// </summary>
        public int GetDepartList_Small_fj(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";

            // Differs from the large non-customer list only in its column list. The row is still
            // fixed to objType.iID, and iValue again comes from u2.dUpdateDate.
            sSQL = @"select ev.iID,ev.sDepID,ev.sDepName,ev.sPackID,ev.sPackName,u2.dUpdateDate as iValue,u1.sRealName,e1.sEName,ev.dUpdateDate,ev.sUpdateBy from TB_EvaluationValue_Dep ev left join TB_UserPacks u2 on u2.sUserID = ev.iID left join TB_PackageUpdate p2 on p2.sPtID = ev.sPackID and p2.sPackID = u2.sPackID left join TB_Evaluation e1 on e1.iID = p2.sEID left join TB_User u1 on u1.sUserID = ev.sUpdateBy where 1=1 and ev.sIsDel = 0 and ev.sDateID = '{0}' and ev.sDepID = '{1}' and ev.iID = '{2}'";
            sSQL = sSQL.Replace("{0}", SqlValue(objType.sDateID)).Replace("{1}", SqlValue(objType.sDeptID)).Replace("{2}", SqlValue(objType.iID));

            sSearch += " and ev.iType = 0 ";

            sSQL += sSearch;

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        #endregion

        #region 对员工
        /// <summary>
        /// 对员工-对于所有客户
        /// </summary>
        public int GetDepartList_Detail(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";

            // Like the small list but also returns e1.sEName, the evaluation name reached through
            // the package chain. There is one output row per matching evaluation.
            sSQL = @"select ev.iID,ev.sDepID,ev.sDepName,ev.sPackID,ev.sPackName,ev.iValue as sValue,u1.sRealName,u1.sJobNumber,ev.dUpdateDate,ev.sUpdateBy,e1.sEName from TB_EvaluationValue_Dep ev  left join TB_UserPacks u2 on u2.sUserID = ev.iID left join TB_PackageUpdate p2 on p2.sPtID = ev.sPackID and p2.sPackID = u2.sPackID left join TB_Evaluation e1 on e1.iID = p2.sEID left join TB_User u1 on u1.sUserID = ev.sUpdateBy where 1=1 and ev.sIsDel = 0 and ev.sDateID = '{0}' and ev.sDepID = '{1}'";
            sSQL = sSQL.Replace("{0}", SqlValue(objType.sDateID)).Replace("{1}", SqlValue(objType.sDeptID));

            sSearch += " and ev.iType = 0 ";

            sSQL += sSearch;

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }

        /// <summary>
        /// 对员工-对于非客户
        /// </summary>
        public int GetDepartList_Detail_fj(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";

            // Returns u1.sPostName in place of the job number. Otherwise it matches the other
            // non-customer department variants.
            sSQL = @"select ev.iID,ev.sDepID,ev.sDepName,ev.sPackID,ev.sPackName,u2.dUpdateDate as iValue,u1.sRealName,u1.sPostName,ev.dUpdateDate,ev.sUpdateBy,e1.sEName from TB_EvaluationValue_Dep ev left join TB_UserPacks u2 on u2.sUserID = ev.iID left join TB_PackageUpdate p2 on p2.sPtID = ev.sPackID and p2.sPackID = u2.sPackID left join TB_Evaluation e1 on e1.iID = p2.sEID left join TB_User u1 on u1.sUserID = ev.sUpdateBy where 1=1 and ev.sIsDel = 0 and ev.sDateID = '{0}' and ev.sDepID = '{1}' and ev.iID = '{2}'";
            sSQL = sSQL.Replace("{0}", SqlValue(objType.sDateID)).Replace("{1}", SqlValue(objType.sDeptID)).Replace("{2}", SqlValue(objType.iID));

            sSearch += " and ev.iType = 0 ";

            sSQL += sSearch;

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        #endregion
        #endregion

        #region 2018-11-12 15:10:46 按人员-月份-评分包选择得到


        /// <summary>
        /// Looks up the user's sPostID and uses it as sDEID. If the user does not exist, the
        /// subquery yields NULL, no row matches, and the empty string is returned.
        /// </summary>
        public string GetUserDateNameForShow(string sUserID, string sDateID)
        {
            object oName = "";
            sSQL = @"select sDateCNName from TB_DictionaryEach where sDEType = '" + SqlValue(sDateID) + @"' and sDEID = (select sPostID from TB_User where sUserID = '" + SqlValue(sUserID) + @"')";
            res.ExecuteSQL(sSQL, ref oName);

            return Convert.ToString(oName);
        }

        #region 大级
        /// <summary>
        /// 大级-对于客户
        /// </summary>
        public int GetUserList_Big(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";

            // Although the parameter is a department entity, this reads TB_EvaluationValue_User
            // using objType.sUserID. sPostName is aliased to sDepName, the same column name the
            // department lists return.
            sSQL = @"select ev.iID,ev.sPostID,ev.sPostName as sDepName,ev.sPackID,ev.sPackName,ev.iValue as sValue,u1.sRealName,ev.dUpdateDate,ev.sUpdateBy  from TB_EvaluationValue_User ev left join TB_User u1 on u1.sUserID = ev.sUpdateBy where 1=1 and ev.sIsDel = 0 and ev.sDateID = '{0}' and ev.sUserID = '{1}'";
            sSQL = sSQL.Replace("{0}", SqlValue(objType.sDateID)).Replace("{1}", SqlValue(objType.sUserID));

            sSearch += " and ev.iType = 0 ";

            sSQL += sSearch;

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }

        /// <summary>
        /// 大级-对于非客户
        /// </summary>
        public int GetUserList_Big_fj(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";

            // The sIsDel and sPtID conditions sit inside the derived table of the left join. An ev
            // row with no matching package update is therefore kept, with a NULL iValue, instead
            // of being filtered out. Here objType.iID fills {2} as sPtID, not as a filter on
            // ev.iID.
            sSQL = @"select ev.iID,ev.sPostID,ev.sPostName as sDepName,ev.sPackID,ev.sPackName,p2.sPackValue as iValue,u1.sRealName,ev.dUpdateDate,ev.sUpdateBy,e1.sEName from TB_EvaluationValue_User ev left join (select * from TB_PackageUpdate where sIsDel = 0 and sPtID = '{2}' )  p2 on p2.sPackID = ev.iID left join TB_Evaluation e1 on e1.iID = p2.sEID left join TB_User u1 on u1.sUserID = ev.sUpdateBy where 1=1 and ev.sIsDel = 0 and ev.sDateID = '{0}' and ev.sUserID = '{1}'";
            sSQL = sSQL.Replace("{0}", SqlValue(objType.sDateID)).Replace("{1}", SqlValue(objType.sUserID)).Replace("{2}", SqlValue(objType.iID));

            sSearch += " and ev.iType = 0 ";

            sSQL += sSearch;

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        #endregion

        #region 小级
        /// <summary>
        /// 小级-对于所有客户
        /// </summary>
        public int GetUserList_Small(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";

            // Returns ev.dCreateDate where most other detail lists return ev.dUpdateDate.
            sSQL = @"select ev.iID,ev.sPostID,ev.sPostName as sDepName,ev.sPackID,ev.sPackName,ev.iValue as sValue,u1.sRealName,ev.dCreateDate,ev.sUpdateBy from TB_EvaluationValue_User ev  left join TB_User u1 on u1.sUserID = ev.sUpdateBy where 1=1 and ev.sIsDel = 0 and ev.sDateID = '{0}' and ev.sUserID = '{1}'";
            sSQL = sSQL.Replace("{0}", SqlValue(objType.sDateID)).Replace("{1}", SqlValue(objType.sUserID));

            sSearch += " and ev.iType = 0 ";

            sSQL += sSearch;

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }

        /// <summary>
        /// 小级-对于非客户
        /// </summary>
        public int GetUserList_Small_fj(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";

            // Joins TB_PackageUpdate on sPackID = ev.iID with no sIsDel or sPtID condition, and
            // fixes ev.iID to objType.iID.
            sSQL = @"select ev.iID,ev.sPostID,ev.sPostName as sDepName,ev.sPackID,ev.sPackName,p1.sPackValue as iValue,u1.sRealName,ev.dCreateDate,ev.sUpdateBy,e1.sEName from TB_EvaluationValue_User ev left join TB_PackageUpdate p1 on p1.sPackID = ev.iID left join TB_Evaluation e1 on e1.iID = p1.sEID  left join TB_User u1 on u1.sUserID = ev.sUpdateBy  where 1=1 and ev.sIsDel = 0 and ev.sDateID = '{0}' and ev.sUserID = '{1}' and ev.iID = '{2}'";
            sSQL = sSQL.Replace("{0}", SqlValue(objType.sDateID)).Replace("{1}", SqlValue(objType.sUserID)).Replace("{2}", SqlValue(objType.iID));

            // Accepts both iType 0 and 1, unlike the other detail lists. The GROUP BY lists every
            // selected column, so it only removes exact duplicate rows produced by the joins.
            sSearch += " and (ev.iType = 0 or ev.iType = 1) group by ev.iID,ev.sPostID,ev.sPostName,ev.sPackID,ev.sPackName,p1.sPackValue,u1.sRealName,ev.dCreateDate,ev.sUpdateBy,e1.sEName";

            sSQL += sSearch;

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        #endregion

        #region 详细
        /// <summary>
        /// 对员工-对于所有客户
        /// </summary>
        public int GetUserList_Detail(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";

            // The dictionary join with sDEType 'N3' turns ev.sPostID into a display name, which is
            // returned as sDepName.
            sSQL = @"select de1.sInfo as sDepName,ev.iID,ev.sPostID,ev.sPackID,ev.sPackName,ev.iValue as sValue,u1.sRealName,u1.sJobNumber,ev.dUpdateDate,ev.sUpdateBy,e1.sEName from TB_EvaluationValue_User ev  left join TB_DictionaryEach de1 on de1.sDEID = ev.sPostID and de1.sDEType = 'N3' left join TB_UserPacks u2 on u2.sUserID = ev.iID left join TB_PackageUpdate p2 on p2.sPtID = ev.sPackID and p2.sPackID = u2.sPackID left join TB_Evaluation e1 on e1.iID = p2.sEID left join TB_User u1 on u1.sUserID = ev.sUpdateBy where 1=1 and ev.sIsDel = 0 and ev.sDateID = '{0}' and ev.sUserID = '{1}'";
            sSQL = sSQL.Replace("{0}", SqlValue(objType.sDateID)).Replace("{1}", SqlValue(objType.sUserID));

            // Groups by every selected column to collapse duplicates from the package chain. No
            // iType filter is added here.
            sSearch += " group by ev.iID,ev.sPostID,ev.sPackID,ev.sPackName,ev.iValue,u1.sRealName,u1.sJobNumber,ev.dUpdateDate,ev.sUpdateBy,e1.sEName,de1.sInfo";

            sSQL += sSearch;

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }

        /// <summary>
        /// 对员工-对于非客户
        /// </summary>
        public int GetUserList_Detail_fj(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";

            // Same derived-table filtering as GetUserList_Big_fj: package updates are limited to
            // sIsDel 0 and sPtID equal to objType.iID, without dropping unmatched score rows.
            sSQL = @"  select de1.sInfo as sDepName,ev.iID,ev.sPostID,ev.sPackID,ev.sPackName,p2.sPackValue as iValue,u1.sRealName,u1.sJobNumber,ev.dUpdateDate,ev.sUpdateBy,e1.sEName from TB_EvaluationValue_User ev left join TB_DictionaryEach de1 on de1.sDEID = ev.sPostID and de1.sDEType = 'N3' left join (select * from TB_PackageUpdate where sIsDel = 0 and sPtID = '{2}')  p2 on p2.sPackID = ev.iID left join TB_Evaluation e1 on e1.iID = p2.sEID left join TB_User u1 on u1.sUserID = ev.sUpdateBy where 1=1 and ev.sIsDel = 0 and ev.sDateID = '{0}' and ev.sUserID = '{1}'";
            sSQL = sSQL.Replace("{0}", SqlValue(objType.sDateID)).Replace("{1}", SqlValue(objType.sUserID)).Replace("{2}", SqlValue(objType.iID));

            // Groups on p2.sPackValue rather than ev.iValue, because p2.sPackValue is the selected
            // value column in this variant.
            sSearch += " group by ev.iID,ev.sPostID,ev.sPackID,ev.sPackName,p2.sPackValue,u1.sRealName,u1.sJobNumber,ev.dUpdateDate,ev.sUpdateBy,e1.sEName,de1.sInfo";

            sSQL += sSearch;

            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }

        #endregion
        #endregion

        #region 2018-09-25 10:34:55 任务评分
        /// <summary>
        /// 获取个人评分记录
        /// </summary>
        public int GetListTaskByUser(TB_Task objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";
            // The inner query L has one row per task evaluation. It joins TB_TaskConfig on the
            // text before the first ';' of sTETitle, so a title such as "12;x" matches iID 12. The
            // outer score is SUM(SingleDictionary) / SUM(SingleNum) * TSingleScore plus
            // SUM(DesignDictionary) / count(1). DesignDictionary is the constant 1, so that second
            // term is 1 for every group. For example, sSingleName values 6 and 4, iScore values 5
            // and 5, and TSingleScore 10 give 10/10*10 + 1 = 11.
            sSQL = @"select L.sUserID,L.sRealName,L.TSingleScore,L.dUpdateDate,L.sUpdateBy,L.TID,L.TTitle,L.TStateCode,L.dCreateDate,L.sCreateBy,L.sDeptID,L.sDLName,    (SUM(SingleDictionary) / SUM(SingleNum) * TSingleScore + (CAST(SUM(DesignDictionary) AS DECIMAL) /count(1))) AS score from  (select u.sUserID,u.sRealName,ts.sSingleName AS SingleDictionary,ae.iScore as SingleNum,1 AS DesignDictionary,ts.iScore AS TSingleScore,a.dUpdateDate,a.sUpdateBy,t.TID,t.TTitle,t.TStateCode,t.dCreateDate,t.sCreateBy,d.sDLName,d.sDLID as sDeptID from TB_Task t LEFT join TB_Approval a on t.TID = a.sDateID and a.sEPID = -4 LEFT join TB_TaskEvaluation te on t.TID = te.sTaskID and te.sEPID = -4   left join TB_AlertEcode ae on ae.iID = te.sEIID left join TB_TaskConfig ts ON ts.iID = SUBSTRING(te.sTETitle, 1, CHARINDEX(';', te.sTETitle)-1) LEFT JOIN TB_User u on t.TUserID=u.sUserID LEFT JOIN TB_DepartList d ON u.sDLID=d.sDLID where 1 = 1 {0}";

            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += " and d.sDLID = '" + SqlValue(objType.sDeptID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch += " and u.sUserID = '" + SqlValue(objType.sUserID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sUpdateBy))
            {
                sSearch += " and a.sUpdateBy = '" + SqlValue(objType.sUpdateBy) + "'";
            }
            // Closes the inner query with its own GROUP BY and the alias L, then groups L by every
            // column the outer SELECT lists apart from score. It is kept apart from sSearch so the
            // filters can be placed before it.
            string strSQL = " group by u.sUserID,u.sRealName,ts.iScore,ae.iScore,a.dUpdateDate,a.sUpdateBy,t.TID,t.TTitle,t.TStateCode,t.dCreateDate,t.sCreateBy,d.sDLName,d.sDLID,ts.sSingleName) L group by   L.sUserID,L.sRealName,L.TSingleScore,L.dUpdateDate,L.sUpdateBy,L.TID,L.TTitle,L.TStateCode,L.dCreateDate,L.sCreateBy,L.sDeptID,L.sDLName";
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                // The lower bound is inclusive and the upper bound is exclusive, so two ranges
                // that meet at the same value do not both count a task created at that value.
                sSearch += " and t.dCreateDate >= '" + SqlValue(objType.dCreateDate) + "'";
            }
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += " and t.dCreateDate < '" + SqlValue(objType.dUpdateDate) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sTParentID))
            {
                // A value of exactly "0" selects top-level tasks with TParentID = 0. Any other
                // non-empty value is used only as a switch for TParentID <> 0, and the value
                // itself never reaches the SQL.
                if (objType.sTParentID == "0")
                {
                    sSearch += @" and TParentID=" + objType.sTParentID + "";
                }
                else
                {
                    sSearch += @" and TParentID<>0 ";
                }
                
            }


            SkySortInit(ref pPage);
            // The order clause follows the outer GROUP BY inside strSQL, so it sorts the grouped
            // rows of L.
            strSQL += " " + SqlOrderBy(pPage);

            // {0} in sSQL receives the filters of the inner query, then strSQL, which closes the
            // inner query L and adds the outer grouping and the order.
            sSQL = string.Format(sSQL, sSearch + strSQL);
            pPage.sSQL = sSQL;
            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }

        /// <summary>
        /// 获取部门评分记录
        /// </summary>
        public int GetListTaskByDeptment(TB_Task objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSearch = "";
            // The middle query turns NULL sums into -1 for SingleDictionary and 0 for SingleNum.
            // In this inner query both of those columns come from ae.iScore.
            sSQL = @"select score,L.sUserID,L.sRealName,L.TSingleScore,L.dUpdateDate,L.sUpdateBy,L.TID,L.TTitle,L.TStateCode,L.dCreateDate,L.sCreateBy,L.sDeptID,L.sDLName from    (select sum(DesignDictionary) as score,case when SUM(SingleDictionary) is null then -1 ELSE SUM(SingleDictionary) end  SingleDictionary,case when SUM(SingleNum) is null then 0 ELSE SUM(SingleNum) end  SingleNum from  (select u.sUserID,u.sRealName,ae.iScore as SingleDictionary,ae.iScore as SingleNum,1 AS DesignDictionary,ts.iScore AS TSingleScore,a.dUpdateDate,a.sUpdateBy,t.TID,t.TTitle,t.TStateCode,t.dCreateDate,t.sCreateBy,d.sDLName,d.sDLID as sDeptID from TB_Task t LEFT join TB_Approval a on t.TID = a.sDateID and a.sEPID = -4 LEFT join TB_TaskEvaluation te on t.TID = te.sTaskID and te.sEPID = -4  left join TB_AlertEcode ae on ae.iID = te.sEIID LEFT join TB_TaskConfig ts ON ts.iID = SUBSTRING(te.sTETitle, 1, CHARINDEX(';', te.sTETitle)-1) LEFT JOIN TB_User u on t.TUserID=u.sUserID LEFT JOIN TB_DepartList d ON u.sDLID=d.sDLID where 1 = 1 {0}";

            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += " and d.sDLID = '" + SqlValue(objType.sDeptID) + "'";
            }
            // strSQL here is filled into {0} at the end, while sSearch holds the department filter
            // and the order clause and is appended after the template.
            string strSQL = " group by u.sUserID,u.sRealName,ts.iScore,ae.iScore,a.dUpdateDate,a.sUpdateBy,t.TID,t.TTitle,t.TStateCode,t.dCreateDate,t.sCreateBy,d.sDLName,d.sDLID,ts.sSingleName) L group by   L.sUserID,L.sRealName,L.TSingleScore,L.dUpdateDate,L.sUpdateBy,L.TID,L.TTitle,L.TStateCode,L.dCreateDate,L.sCreateBy,L.sDeptID,L.sDLName";
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                strSQL += " where t.dCreateDate >= '" + SqlValue(objType.dCreateDate) + "'";
            }
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                strSQL += " where t.dCreateDate < '" + SqlValue(objType.dUpdateDate) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sTParentID))
            {
                if (objType.sTParentID == "0")
                {
                    strSQL += @" where TParentID=" + objType.sTParentID + "";
                }
                else
                {
                    strSQL += @" where TParentID<>0 ";
                }

            }


            // Same sort steps as the user task query, but the order clause goes into sSearch
            // instead of strSQL.
            SkySortInit(ref pPage);
            sSearch += SqlOrderBy(pPage);

            sSQL += sSearch;
            sSQL = string.Format(sSQL, strSQL);
            pPage.sSQL = sSQL;
            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        #endregion


    }
}
