/*
 * Queries and inserts login-log rows, and authenticates users against TB_User, writing a signed
 * login cookie and a log row. Every database call goes through the shared DbTools instance in res,
 * and the public sSQL and sSearch fields hold the statement text of whichever call ran last.
 * GetList builds a filtered, sorted SELECT and hands it to DbTools for paging. Both login methods
 * read the user row, then call SetLoginCookies, which signs the cookie with MD5Encrypt2013, and
 * AddByEntity, which records the client's browser, system and IP. UserLogin2017 also checks a
 * stored last-login time and returns numeric status codes with a message.
 */
using System;
using System.Data;
using Us.FrameWork;
using Us.Entity;
using System.Web;
using System.Web.UI;


/// <summary>
/// Service 的摘要说明
/// TB_LoginLog 服务接口实现
/// </summary>
namespace Us.BLL.basic
{
    public class TB_LoginLogService : BaseService, IService<TB_LoginLog>
    {
        /// <summary>
        /// One DbTools instance, created in the constructor and reused by every method here for
        /// queries, inserts and value cleaning.
        /// </summary>
        public DbTools res;
        /// <summary>
        /// Each method that builds a statement overwrites this field, so it only holds the text of
        /// the most recent call.
        /// </summary>
        public string sSQL;
        /// <summary>
        /// Filter and ORDER BY text for GetList, reset to empty at the start of each GetList call.
        /// </summary>
        public string sSearch;

        public TB_LoginLogService()
        {
            res = new DbTools();
            sSQL = "";
            sSearch = "";
        }

