/*
 * Builds the signed-in user's details from the login cookie every time loginUserInfo is read, and
 * copies the user ID and role ID into session. The getter calls UsLoadDefault, which rebuilds
 * _loginUserInfo from the cookie's subkeys only when UserBasePage.UsReadLoginCookies returns
 * non-null; otherwise the previous instance is kept. getURL gives the URL-encoded address of the
 * current request, which derived header controls embed as a return link.
 */
using System;

using LanviRen.Extend.vip.jwc;
using LanviRen.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.vip.exam
{
    public class examusercontrol : jwcusercontrol
    {

        /// <summary>
        /// Starts as an empty instance, so loginUserInfo returns an object with no user ID rather
        /// than null when no login cookie is found.
        /// </summary>
        TB_LoginUserInfo _loginUserInfo = new TB_LoginUserInfo();

        /// <summary>
        /// 登录用户信息 Cookies 名及其字段名（与 jpcusercontrol 读取的相同）
        /// </summary>
        protected string UserLogin = TConstValue.SYS_USERINFO_COOKIES;
        /// <summary>
        /// Subkey names inside the login cookie; ID and name are read unconditionally, the rest
        /// only when present.
        /// </summary>
        protected string cookieUserID = "sUserID";
        protected string cookieUserName = "sUserName";
        protected string cookPUserDepartmentID = "sPUserDepartmentID";
        protected string cookieUserRoleID = "sRoleID";
        protected string cookieDeptID = "sDeptID";
        protected string cookieUserDutyID = "sPostID";

        public TB_LoginUserInfo loginUserInfo
        {
            get
            {
                // The cookie is re-parsed and session rewritten on every read, so repeated reads
                // in one request repeat that work.
                UsLoadDefault();
                return _loginUserInfo;
            }
            set
            {

            }
        }

        /// <summary>
        /// 加载登录信息
        /// </summary>
        public void UsLoadDefault()
        {
            //Cookies
            if (UserBasePage.UsReadLoginCookies(Request) != null)
            {
                try
                {
                    // A fresh instance keeps values from an earlier read from surviving when an
                    // optional subkey is now absent.
                    _loginUserInfo = new TB_LoginUserInfo();
                    // No null check here: a missing ID or name subkey throws, the empty catch ends
                    // reading at that point, and the later fields stay unset.
                    _loginUserInfo.sUserID = Request.Cookies[this.UserLogin][this.cookieUserID].ToString();
                    _loginUserInfo.sUserName = Request.Cookies[this.UserLogin][this.cookieUserName].ToString();
                    // UrlDecode turns escapes back into characters, e.g. "a+b" becomes "a b".
                    _loginUserInfo.sUserName = System.Web.HttpUtility.UrlDecode(_loginUserInfo.sUserName);

                    object objTemp = Request.Cookies[this.UserLogin][this.cookPUserDepartmentID];
                    if (objTemp != null)
                    {
                        _loginUserInfo.sPUserDepartmentID = objTemp.ToString();
                    }
                    objTemp = Request.Cookies[this.UserLogin][this.cookieUserRoleID];
                    if (objTemp != null)
                    {
                        _loginUserInfo.sRoleID = objTemp.ToString();
                    }
                    objTemp = Request.Cookies[this.UserLogin][this.cookieDeptID];
                    if (objTemp != null)
                    {
                        _loginUserInfo.sDeptID = objTemp.ToString();
                    }
                    objTemp = Request.Cookies[this.UserLogin][this.cookieUserDutyID];
                    if (objTemp != null)
                    {
                        _loginUserInfo.sPostID = objTemp.ToString();
                    }
                    // This subkey name is a literal rather than one of the fields above.
                    objTemp = Request.Cookies[this.UserLogin]["sLoginID"];
                    if (objTemp != null)
                    {
                        _loginUserInfo.sLoginID = objTemp.ToString();
                    }

                }
                catch (Exception ex)
                { }
                // Always true, since the instance was created before the try, so session is
                // written even when reading stopped partway.
                if (_loginUserInfo != null)
                {
                    Session["UserID"] = _loginUserInfo.sUserID;
                    Session["UserRoleID"] = _loginUserInfo.sRoleID;
                }
            }
        }
        /// <summary>
        /// 获取当前的URL
        /// </summary>
        /// <returns></returns>
        public string getURL()
        {
            string sURL = "";
            // AbsoluteUri includes the query string, so the return link reproduces the exact page.
            sURL = System.Web.HttpContext.Current.Request.Url.AbsoluteUri;
            sURL = System.Web.HttpContext.Current.Server.UrlEncode(sURL);
            return sURL;
        }
    }
}
