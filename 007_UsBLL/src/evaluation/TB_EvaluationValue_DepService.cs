/*
 * Builds SQL text for paged queries over department evaluation values (TB_EvaluationValue_Dep) and
 * process template rows (TB_ProcessTemplet), and for single-value lookups on TB_User, then hands
 * that text to the DbTools instance in res for paging or scalar execution. Filter values are
 * escaped with SqlSafe before being concatenated into the text. Each query method overwrites the
 * shared sSQL field, and most first clear the shared sSearch field, so these fields describe only
 * the latest call. The entity methods pass straight through to res without building any SQL.
 */
using System;
using System.Linq;
using Us.Entity;
using Us.FrameWork;
using System.Data;

namespace Us.BLL.evaluation
{
    /// <summary>
    /// 部门测评值的服务类
    /// </summary>
    public class TB_EvaluationValue_DepService : BaseService, IService<TB_EvaluationValue_Dep>
    {

        /// <summary>
        /// Shared database helper used by every query and entity method on this instance.
        /// </summary>
        public DbTools res = new DbTools();
        /// <summary>
        /// Holds the statement built by the latest query method; some callers also copy it into
        /// pPage.sSQL.
        /// </summary>
        public string sSQL = "";
        public string sSearch = "";

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string sValue)
        {
            // Doubles each single quote so a value stays inside its quoted SQL literal; for
            // example O'Brien becomes O''Brien. A null input returns null.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public Int32 GetList(TB_EvaluationValue_Dep objType, ref PaginationPage pPage)
        {
            Int32 iRet = 0;
            sSearch = "";
            sSQL = "SELECT A.*";

            sSQL += " FROM TB_EvaluationValue_Dep A";
            // The always-true condition lets every optional filter start with " and" whether or
            // not any filter came before it.
            sSQL += " WHERE 1=1";

            if (!string.IsNullOrEmpty(objType.sDateID)) {
                sSearch += " and A.sDateID='" + SqlSafe(objType.sDateID) + "'";
            }

            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += " and A.sDeptID='" + SqlSafe(objType.sDeptID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sPackID)) {
                sSearch += " and A.sPackID='" + SqlSafe(objType.sPackID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sEUserID))
            {
                // Matches rows whose evaluator is this user, and also rows whose iID appears as
                // sDEvalID in TB_BigReviewIndex rows created by the same user.
                sSearch += " and (A.sEUserID='" + SqlSafe(objType.sEUserID) + "' or A.iID in (select sDEvalID From TB_BigReviewIndex where sCreateBy='" + SqlSafe(objType.sEUserID) + "'))";
            }
            if (!string.IsNullOrEmpty(objType.sCreateBy))
            {
                sSearch += " and A.sCreateBy='" + SqlSafe(objType.sCreateBy) + "'";
            }
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                // dCreateDate is passed with a ">=" prefix and dUpdateDate with a "<=" prefix, so
                // the two act as a lower and an upper date bound.
                sSearch += res.DBCreateSQLDatePara("", objType.dCreateDate, " >= cast(");
            }

            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara("", objType.dUpdateDate, " <= cast( ");
            }

            // SkySortInit is called on pPage before its sKeyID and sOrder are read into the ORDER
            // BY clause.
            SkySortInit(ref pPage);
            sSearch += " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;
            // Copies the finished statement onto the page object so the caller can read the SQL
            // that was run.
            pPage.sSQL = sSQL;
            iRet = res.PaginationPage(sSQL, ref pPage);


            return iRet;

        }


        /// <summary>
        /// 根据实体获取单个实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>实体</returns>
        public TB_EvaluationValue_Dep GetEntityByEntity(TB_EvaluationValue_Dep entity)
        {
            // GetEntityByEntitySQL below makes the same res.GetEntityByEntity call, so both return
            // the same result for the same entity.
            return (TB_EvaluationValue_Dep)res.GetEntityByEntity(entity);
        }
        public TB_EvaluationValue_Dep GetEntityByEntitySQL(TB_EvaluationValue_Dep entity)
        {
            return (TB_EvaluationValue_Dep)res.GetEntityByEntity(entity);
        }
     

        public Int32 AddByEntity(TB_EvaluationValue_Dep entity)
        {
            // Both AddByEntity and UpdateByEntity return the Int32 result from the matching
            // DbTools call unchanged.
            return res.AddByEntity(entity);
        }

        public Int32 UpdateByEntity(TB_EvaluationValue_Dep entity)
        {
            return res.UpdateByEntity(entity);
        }


        /// <summary>
        /// 获取列表
        /// </summary>
        public Int32 GetList(TB_EvaluationDetail objType, ref PaginationPage pPage)
        {
            Int32 iRet = 0;
            sSearch = "";
            sSQL = "SELECT A.*";

            sSQL += " FROM TB_ProcessTemplet A";

            sSQL += " WHERE A.sState =1";

            if (!string.IsNullOrEmpty(objType.sEvalID)) {
                sSearch += " and A.sEvalID='" + SqlSafe(objType.sEvalID) + "'";
            }

            if (!string.IsNullOrEmpty(objType.sEvalName))
            {
                sSearch += " and A.sEvalName='" + SqlSafe(objType.sEvalName) + "'";
            }

            if (!string.IsNullOrEmpty(objType.sBigID))
            {
                sSearch += " and A.sBigID='" + SqlSafe(objType.sBigID) + "'";
            }

            if (!string.IsNullOrEmpty(objType.sSmallID))
            {
                sSearch += " and A.sSmallID='" + SqlSafe(objType.sSmallID) + "'";
            }


            if (!string.IsNullOrEmpty(objType.sEState))
            {
                sSearch += " and A.sEState='" + SqlSafe(objType.sEState) + "'";
            }

            if (!string.IsNullOrEmpty(objType.iID))
            {
                // Turns a pipe-separated ID list into an SQL IN list: "a|b" becomes a','b, then
                // 'a','b' after wrapping, giving " and A.sBigID in ('a','b')". The rewritten value
                // is stored back into objType.iID.
                objType.iID = SqlSafe(objType.iID).Replace("|", "','");
                objType.iID = "'" + objType.iID + "'";
                sSearch += " and A.sBigID in (" + objType.iID + ")";
            }

            //dCreateDate
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                sSearch += res.DBCreateSQLDatePara("", objType.dCreateDate, " >= cast(");
            }

            //dUpdateDate
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara("", objType.dUpdateDate, " <= cast( ");
            }

            // When the IS_ADMIN setting is "1", rows are always ordered by A.iID and the sort
            // fields on pPage are ignored; otherwise pPage controls the sort.
            string sAll = Us.FrameWork.UsConfig.UsAppSettingsGet("IS_ADMIN");
            if (sAll == "1")
            {
                sSearch += " order by A.iID";
            }
            else
            {
                SkySortInit(ref pPage);
                sSearch += " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            }




            sSQL += sSearch;
            iRet = res.PaginationPage(sSQL, ref pPage);

            return iRet;

        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public Int32 GetListHistory(TB_EvaluationDetail objType, ref PaginationPage pPage)
        {
            Int32 iRet = 0;
            sSearch = "";
            // With TOP 1, paging in this method returns at most one template row.
            sSQL = "SELECT top 1 A.*";

            sSQL += " FROM TB_ProcessTemplet A";

            // sIsDel here is a placeholder that is replaced further down with the quoted
            // objType.sIsDel value.
            sSQL += " WHERE A.sState =sIsDel";

            if (!string.IsNullOrEmpty(objType.iID))
            {
                objType.iID = SqlSafe(objType.iID).Replace("|", "','");
                objType.iID = "'" + objType.iID + "'";
                sSearch += " and A.sBigID in (" + objType.iID + ")";
            }
            if (!string.IsNullOrEmpty(objType.sPostID))
            {
                // Limits rows to the department of the user whose iID equals sPostID, taking the
                // first match from TB_User.
                sSearch += " and A.sDeptID in (select TOP 1 sDeptID From TB_User where iID='" + SqlSafe(objType.sPostID) + "')";
            }

            // The replacement runs on sSQL before sSearch is appended, so only the base WHERE
            // clause is changed. For sIsDel "1" it yields A.sState ='1'; for a null sIsDel,
            // SqlSafe returns null and the condition becomes A.sState =''.
            sSQL = sSQL.Replace("sIsDel", "'" + SqlSafe(objType.sIsDel) + "'");

            string sAll = Us.FrameWork.UsConfig.UsAppSettingsGet("IS_ADMIN");
            if (sAll == "1")
            {
                sSearch += " order by A.iID";
            }
            else
            {
                SkySortInit(ref pPage);
                sSearch += " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            }



            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iRet = res.PaginationPage(sSQL, ref pPage);

            return iRet;

        }

        /// <summary>
        /// 获取ID列表
        /// </summary>
        public string GetUserTB_InnovatePackStr(string sPostID)
        {
            object objID = "";
           sSQL = "select sPackID from TB_User where iID='" + SqlSafe(sPostID) + "'";
           // objID starts as an empty string and is filled through ref by ExecuteSQL;
           // UsToolsIsDBNull then turns it into the returned string.
           res.ExecuteSQL(sSQL, ref objID);
            return res.UsToolsIsDBNull(objID);
        }


        public string GetUserTB_InnovatePackStrDepartID(string DeptID)
        {
            object objID = "";
            sSQL = "select sPackID from TB_User where sDeptID='" + SqlSafe(DeptID) + "'";
            res.ExecuteSQL(sSQL, ref objID);
            return res.UsToolsIsDBNull(objID);
        }

        public string GetUserTB_InnovatePack(string sPostID)
        {
            object objID = "";
            sSQL = "select sInnovatePackID from TB_User where iID='" + SqlSafe(sPostID) + "'";
            res.ExecuteSQL(sSQL, ref objID);
            return res.UsToolsIsDBNull(objID);
        }

        public string GetUserTB_InnovatePackByPackID(string sPackID)
        {
            object objID = "";
            // TOP 1 picks a single user iID even when several users share the pack.
            sSQL = "select Top 1 iID from TB_User where sPackID='" + SqlSafe(sPackID) + "'";
            res.ExecuteSQL(sSQL, ref objID);
            return res.UsToolsIsDBNull(objID);
        }
        
        public Int32 GetListHistorySmall(TB_EvaluationDetail objType, ref PaginationPage pPage)
        {
            Int32 iRet = 0;
            sSQL = "SELECT A.*";

            sSQL += " FROM TB_ProcessTemplet A";

            // These conditions are fixed, and the result does not depend on objType.
            sSQL += " WHERE A.sState <> 0 and A.sIsAdd = 1 and A.sEvalNo is not null";

            sSQL = sSQL.Replace("SelectBigID", SqlSafe(objType.iID));
            
            iRet = res.PaginationPage(sSQL, ref pPage);
            
            return iRet;

        }
        public Int32 GetListHistoryBig(TB_EvaluationDetail objType, ref PaginationPage pPage)
        {
            Int32 iRet = 0;
            sSQL = "SELECT A.*";

            sSQL += " FROM TB_ProcessTemplet A";

            sSQL += " WHERE A.sState <> 0 and A.sIsAdd = 1 and A.sEvalNo is not null";

            sSQL = sSQL.Replace("SelectBigID", SqlSafe(objType.iID));

            iRet = res.PaginationPage(sSQL, ref pPage);

            return iRet;

        }
        public Int32 GetListHistory2017(TB_EvaluationDetail objType, ref PaginationPage pPage)
        {
            Int32 iRet = 0;
            sSQL = "SELECT A.*";
            // iValueAll is the sum of sValueP over the department value rows whose sEvalID equals
            // this template's iID.
            sSQL += ",(SELECT sum(sValueP) FROM TB_EvaluationValue_Dep DP WHERE DP.sEvalID = A.iID) as iValueAll ";
            sSQL += " FROM TB_ProcessTemplet A";

            // For an Oracle database the whole statement is rebuilt to total sValueP from
            // TB_EvaluationValue_Dep2017 instead. This must run before the WHERE clause is
            // appended, or that filter would be lost.
            if (DbTools.DbType == "Oracle")
            {
                sSQL = "SELECT A.*,(SELECT sum(sValueP) FROM TB_EvaluationValue_Dep2017 DP WHERE DP.sEvalID = A.iID) as iValueAll  FROM TB_ProcessTemplet A";
            }

            // The optional filter is added here as the first WHERE clause, because the statement
            // has no WHERE of its own.
            if (!string.IsNullOrEmpty(objType.iShowID))
            {
                sSQL += " WHERE A.sBigID='" + SqlSafe(objType.iShowID) + "'";
            }

            string sAll = Us.FrameWork.UsConfig.UsAppSettingsGet("IS_ADMIN");
            if (sAll == "1")
            {
            sSQL += " order by A.sOrder";
            }
            else
            {
                 sSQL += " order by A.sOrder Desc";
            }
          
            // sSearch is not cleared in this method, so whatever an earlier call left in it is
            // appended after the ORDER BY.
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iRet = res.PaginationPage(sSQL, ref pPage);

            return iRet;

        }
    }
}