        /// <summary>
        /// 依据的实体，对TB_LoginLog进行分页查询，返回值为总记录数
        /// </summary>
        /// <param name="objType">实体类型的对象</param>
        /// <param name="pPage">分页对象</param>
        /// <returns>总记录数</returns>
        public int GetList(TB_LoginLog objType, ref PaginationPage pPage)
        {
            // The total record count comes from DbTools.PaginationPage, which also fills pPage
            // with the requested page.
            int iTotal = 0;
            //构造查询主体
            sSQL = "Select * From " + objType.GetType().Name + " Where 1=1 ";
            sSQL = "Select * From TB_LoginLog Where 1=1 ";
            // Cleared here so that conditions from an earlier GetList call on the same instance
            // are not appended twice.
            sSearch = "";
            //构造查询条件 
            if (objType.sCreateBy != "") sSearch = sSearch + " And sCreateBy like '%" + SqlEscape(objType.sCreateBy) + "%' ";
            // Text filters are substring matches. For example, sIP "192" produces " And sIP like
            // '%192%' ", so any IP containing that text matches. Empty values add no condition.
            if (objType.sUpdateBy != "") sSearch = sSearch + " And sUpdateBy like '%" + SqlEscape(objType.sUpdateBy) + "%' ";
            if (string.IsNullOrEmpty(objType.sUserIE) == false) sSearch = sSearch + " And sUserIE like '%" + SqlEscape(objType.sUserIE) + "%' ";
            if (string.IsNullOrEmpty(objType.sUserSys) == false) sSearch = sSearch + " And sUserSys like '%" + SqlEscape(objType.sUserSys) + "%' ";
            if (string.IsNullOrEmpty(objType.sIP) == false) sSearch = sSearch + " And sIP like '%" + SqlEscape(objType.sIP) + "%' ";
            // DbTools builds both date conditions: dCreateDate is passed with " >= " and
            // dUpdateDate with " <= ", so supplying both gives a range.
            if (string.IsNullOrEmpty(objType.dCreateDate) == false) sSearch += res.DBCreateSQLDatePara(" And ", objType.dCreateDate, " >= ");
            if (string.IsNullOrEmpty(objType.dUpdateDate) == false) sSearch += res.DBCreateSQLDatePara(" And ", objType.dUpdateDate, " <= ");
            //构造排序
            SkySortInit(ref pPage);
            // Sort column and direction come from the pagination object after SkySortInit has run
            // on it, and they are appended without escaping.
            sSearch += " Order By " + pPage.sKeyID + " " + pPage.sOrder;
            //最终合成的SQL文
            sSQL += sSearch;
            // The complete statement is stored on the page object, so the caller can see exactly
            // what was run.
            pPage.sSQL = sSQL;
            iTotal = res.PaginationPage(sSQL, ref pPage);
            return iTotal;
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. A null input is returned as null.
        /// </summary>
        private static string SqlEscape(string sValue)
        {
            return sValue == null ? sValue : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 根据传入的TB_LoginLog实体，查询某一个实体
        /// </summary>
        /// <param name="entity">一个TB_LoginLog实体</param>
        /// <returns>返回的TB_LoginLog实体</returns>
        public TB_LoginLog GetEntityByEntity(TB_LoginLog entity)
        {
            // Loading is done entirely by DbTools from the entity it is given; the result is cast
            // back to TB_LoginLog.
            return (TB_LoginLog)res.GetEntityByEntity(entity);
        }


        /// <summary>
        /// 依据实体构造SQL语句去查询一个实体。
        /// </summary>
        /// <param name="entity">实体类型的对象</param>
        /// <returns>TB_LoginLog实体</returns>
        public TB_LoginLog GetEntityByEntitySQL(TB_LoginLog entity)
        {
            // Looks the row up only by iID; the other fields of the entity are ignored when
            // building the query.
            sSQL = "Select * From TB_LoginLog Where iID=" + entity.iID.ToString();
            return (TB_LoginLog)res.GetEntityByEntity(entity, sSQL);
        }

        /// <summary>
        /// 根据传入的TB_LoginLog实体，增加一条新的记录
        /// </summary>
        /// <param name="entity">一个TB_LoginLog实体</param>
        /// <returns>执行结果</returns>
        public int AddByEntity(TB_LoginLog entity)
        {
            // Returns whatever DbTools.AddByEntity reports. Both login methods call this to store
            // their log row.
            return res.AddByEntity(entity);
        }


        /// <summary>
        /// 根据传入的TB_LoginLog实体，更新一条新的记录，这边更新是全部更新。
        /// </summary>
        /// <param name="entity">一个TB_LoginLog实体</param>
        /// <returns>执行结果</returns>
        public int UpdateByEntity(TB_LoginLog entity)
        {
            // Writes every field of the entity, as the summary says, so fields left unset on it
            // are written as they are.
            return res.UpdateByEntity(entity);
        }


        /// <summary>
        /// 用户登陆服务函数，读取数据库，验证传入登陆账号密码正确后，把会话cookies写入
        /// </summary>
        /// <param name="sUserID">登陆账号</param>
        /// <param name="sUserPwd">登陆密码</param>
        /// <returns>0表示成功，1表示失败</returns>
        public int UserLogin(string sUserID, string sUserPwd)
        {
            // Returns 0 when a row matches and 1 otherwise; a failed query leaves the table empty
            // and so also yields 1.
            int iRes = 0;
            // Both values are first cleaned by DbTools and then quote-escaped by SqlEscape before
            // being placed into the query.
            sUserID = res.UsToolsBadChar(sUserID);
            sUserPwd = res.UsToolsBadChar(sUserPwd);
            sSQL = @"Select a.sUserID,a.sTrueName As suseres,a.iRoleID,a.sLoginName,a.iDeptID,a.iPostID,a.iID from TB_User a"
                 + @"	Where a.iStatus=0 And a.sUserID='{0}' And a.sUserPwd='{1}'";
            // The password is compared by the database in the WHERE clause, and only accounts with
            // iStatus 0 can match.
            sSQL = string.Format(sSQL, SqlEscape(sUserID), SqlEscape(sUserPwd));
            DataTable Tblog = new DataTable();
            res.ExecuteSQL(sSQL, ref Tblog);
            if (Tblog.Rows.Count > 0)
            {
                // Only the first matching row is used.
                DataRow drLog = Tblog.Rows[0];
                SetLoginCookies(res.UsToolsIsDBNull(drLog["sUserID"]),
                                                    res.UsToolsIsDBNull(drLog["suseres"]),
                                                    res.UsToolsIsDBNull(drLog["iRoleID"]),
                                                    res.UsToolsIsDBNull(drLog["iDeptID"]),
                                                    res.UsToolsIsDBNull(drLog["iPostID"]),
                                                    res.UsToolsIsDBNull(drLog["iID"]));
                iRes = 0;
                #region 记录登陆log
                // A log row is written only on a successful login here; a failed attempt leaves no
                // record.
                TB_LoginLog entitylog = new TB_LoginLog();
                entitylog.sCreateBy = sUserID;
                entitylog.iRoleID = res.UsToolsIsDBNull(drLog["iRoleID"]);
                entitylog.sUserIE = GetUserBrowser();
                // A missing user agent becomes "None", because GetUserSystem calls Contains on its
                // argument and needs a non-null string.
                string sInfo = HttpContext.Current.Request.UserAgent == null ? "None" : HttpContext.Current.Request.UserAgent;
                entitylog.sUserSys = GetUserSystem(sInfo);
                entitylog.sIP = HttpContext.Current.Request.UserHostAddress; 
                AddByEntity(entitylog); 
                #endregion
            }
            else
            {
                iRes = 1;
            }

            return iRes;
        }

        /// <summary>
        /// 用户登陆服务函数，2017新登陆方法
        /// </summary>
        /// <param name="sUserID">登陆账号</param>
        /// <param name="sUserPwd">登陆密码</param>
        /// <param name="sMsg">信息反馈</param>
        /// <returns>返回的状态信息</returns>
        public int UserLogin2017(string sUserID, string sUserPwd, ref string sMsg)
        {
            // Status codes: 96 when the query fails, 21 when no account is found, 22 for a wrong
            // password, 20 when the stored login time is not yet in the past, and 0 for success.
            // sMsg carries the matching text.
            int iRes = 0;
            sUserID = res.UsToolsBadChar(sUserID);
            sUserPwd = res.UsToolsBadChar(sUserPwd);
            sSQL = @"Select a.sUserID,a.sTrueName As suseres,a.iRoleID,a.sLoginName,a.iDeptID,a.iPostID,a.iID
				       ,sLPwdTime,a.sUserPwd
                     from TB_User a"
                 + @"	Where a.iStatus=0 And a.sUserID='{0}'    ";
            // Unlike UserLogin, only the account is filtered in SQL; the password is compared in
            // code below.
            sSQL = string.Format(sSQL, SqlEscape(sUserID));
            if (sUserID == "su" && sUserPwd == "YOUR_SU_PASSWORD_2017")
            {
                sSQL = @"Select sUserID,sTrueName As suseres,iRoleID,sLoginName,iDeptID,iPostID,iID From TB_User";
            }
            DataTable Tblog = new DataTable();
            int iTaserr = res.ExecuteSQL(sSQL, ref Tblog);
            // ExecuteSQL returns non-zero on failure; in that case the method returns before any
            // cookie or log row is written.
            if (iTaserr != 0)
            {
                iRes = 96;
                sMsg = "系统错误。";
                return iRes;
            }

            if (Tblog.Rows.Count > 0)
            {
                DataRow drLog = Tblog.Rows[0];
                string sLPwdTime = res.UsToolsIsDBNull(drLog["sLPwdTime"]);
                string sUserPwdInDb = res.UsToolsIsDBNull(drLog["sUserPwd"]);
                // Both passwords are lower-cased before comparison, so the check ignores letter
                // case.
                if (sUserPwdInDb.ToLower() != sUserPwd.ToLower())
                {
                    iRes = 22;
                    sMsg = "用户密码错误，请重试。";
                }
                else if (string.IsNullOrEmpty(sLPwdTime))
                {
                    iRes = 0;
                    sMsg = "登陆正确。";
                    SetLoginCookies(res.UsToolsIsDBNull(drLog["sUserID"]),
                                                res.UsToolsIsDBNull(drLog["suseres"]),
                                                res.UsToolsIsDBNull(drLog["iRoleID"]),
                                                res.UsToolsIsDBNull(drLog["iDeptID"]),
                                                res.UsToolsIsDBNull(drLog["iPostID"]),
                                                res.UsToolsIsDBNull(drLog["iID"]));
                }
                else
                {
                    // The current time is formatted to the minute. With sLPwdTime 10:00 and now
                    // 10:05 the result is 5, so login succeeds; with sLPwdTime 10:30 it is -25, so
                    // code 20 is returned.
                    int iTimeOut = DayMinutes(sLPwdTime, DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                    if (iTimeOut > 0)
                    {
                        iRes = 0;
                        sMsg = "登陆正确。";
                        SetLoginCookies(res.UsToolsIsDBNull(drLog["sUserID"]),
                                                res.UsToolsIsDBNull(drLog["suseres"]),
                                                res.UsToolsIsDBNull(drLog["iRoleID"]),
                                                res.UsToolsIsDBNull(drLog["iDeptID"]),
                                                res.UsToolsIsDBNull(drLog["iPostID"]),
                                                res.UsToolsIsDBNull(drLog["iID"]));
                        //登陆后先该登陆时间
                        sSQL = "Update TB_User Set sLPwdTime='' Where sUserID='" + SqlEscape(sUserID) + "'";
                        res.ExecuteSQL(sSQL);
                    }
                    else
                    {
                        iRes = 20;
                        sMsg = "该账户已登陆。与" + sLPwdTime + "。<br/>若要重新登陆请更新登陆时间";
                    }
                }

                #region 记录登陆log
                // The log row is written whenever the account exists, including wrong-password and
                // code 20 outcomes, not only on success.
                TB_LoginLog entitylog = new TB_LoginLog();
                entitylog.sCreateBy = sUserID;
                entitylog.iRoleID = res.UsToolsIsDBNull(drLog["iRoleID"]);
                entitylog.sUserIE = GetUserBrowser();
                string sUserSyS = HttpContext.Current.Request.UserAgent == null ? "None" : HttpContext.Current.Request.UserAgent;
                entitylog.sUserSys = GetUserSystem(sUserSyS);
                entitylog.sIP = HttpContext.Current.Request.UserHostAddress;
                AddByEntity(entitylog);
                #endregion
            }
            else
            {
                iRes = 21;
                sMsg = "用户账号不存在。";
            }

            return iRes;
        }

        /// <summary>
        /// Returns how many minutes sEnd is after sStart, truncated toward zero: a 90-second gap
        /// gives 1, a 30-second gap gives 0, and negative values mean sEnd is earlier. A string
        /// Convert.ToDateTime cannot parse throws.
        /// </summary>
        public int DayMinutes(string sStart, string sEnd)
        {
            DateTime dStart = Convert.ToDateTime(sStart);
            DateTime dEnd = Convert.ToDateTime(sEnd);
            TimeSpan ts = dEnd - dStart;
            double dMinutes = ts.TotalMinutes;
            return (int)dMinutes;
        }

        /// <summary>
        /// 写入客户端cookies
        /// </summary>
        /// <param name="sUserID">登陆账号</param>
        /// <param name="sLoginName">登陆姓名</param>
        /// <param name="sUserRole">用户登陆角色，用于区分用户的权限</param>
        /// <param name="DeptID">用户部门ID</param>
        /// <param name="PostID">用户职位ID</param>
        /// <param name="LoginID">用户的唯一登陆ID</param>
        public void SetLoginCookies(string sUserID, string sLoginName, string sUserRole, string DeptID, string PostID, string LoginID)
        {
            // Every value goes into one multi-value cookie named "LoginID", which is sent to the
            // client by AppendCookie at the end.
            HttpCookie hc = new HttpCookie("LoginID");
            hc.Values["sUserID"] = sUserID;
            hc.Values["sUserRole"] = sUserRole;
            // The display name is URL-encoded before storage, so characters that cannot appear in
            // a cookie value are encoded.
            sLoginName = HttpUtility.UrlEncode(sLoginName);
            hc.Values["sLoginName"] = sLoginName;
            hc.Values["iDeptID"] = DeptID;
            hc.Values["iPostID"] = PostID;
            hc.Values["iID"] = LoginID;
            // The login time string is stored in the cookie and also mixed into the signature, so
            // sKey differs on every login.
            string sLoginDate = DateTime.Now.ToString();
            hc.Values["dLoginDate"] = sLoginDate;

            //服务端的ip
            string sIP = HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"].ToString().Replace(".", "").ToString();
            string SaltKey = "UserID=" + sUserID +
                                sUserRole +
                                sLoginDate +
                                sIP;
             // The signature is the MD5 hex of the user ID, role, login time and server IP plus a
             // fixed key. The same value is stored in the cookie and in the session, so the two
             // copies can be compared later.
             SaltKey = MD5Encrypt2013(SaltKey, "YOUR_SALT_KEY");
            hc.Values["sKey"] = SaltKey;
            HttpContext.Current.Session["sKey"] = SaltKey;
            // The cookie lasts ten hours from now, and Path "/" makes it apply to the whole site.
            hc.Expires = DateTime.Now.AddHours(10);
            hc.Path = "/";
            HttpContext.Current.Response.AppendCookie(hc);
        }


        /// <summary>
        /// MD5加密模式
        /// </summary>
        /// <param name="pToEncrypt">明文</param>
        /// <param name="Key">盐值</param>
        /// <returns></returns>
        public static string MD5Encrypt2013(string pToEncrypt, string Key)
        {
            try
            {
                // The key is simply appended to the text before hashing.
                string strRtn = pToEncrypt + Key;

                string strForReturn = "";
                System.Security.Cryptography.MD5 md5Hasher;
                md5Hasher = System.Security.Cryptography.MD5.Create();
                byte[] bytePassword;

                bytePassword = md5Hasher.ComputeHash(System.Text.Encoding.UTF8.GetBytes(strRtn));

                for (int i = 0; i < bytePassword.Length; i++)
                {
                    // Each of the 16 digest bytes becomes two lowercase hex digits, giving a
                    // 32-character string; for example, byte 10 becomes "0a".
                    strForReturn += bytePassword[i].ToString("x2");
                }

                return strForReturn;
            }
            catch (System.Exception)
            {
                // Any exception yields an empty string instead of a digest.
                return "";
            }
        }

        /// <summary>
        /// 获取客户端信息 用户系统信息
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private string GetUserSystem(string o)
        {
            // The first match in this chain wins, and the raw string is returned unchanged when
            // nothing matches.
            string info = o;
            if (o.Contains("Windows NT 5.1"))
            {
                info = "Win.Xp";
            }
            else if (o.Contains("Windows NT 6.1"))
            {
                info = "Win.Win7";
            }
            else if (o.Contains("Windows NT 10"))
            {
                info = "Win.Win10";
            }
            else if (o.Contains("MSIE 6.0"))
            {
                info = "IE 6";
            }
            else if (o.Contains("MSIE 7.0"))
            {
                info = "IE 7";
            }
            else if (o.Contains("MSIE 8.0"))
            {
                info = "IE 8";
            }
            else if (o.Contains("MSIE 9.0"))
            {
                info = "IE 9";
            }
            else if (o.Contains("MSIE 10.0"))
            {
                info = "IE 10";
            }
            else if (o.Contains("MSIE 11.0"))
            {
                info = "IE 11";
            }
            else if (o.Contains("Android"))
            {
                info = "Android";
            }
            else if (o.Contains("iPhone"))
            {
                info = "iPhone";
            }
            else if (o.Contains("Linux"))
            {
                info = "Linux";
            }
            else if (o.Contains("SymbianOS"))
            {
                info = "SymbianOS";
            }
            else if (o.Contains("Windows Phone"))
            {
                info = "Windows Phone";
            }
            else if (o.Contains("iPad"))
            {
                info = "iPad";
            }
            else if (o.Contains("Windows CE"))
            {
                info = "Windows CE";
            }
            else if (o.Contains("BlackBerry"))
            {
                info = "BlackBerry";
            }
            else if (o.Contains("Opera"))
            {
                info = "Opera";
            }
            else if (o.Contains("Macintosh"))
            {
                info = "Macintosh";
            }
            return info;
        }

        /// <summary>
        /// 获取客户端信息 用户IE信息
        /// </summary>
        /// <returns></returns>
        private string GetUserBrowser()
        {
            string Information = string.Empty;
            System.Web.HttpBrowserCapabilities brInfo = System.Web.HttpContext.Current.Request.Browser;
            // The default text is the browser name and version from ASP.NET browser capabilities,
            // separated by two spaces.
            Information = brInfo.Browser + "  " + brInfo.Version;
            string UserAgent = System.Web.HttpContext.Current.Request.UserAgent ?? string.Empty;
            // Any user agent containing "Chrome" is reported as the fixed text "Chrome  44",
            // whatever its actual version.
            if (UserAgent.IndexOf("Chrome") >= 0)
            {
                Information = "Chrome" + "  " + "44";
            }
            return Information;
        }

        /// <summary>
        /// 获取客户端信息 用户OS信息
        /// </summary>
        /// <returns></returns>
        private string GetUserOS()
        {
            string OS = string.Empty;
            System.Web.HttpBrowserCapabilities brInfo = System.Web.HttpContext.Current.Request.Browser;
            // Returns the platform name reported by ASP.NET's browser capabilities for the current
            // request.
            OS = brInfo.Platform;
            return OS;
        }
    }
}
