/*
 * Builds SQL text for evaluation-score records and evaluator user lists, runs it through a DbTools
 * instance, and returns either paged results or single values. Each list method starts from a
 * fixed template in TB_EvaluationValue_UserSql and appends AND conditions for the filter fields
 * that are set, with most quoted values passed through SqlSafe. It then calls res.PaginationPage,
 * which fills the PaginationPage passed by ref. Several methods first fill named or numbered
 * placeholders in the template with String.Replace or string.Format. sSQL is rewritten by every
 * query method and sSQL and sSearch are shared instance fields, so after a call they hold the text
 * of the last query. Single-row reads, inserts and updates go straight to res.
 */
using System;
using System.Data;
using Us.FrameWork;
using Us.Entity;


namespace Us.BLL.evaluation
{
    /// <summary>
    /// 业务逻辑类 TB_EvaluationValue_UserService。
    /// </summary>
    public class TB_EvaluationValue_UserService : BaseService, IService<TB_EvaluationValue_User>
    {
        #region 扩展

        #region 成员变量
        /// <summary>
        /// Every database call in this class goes through this one instance, created in the
        /// constructor.
        /// </summary>
        public DbTools res; //连接数据库对象
        /// <summary>
        /// Each query-building method overwrites this before use, so text from an earlier call is
        /// not reused.
        /// </summary>
        public string sSQL; //存储要执行的SQL脚本
        /// <summary>
        /// The methods build this with +=, so those that use it reset it to empty first; otherwise
        /// the previous call's conditions would remain.
        /// </summary>
        public string sSearch; //搜索条件
        #endregion

        /// <summary>
        /// Both text fields start empty, so they are not null before the first query.
        /// </summary>
        public TB_EvaluationValue_UserService()
        {
            res = new DbTools();
            sSQL = "";
            sSearch = "";
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string sValue)
        {
            // A null input stays null. Otherwise every single quote is doubled, which is how SQL
            // Server reads a quote inside a literal; for example, a'b becomes a''b. A null result
            // concatenated with + adds nothing, because C# treats a null string as empty there.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        #region TB_ModuleService
        /// <summary>
        /// 获取数据集合 -- 分页
        /// </summary>
        /// <param name="objType">TB_EvaluationValue_User 对象</param>
        /// <param name="pPage">分页设置</param>
        /// <returns>设置好的 TB_EvaluationValue_User 对象集合</returns>
        public int GetList(TB_EvaluationValue_User objType, ref PaginationPage pPage)
        {
            int iRes = 0;
            // Reset because the conditions below are added with +=.
            sSearch = "";
            //初始化常规的SQL脚本
            sSQL = TB_EvaluationValue_UserSql.SEL + objType.GetType().Name + TB_EvaluationValue_UserSql.SELWHERE;
            // The query starts from SELALL. Every condition below begins with AND, so the template
            // must already end in a WHERE clause that they can follow.
            sSQL = TB_EvaluationValue_UserSql.SELALL;
            //加入搜索条件
            if (!string.IsNullOrEmpty(objType.sDateID))
            {
                sSearch += " AND sDateID = '" + SqlSafe(objType.sDateID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += " AND sDeptID = '" + SqlSafe(objType.sDeptID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sPackID))
            {
                sSearch += " AND sPackID = '" + SqlSafe(objType.sPackID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sEUserID))
            {
                // The only substring filter here matches sEUserID against either the evaluator ID
                // or the evaluator name. For example, the input ab yields LIKE N'%ab%' on both
                // columns; the N prefix keeps non-ASCII text as Unicode.
                sSearch += " AND (sEUserID LIKE N'%" + SqlSafe(objType.sEUserID) + "%' OR sEUserName LIKE N'%" + SqlSafe(objType.sEUserID) + "%')";
            }
            if (!string.IsNullOrEmpty(objType.sPostID))
            {
                sSearch += " AND sPostID = '" + SqlSafe(objType.sPostID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sCreateBy))
            {
                sSearch += " AND sCreateBy = '" + SqlSafe(objType.sCreateBy) + "'";
            }
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                // dCreateDate and dUpdateDate both filter the dCreateDate column. The two calls
                // differ only in the third argument passed to DBCreateSQLDatePara: " " here and
                // "1" below.
                sSearch += res.DBCreateSQLDatePara(" AND dCreateDate ", objType.dCreateDate, " ");
            }
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara(" AND dCreateDate ", objType.dUpdateDate, "1");
            }
            //分页排序
            //构造分页排序
            SkySortInit(ref pPage);
            //设置排序sort和sorder参数
            sSearch += @" Order by " + pPage.sKeyID  + " " + pPage.sOrder;

            //2.3.拼接sql
            sSQL += sSearch;
            // SkySortInit takes pPage by ref and runs before the ORDER BY is appended, because
            // that clause reads pPage.sKeyID and pPage.sOrder. The finished text, sort included,
            // is kept in pPage.sSQL.
            pPage.sSQL = sSQL;//页面保存SQL脚本，以验证

            //2.5.执行分页方法
            iRes = res.PaginationPage(sSQL, ref pPage);
            // Returns whatever PaginationPage returned; the rows themselves come back in pPage.
            return iRes;
        }
        #endregion

