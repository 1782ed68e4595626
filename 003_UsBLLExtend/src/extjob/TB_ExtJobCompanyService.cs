/*
 * Serves company accounts for the job module: a paged search over TB_ExtJobCompany, checks that a
 * user ID or email is not already in use, and a login that stores the matched company in the
 * session and a cookie. Queries are built as text in the sSQL and sSearch fields and run through
 * res. String inputs are quoted after SqlEscape, and the sort column and direction read from the
 * page object pass through SqlSortColumn and SqlSortOrder. JobCompanyLogin needs a current
 * HttpContext with session state, and on success it calls SetLoginCookies to write the response
 * cookie.
 */
using System;
using System.Web;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.extjob
{
    /// <summary>
    /// 接口服务实现
    /// </summary>
	public class TB_ExtJobCompanyService : BaseService, IService<TB_ExtJobCompany>
    {

        #region IService<TB_ExtJobCompany>  成员

        /// <summary>
        /// 分页设置
        /// </summary> 
        /// <param name="entity">实体</param>
        /// <param name="pPage">分页</param>
        public int GetList(TB_ExtJobCompany entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSQL = "SELECT ROW_NUMBER() OVER(ORDER BY iID) AS SkylineRow,";
            sSQL += SkyField.TB_ExtJobCompany_Array;
            sSQL += ")cc from " + SkyTable.TB_ExtJobCompany + " where 1=1 ";
            sSearch = "";

            if (!string.IsNullOrEmpty(entity.sCName))
            {
                // Every filter in this method is a partial like match, including the flag columns
                // sActive and sVerify.
                sSearch += " and sCName like '%" + SqlEscape(entity.sCName) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCUser))
            {
                sSearch += " and sCUser like '%" + SqlEscape(entity.sCUser) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCTel))
            {
                sSearch += " and sCTel like '%" + SqlEscape(entity.sCTel) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCEmail))
            {
                sSearch += " and sCEmail like '%" + SqlEscape(entity.sCEmail) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCompanyType))
            {
                sSearch += " and sCompanyType like '%" + SqlEscape(entity.sCompanyType) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCSScale))
            {
                sSearch += " and sCSScale like '%" + SqlEscape(entity.sCSScale) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += " and sUserID like '%" + SqlEscape(entity.sUserID) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sActive))
            {
                sSearch += " and sActive like '%" + SqlEscape(entity.sActive) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sVerify))
            {
                sSearch += " and sVerify like '%" + SqlEscape(entity.sVerify) + "%'";
            }
            // SkySortInit receives the page by ref before sKeyID and sOrder are read, so any
            // change it makes to them reaches the order by.
            SkySortInit(ref pPage);
            // The column is wrapped in brackets and the direction is reduced to asc or desc, so
            // neither value is inserted as given.
            sSearch += " order by " + SqlSortColumn(pPage.sKeyID) + " " + SqlSortOrder(pPage.sOrder);

            sSQL += sSearch;

            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);

            return iReturn;

        }

        public TB_ExtJobCompany GetEntityByEntity(TB_ExtJobCompany entity)
        {
            return (TB_ExtJobCompany)res.GetEntityByEntity(entity);
        }

        public TB_ExtJobCompany GetEntityByEntitySQL(TB_ExtJobCompany entity)
        {
            return (TB_ExtJobCompany)res.GetEntityByEntity(entity);
        }

        public int AddByEntity(TB_ExtJobCompany entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(TB_ExtJobCompany entity)
        {
            return res.UpdateByEntity(entity);
        }

        #endregion

        /// <summary>
        /// 对数据进行合法性验证
        /// </summary>
        public string JobCompanyCheck(string sname, string sparam)
        {
            string sReturn = "";
            // Lower-casing makes the check name case-insensitive, so "Email" selects the email
            // branch.
            sname = sname.ToLower();
            sparam = res.UsToolsBadChar2015(sparam);

            // "true" is returned when no row matches and also when sname is neither "browser" nor
            // "email". Any other return value is a message for the user.
            sReturn = "true";
            object rst = new object();

            if (sname == "browser")
            {
                // sparam goes into the quoted literal as UsToolsBadChar2015 returned it, not
                // through SqlEscape.
                sSQL = "select count(*) from " + SkyTable.TB_ExtJobCompany + " where sUserID='" + sparam + "'";
                rst = res.ExecuteSQLScalar(sSQL);
                if (rst.ToString() == "0")
                {
                    sReturn = "true";
                }
                else
                {
                    sReturn = "该用户账号已存在！";
                }
            }
            if (sname == "email")
            {
                sSQL = "select count(*) from " + SkyTable.TB_ExtJobCompany + " where sCEmail='" + sparam + "'";
                rst = res.ExecuteSQLScalar(sSQL);
                if (rst.ToString() == "0")
                {
                    sReturn = "true";
                }
                else
                {
                    sReturn = "该邮箱地址已被使用！";
                }
            }

            return sReturn;
        }



        /// <summary>
        /// 企业用户登录
        /// </summary>
        public string JobCompanyLogin(string sName, string sPwd)
        {
            string sReturn = "";

            TB_ExtJobCompany entity = new TB_ExtJobCompany();
            sSQL = "SELECT " + SkyField.TB_ExtJobCompany;
            // A row matches only when the password and active flag '1' match and the login name
            // equals either sUserID or sCEmail.
            sSQL += " FROM " + SkyTable.TB_ExtJobCompany + " WHERE sUserPwd='" + SqlEscape(sPwd) + "' and (sUserID=@name or sCEmail=@name) and sActive='1'";
            // Both @name placeholders become the same quoted, escaped literal, so one input is
            // checked against both columns.
            sSQL = sSQL.Replace("@name", "'" + SqlEscape(sName) + "'");
            entity = (TB_ExtJobCompany)res.GetEntityByEntity(entity, sSQL);

            // Login counts as successful when the returned entity has a non-empty iID.
            if (!string.IsNullOrEmpty(entity.iID))
            {
                // The company name is URL-encoded before it is stored, so both the session entity
                // and the cookie hold the encoded name.
                entity.sCName = HttpContext.Current.Server.UrlEncode(entity.sCName);
                //Session
                HttpContext.Current.Session["SkylineJobCompany"] = entity;
                //Cookie
                SetLoginCookies(entity.sUserID, entity.sCName, "0", entity.iID);
            }
            else
            {
                // On success the method returns an empty string, and on failure it returns this
                // message without touching the session or cookie.
                sReturn = "用户名或密码错误";
            }

            return sReturn;
        }


        /// <summary>
        /// 设置cookies
        /// </summary>
        /// <param name="sUserID"></param>
        /// <param name="sLoginName"></param>
        /// <param name="sUserRole"></param>
        /// <param name="sSkyCID"></param>
        public void SetLoginCookies(string sUserID, string sLoginName, string sUserRole, string sSkyCID)
        {
            HttpCookie myCookie = new HttpCookie("SkylineJobCompany");
            // Set the cookie value.
            myCookie.Values["sUserID"] = sUserID;
            // At login the role is always "0" and sSkyCID receives the company's iID.
            myCookie.Values["sUserRole"] = sUserRole;
            // The format does not pad its parts, so March is written as 3, not 03, and minutes and
            // seconds below ten have a single digit.
            string sLastTime = DateTime.Now.ToString("yyyy-M-d H:m:s");
            myCookie.Values["sLastTime"] = sLastTime;
            myCookie.Values["sSkyCID"] = sSkyCID;
            myCookie.Values["sLoginName"] = sLoginName;
            // Add the cookie.
            myCookie.Expires = DateTime.Now.AddHours(12);
            // The cookie expires twelve hours after it is written and is appended to the current
            // response.
            HttpContext.Current.Response.AppendCookie(myCookie);
        }

        private static string SqlEscape(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        private static string SqlSortColumn(string sColumn)
        {
            // For example "sCName" becomes "[sCName]" and "a]b" becomes "[a]]b]". Null or blank
            // input gives "[]".
            return "[" + (sColumn ?? "").Trim().Replace("]", "]]") + "]";
        }

        private static string SqlSortOrder(string sOrder)
        {
            // Only "desc" in any case, with surrounding spaces trimmed, gives descending order;
            // anything else, including null, gives "asc".
            return string.Equals((sOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
        }

    }
}