        #region TB_EvaluationValue_UserService

        public TB_EvaluationValue_User GetEntityByEntity(TB_EvaluationValue_User entity)
        {
            // res.GetEntityByEntity is not typed to this entity, so the result is cast. A null
            // result casts to null, and any other type throws InvalidCastException.
            return (TB_EvaluationValue_User)res.GetEntityByEntity(entity);
        }

        public TB_EvaluationValue_User GetEntityByEntitySQL(TB_EvaluationValue_User entity)
        {
            // Makes the same call as GetEntityByEntity, with no SQL text of its own.
            return (TB_EvaluationValue_User)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// Insert and update are direct pass-throughs; the int they return is whatever DbTools
        /// reports.
        /// </summary>
        public int AddByEntity(TB_EvaluationValue_User entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(TB_EvaluationValue_User entity)
        {
            return res.UpdateByEntity(entity);
        }

        /// <summary>
        /// 分页查询[用于查询评比人信息]
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListEvaluation(TB_UserInfo objType, ref PaginationPage pPage)
        {
            int iRes = 0;
            sSearch = "";
            //2.2.初始化常规的SQL脚本
            sSQL = TB_EvaluationValue_UserSql.SEL + objType.GetType().Name + TB_EvaluationValue_UserSql.SELWHERE;
            // Starts from SELALLBYEUSER. The aliases used in the conditions below (usr, a, di, U,
            // updUser) must all be defined by this template.
            sSQL = TB_EvaluationValue_UserSql.SELALLBYEUSER;
            //2.3.加入搜索条件
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch +=     " AND sUserID        = '" + SqlSafe(objType.sUserID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sUserName))
            {
                // The name filter targets the UserName column with a substring LIKE.
                sSearch +=     " AND UserName LIKE N'%" + SqlSafe(objType.sUserName) + "%'";
            }
            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch +=     " AND sDeptID        = '" + SqlSafe(objType.sDeptID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sUserAddr))
            {
                sSearch +=     " AND sUserAddr      = '" + SqlSafe(objType.sUserAddr) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sPostID))
            {
                sSearch +=     " AND sPostID        = '" + SqlSafe(objType.sPostID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sUserState))
            {
                // The value "0" selects users with sUserState 0. Any other non-empty value selects
                // rows with state 1 where U.UserID is null.
                if (objType.sUserState == "0")
                {
                sSearch +=     " AND usr.sUserState = 0 ";
                }
                else
                {
                    sSearch += " AND usr.sUserState = 1 AND U.UserID is null";
                }
            }
            if (!string.IsNullOrEmpty(objType.sUserInfo))
            {
                // Turns free text into a LIKE pattern: trim spaces, replace each inner space with
                // %, then wrap the result in %. For example, " ab cd " becomes "%ab%cd%", so the
                // words must appear in that order. This changes the caller's objType in place.
                objType.sUserInfo = objType.sUserInfo.Trim(' ');
                objType.sUserInfo = objType.sUserInfo.Replace(" ", "%"); 
                objType.sUserInfo = "%" + objType.sUserInfo + "%";
                sSearch +=     " AND sUserInfo LIKE N'" + SqlSafe(objType.sUserInfo) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sUserEmail))
            {
                // Applies the same pattern building and in-place change to sUserEmail.
                objType.sUserEmail = objType.sUserEmail.Trim(' ');
                objType.sUserEmail = objType.sUserEmail.Replace(" ", "%"); 
                objType.sUserEmail = "%" + objType.sUserEmail + "%";
                sSearch +=     " AND sUserEmail LIKE N'" + SqlSafe(objType.sUserEmail) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sUpdateBy))
            {
                // sUpdateBy matches the creator recorded on either the usr side or the updUser
                // side.
                sSearch += @" AND (usr.sCreateBy = '" + SqlSafe(objType.sUpdateBy) + "' OR updUser.sCreateBy = '" + SqlSafe(objType.sUpdateBy) + "') ";
            }
            // Added on every call, whatever filters are set. It keeps rows with usr.sUserState '1'
            // and a.sIsDel '1', and drops rows whose di.sOrgs equals the iid returned by the
            // subquery over the TB_DefClass entry named ORG.
            sSearch +=         @" and usr.sUserState = '1' and a.sIsDel = '1' and di.sOrgs <> (Select iid from TB_DefItem Where SDefClassID
                               in (select top 1 SDefClassID From TB_DefClass where SDefClass='ORG')) ";
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                // The date bounds in this method apply to the a alias.
                sSearch += res.DBCreateSQLDatePara(" AND a.dCreateDate ", objType.dCreateDate, " ");
            }
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara(" AND a.dCreateDate ", objType.dUpdateDate, "1");
            }
            //分页排序
            //构造分页排序
            SkySortInit(ref pPage);
            //设置排序sort和sorder参数
            sSearch += @" Order by " + pPage.sKeyID + " " + pPage.sOrder;

            //2.3.拼接sql
            sSQL = sSQL.Replace("usr.sUserSex", objType.sUserSex).Replace("{#sCreateBy#}", SqlSafe(objType.sCreateBy));
            // Just before this, the template text usr.sUserSex is replaced with objType.sUserSex
            // as given, and {#sCreateBy#} with the escaped creator. This happens before sSearch is
            // appended, so only the template is affected. A null sUserSex makes String.Replace
            // remove the text.
            sSQL += sSearch;
            //2.5.执行分页方法
            iRes = res.PaginationPage(sSQL, ref pPage);
            return iRes;
        }

        /// <summary>
        /// 获取部门未提交的组织
        /// </summary>
        /// <param name="sPostID">部门的序列号</param>
        /// <returns></returns>
        public string GetUserTB_InnovatePackStr(string sPostID)
        {
            // obj starts as "" and ExecuteSQL fills it by ref; UsToolsIsDBNull then converts it to
            // the returned string.
            object obj = "";
            // The scalar function result is cast to nvarchar(4000), so longer text is cut to 4000
            // characters.
            sSQL = @"select cast(dbo.F_GetUserTB_InnovatePackStr('" + SqlSafe(sPostID) + "') as nvarchar(4000))";
            res.ExecuteSQL(sSQL, ref obj);
            return res.UsToolsIsDBNull(obj);
        }

        /// <summary>
        /// 获取部门未提交的组织
        /// </summary>
        /// <param name="sPostID">部门的序列号</param>
        /// <returns></returns>
        public string GetUserTB_InnovatePackID(string sPostID)
        {
            object obj = "";
            // Follows the same pattern as GetUserTB_InnovatePackStr but calls
            // F_GetUserTB_InnovatePackID without a cast.
            sSQL = @"select [dbo].[F_GetUserTB_InnovatePackID]('" + SqlSafe(sPostID) + "')";
            res.ExecuteSQL(sSQL, ref obj);
            return res.UsToolsIsDBNull(obj);
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetList(TB_EvaluationDetail objType, ref PaginationPage pPage)
        {
            int iRes = 0;
            sSearch = "";
            //2.2.初始化常规的SQL脚本
            sSQL = TB_EvaluationValue_UserSql.SEL_COUNT;
            // Read from app settings on each call. Exactly "Float" appends the alias
            // BLL_ValueSp_Float; any other value, including a missing setting, appends
            // BLL_ValueSp.
            string v = UsConfig.UsAppSettingsGet("IntegerType");
            if (v == "Float")
            {
                sSQL += "BLL_ValueSp_Float";
            }
            else
            {
                sSQL += "BLL_ValueSp";
            }
            //2.3.加入搜索条件
            if (!string.IsNullOrEmpty(objType.iID))
            {
                // In the pack-name filter, spaces become % and the value is wrapped in %, so "a b"
                // becomes "%a%b%" matched against evab.sTBName. There is no Trim here, so a
                // leading space becomes an extra %.
                objType.iID = objType.iID.Replace(" ", "%"); 
                objType.iID = "%" + objType.iID + "%";
                sSearch +=    " AND evab.sTBName LIKE N'" + SqlSafe(objType.iID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sPostID))
            {
                // sPostID is compared against the sDeptID column.
                sSearch +=    " AND sDeptID        = '" + SqlSafe(objType.sPostID) + "'";
            }
            //2.3.拼接sql
            sSQL = sSQL.Replace("{#sSmallID#}", "{5}").Replace("{#sCreateBy#}", "{6}");
            // Two placeholders are first turned into numbered format items so that one
            // string.Format fills everything: {0} sSearch, {1} sPostName, {2} sPostID, {3}
            // sUpdateBy, {4} sBigID, {5} sSmallID, {6} sCreateBy. Any other literal brace in the
            // template must be doubled, or string.Format throws FormatException. Null arguments
            // become empty text.
            sSQL = string.Format(sSQL, sSearch, SqlSafe(objType.sPostName), SqlSafe(objType.sPostID), SqlSafe(objType.sUpdateBy), SqlSafe(objType.sBigID), SqlSafe(objType.sSmallID), SqlSafe(objType.sCreateBy));

            //2.5.执行分页方法
            iRes = res.PaginationPage(sSQL, ref pPage);
            //处理数值
            string TemplateName = "iVal";
            // PaginationPage leaves the page rows in pPage.dt. For rows whose sIDType is "1",
            // column iVal1 is rewritten as a float; for example, "3.50" becomes 3.5. Empty values
            // are skipped. Convert.ToSingle parses with the current culture and throws
            // FormatException on non-numeric text.
            foreach (DataRow dr in pPage.dt.Rows)
            {
                if (res.UsToolsIsDBNull(dr["sIDType"]) == "1")
                {
                    string sVal1 = res.UsToolsIsDBNull(dr[TemplateName + 1]);
                    if (sVal1 != "")
                    {
                        dr[TemplateName + 1] =Convert.ToSingle(sVal1);
                    }
                }
            }
            return iRes;
        }

        /// <summary>
        /// 获取个人要求的数据
        /// </summary>
        /// <param name="sUserID"></param>
        /// <param name="sDateID"></param>
        /// <returns></returns>
        public TB_EvaluationValue_USelf getUserSelf(string sUserID, string sDateID)
        {
            // A fresh entity tells res which type to map the row onto. The row comes from the
            // query given here, matched on both user and date.
            TB_EvaluationValue_USelf entity = new TB_EvaluationValue_USelf();
            sSQL = "SELECT * FROM TB_EvaluationValue_USelf WHERE sUserID = '" + SqlSafe(sUserID) + "' AND sDateID = '" + SqlSafe(sDateID) + "'";
            return (TB_EvaluationValue_USelf)res.GetEntityByEntity(entity, sSQL);
        }

        /// <summary>
        /// 获取历史数据的列表
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListHistory(TB_EvaluationDetail objType, ref PaginationPage pPage)
        {
            int iRes = 0;
            sSearch = "";
            //2.2.初始化常规的SQL脚本
            sSQL = TB_EvaluationValue_UserSql.SEL + objType.GetType().Name + TB_EvaluationValue_UserSql.SELWHERE;
            // The history template, the alias choice and the filters work as in
            // GetList(TB_EvaluationDetail).
            sSQL = TB_EvaluationValue_UserSql.SEL_COUNT_HISTORY;
            string v = UsConfig.UsAppSettingsGet("IntegerType");
            if (v == "Float")
            {
                sSQL += "BLL_ValueSp_Float";
            }
            else
            {
                sSQL += "BLL_ValueSp";
            }
            //2.3.加入搜索条件
            if (!string.IsNullOrEmpty(objType.iID))
            {
                objType.iID = objType.iID.Replace(" ", "%"); 
                objType.iID = "%" + objType.iID + "%";
                sSearch +=    " AND evab.sTBName LIKE N'" + SqlSafe(objType.iID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sPostID))
            {
                sSearch +=    " AND sDeptID        = '" + SqlSafe(objType.sPostID) + "'";
            }
            //2.3.拼接sql
            sSQL = sSQL.Replace("{#sUpdateBy#}", "{3}").Replace("{#sIsDel#}", "{4}").Replace("{#sCreateBy#}", "{5}");
            // Here three placeholders become format items: {0} sSearch, {1} sPostName, {2}
            // sPostID, {3} sUpdateBy, {4} sIsDel, {5} sCreateBy. The same brace and null rules as
            // in GetList apply.
            sSQL = string.Format(sSQL, sSearch, SqlSafe(objType.sPostName), SqlSafe(objType.sPostID), SqlSafe(objType.sUpdateBy), SqlSafe(objType.sIsDel), SqlSafe(objType.sCreateBy));

            //2.5.执行分页方法
            iRes = res.PaginationPage(sSQL, ref pPage);
            //处理数值
            string TemplateName = "iVal";
            // Applies the same iVal1 conversion as GetList to rows with sIDType "1".
            foreach (DataRow dr in pPage.dt.Rows)
            {
                //数字格式转换
                if (res.UsToolsIsDBNull(dr["sIDType"]) == "1")
                {
                    string sVal1 = res.UsToolsIsDBNull(dr[TemplateName + 1]);
                    if (sVal1 != "")
                    {
                        dr[TemplateName + 1] =Convert.ToSingle(sVal1);
                    }
                }

            }
            return iRes;
        }

        /// <summary>
        /// 获取历史2017年的数据的列表
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListHistory2017(TB_EvaluationDetail objType, ref PaginationPage pPage)
        {
            int iRes = 0;
            //2.2.初始化常规的SQL脚本
            sSQL = TB_EvaluationValue_UserSql.SEL + objType.GetType().Name + TB_EvaluationValue_UserSql.SELWHERE;
            // This template is left open. The optional condition below goes inside it, and the
            // closing parenthesis and alias are appended afterwards. No sort or sSearch is used.
            sSQL = TB_EvaluationValue_UserSql.SEL_COUNT_HISTORY_NEW;
            //2.3.加入搜索条件
            if (!string.IsNullOrEmpty(objType.iShowID))
            {
                // The condition compares the supplied text with a fixed literal, so it is true or
                // false for all rows at once. A different value makes the inner query return
                // nothing, and an empty iShowID adds no condition.
                sSQL +=    " and '" + SqlSafe(objType.iShowID) + "' = '2017'";
            }
            string v = UsConfig.UsAppSettingsGet("IntegerType");
            if (v == "Float")
            {
                sSQL += ") AS BLL_ValueSp_Float";
            }
            else
            {
                sSQL += ") AS BLL_ValueSp";
            }
            //2.5.执行分页方法
            iRes = res.PaginationPage(sSQL, ref pPage);
            return iRes;
        }

        /// <summary>
        /// 通过考核包ID获取考核包名称
        /// </summary>
        /// <param name="sPackID">考核包的序列号</param>
        /// <returns></returns>
        public string GetUserTB_InnovatePackByPackID(string sPackID)
        {
            object obj = "";
            // Reads one pack's sName by ID, using the same ExecuteSQL and UsToolsIsDBNull pattern
            // as above.
            sSQL = @"SELECT sName FROM TB_Innovate_System WHERE ID = '" + SqlSafe(sPackID) + "';";
            res.ExecuteSQL(sSQL, ref obj);
            return res.UsToolsIsDBNull(obj);
        }

        /// <summary>
        /// 获取列表-小版本
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListHistorySmall(TB_EvaluationDetail objType, ref PaginationPage pPage)
        {
            int iRes = 0;
            //2.2.初始化常规的SQL脚本
            sSQL = TB_EvaluationValue_UserSql.SEL + objType.GetType().Name + TB_EvaluationValue_UserSql.SELWHERE;
            // No filters or sorting: the template only has its {#iDefClassID#} slot filled with
            // objType.iID.
            sSQL = TB_EvaluationValue_UserSql.SEL_COUNT_HISTORY_SMALL_SP;

            //2.3.拼接sql
            sSQL = sSQL.Replace("{#iDefClassID#}", SqlSafe(objType.iID));

            //2.5.执行分页方法
            iRes = res.PaginationPage(sSQL, ref pPage);
            return iRes;
        }

        /// <summary>
        /// 获取列表-大版本
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListHistoryBig(TB_EvaluationDetail objType, ref PaginationPage pPage)
        {
            int iRes = 0;
            sSearch = "";
            //2.2.初始化常规的SQL脚本
            sSQL = TB_EvaluationValue_UserSql.SEL + objType.GetType().Name + TB_EvaluationValue_UserSql.SELWHERE;
            // {#sPackID#} is filled with objType.iID and the optional department condition is
            // appended after it, so the template must end where an AND can follow.
            sSQL = TB_EvaluationValue_UserSql.SEL_COUNT_HISTORY_BIG_SP;

            //2.3.拼接sql
            sSQL = sSQL.Replace("{#sPackID#}", SqlSafe(objType.iID));

            //2.3.加入搜索条件
            if (!string.IsNullOrEmpty(objType.sPostID))
            {
                sSearch +=    " AND (sDeptID = '" + SqlSafe(objType.sPostID) + "')";
            }
            sSQL += sSearch;

            //2.5.执行分页方法
            iRes = res.PaginationPage(sSQL, ref pPage);
            return iRes;
        }

        /// <summary>
        /// 获取总分数的列表
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListSumDetail(TB_EvaluationValue_User objType, ref PaginationPage pPage)
        {
            int iRes = 0;
            sSearch = "";
            //2.2.初始化常规的SQL脚本
            sSQL = TB_EvaluationValue_UserSql.SEL + objType.GetType().Name + TB_EvaluationValue_UserSql.SELWHERE;
            // Unlike GetList, pPage.sSQL is set here before filters and sort are appended, so it
            // keeps only this base template.
            sSQL = TB_EvaluationValue_UserSql.SEL_SUM_BY_USERID_AND_DATE;
            //2.3.加入搜索条件
            if (!string.IsNullOrEmpty(objType.sDateID))
            {
                sSearch +=    " AND a.sDateID = '" + SqlSafe(objType.sDateID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch +=    " AND a.sDeptID = '" + SqlSafe(objType.sDeptID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                // One input matches either the user ID or the user name exactly; the evaluator
                // filter below works the same way.
                sSearch +=    " AND (a.sUserID = '" + SqlSafe(objType.sUserID) + "' OR a.sUserName = '" + SqlSafe(objType.sUserID) + "')";
            }
            if (!string.IsNullOrEmpty(objType.sEUserID))
            {
                sSearch +=    " AND (a.sEUserID = '" + SqlSafe(objType.sEUserID) + "' OR a.sEUserName = '" + SqlSafe(objType.sEUserID) + "')";
            }
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                // Both date fields filter a.dCreateDate, as in GetList.
                sSearch += res.DBCreateSQLDatePara(" AND a.dCreateDate ", objType.dCreateDate, " ");
            }
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara(" AND a.dCreateDate ", objType.dUpdateDate, "1");
            }
            //分页排序
            pPage.sSQL = sSQL;
            //构造分页排序
            SkySortInit(ref pPage);
            //设置排序sort和sorder参数
            sSearch += @" Order by " + pPage.sKeyID + " " + pPage.sOrder;

            //2.3.拼接sql
            sSQL += sSearch;
            //2.5.执行分页方法
            iRes = res.PaginationPage(sSQL, ref pPage);
            return iRes;
        }

        #endregion

        #endregion      
        
    }
}
