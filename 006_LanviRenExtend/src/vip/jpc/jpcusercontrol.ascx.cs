/*
 * A base class for user controls that supplies the logged-in user and builds HTML fragments for
 * course pages. The user comes from the login cookie, and reading it also copies the user ID and
 * role into Session. The navigation menus come from the rows that TB_ExtJPCourseNavigationService
 * returns for a course ID; each row's sOpenMode decides both the link target and how its URL is
 * rewritten. Other list fragments run SQL through the same service's res object. Resource text is
 * looked up by key and cached in Application state, so every user shares it.
 */
using System;
using System.Data;
using System.Web;
using Us.Entity.Extend;


using Us.FrameWork;
using Us.FrameWork.WebTools;



using Us.BLL.Extend.extjpcourse;
using Us.BLL;
using Us.Entity;

 
namespace LanviRen.Extend.vip.jpc
{
    /// <summary>
    /// 是基类 ， 继承了一些全局的属性跟方法  ， 方便后面的继承使用
    /// </summary>
    public class jpcusercontrol : System.Web.UI.UserControl
    {
        /// <summary>
        /// Starts as an empty instance and is replaced only when a login cookie is found, so
        /// without one the last value stays.
        /// </summary>
        private TB_LoginUserInfo tB_LoginUserInfo = new TB_LoginUserInfo();
        /// <summary>
        /// Shared by the list builders that run SQL; each one overwrites it before its query runs.
        /// </summary>
        private string strsql = "";

        /// <summary>
        /// Every read reloads the user from the cookies, so the value follows the current request.
        /// Assigned values are discarded.
        /// </summary>
        public TB_LoginUserInfo loginUserInfo
        {
            set { }
            get { UsLoadDefault(); return tB_LoginUserInfo; }
        }
        public TB_ExtJPCourse JPCourse = new TB_ExtJPCourse();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UsLoadDefault()
        {
            // With no login cookie nothing changes, and neither the user nor Session is updated.
            if (UserBasePage.UsReadLoginCookies(Request) != null)
            {
                try
                {
                    // A fresh object each time, so fields from an earlier read never carry over.
                    tB_LoginUserInfo = new TB_LoginUserInfo();
                    // sUserID and sUserName are read without a null check. If either is absent,
                    // the exception is swallowed below and the object keeps only what was set
                    // before the failure.
                    tB_LoginUserInfo.sUserID = Request.Cookies[TConstValue.SYS_USERINFO_COOKIES]["sUserID"].ToString();
                    tB_LoginUserInfo.sUserName = Request.Cookies[TConstValue.SYS_USERINFO_COOKIES]["sUserName"].ToString();
                    // The cookie value is URL-decoded so that encoded characters, such as Chinese
                    // names, come back readable.
                    tB_LoginUserInfo.sUserName = HttpUtility.UrlDecode(tB_LoginUserInfo.sUserName);

                    // The remaining keys are optional and are copied only when present, so absent
                    // ones stay at their default.
                    object obj;
                    obj = Request.Cookies[TConstValue.SYS_USERINFO_COOKIES]["sPUserDepartmentID"];
                    if (obj != null)
                    {
                        tB_LoginUserInfo.sPUserDepartmentID = obj.ToString();
                    }
                    obj = Request.Cookies[TConstValue.SYS_USERINFO_COOKIES]["sRoleID"];
                    if (obj != null)
                    {
                        tB_LoginUserInfo.sRoleID = obj.ToString();
                    }
                    obj = Request.Cookies[TConstValue.SYS_USERINFO_COOKIES]["sDeptID"];
                    if (obj != null)
                    {
                        tB_LoginUserInfo.sDeptID = obj.ToString();
                    }
                    obj = Request.Cookies[TConstValue.SYS_USERINFO_COOKIES]["sPostID"];
                    if (obj != null)
                    {
                        tB_LoginUserInfo.sPostID = obj.ToString();
                    }
                    obj = Request.Cookies[TConstValue.SYS_USERINFO_COOKIES]["sLoginID"];
                    if (obj != null)
                    {
                        tB_LoginUserInfo.sLoginID = obj.ToString();
                    }
                }
                catch (System.Exception)
                {
                }
                if (tB_LoginUserInfo != null)
                {
                    // Copies the ID and role into Session so that pages reading Session see the
                    // same user as the cookie.
                    Session[PageConst.LOGINUSERID] = tB_LoginUserInfo.sUserID;
                    Session[PageConst.LOGINUSERROLE] = tB_LoginUserInfo.sRoleID;
                }
                return;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string getURL()
        {
            string retunstr = "";
            // Returns the full URL of the current request, including the scheme, host and query
            // string.
            retunstr = HttpContext.Current.Request.Url.AbsoluteUri;
            return retunstr;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string JPCGetTopURL(string sCourseID)
        {
            string retunstr = "";
            string fenge = "<li>&nbsp;|&nbsp;</li>";
            string content = "<li><a href='{0}' target='{2}'>{1}</a></li>";
            string activestr = "";
            TB_ExtJPCourseNavigationService Nav = new TB_ExtJPCourseNavigationService();
            System.Data.DataTable dt_tmp = new System.Data.DataTable();
            dt_tmp = Nav.JPGGetTopUrl(sCourseID);
            // An empty filter with the sort "OrderBy" returns all rows ordered by that column,
            // ascending.
            System.Data.DataRow[] dtr = dt_tmp.Select("", "OrderBy");
            var jpstr = "";
            jpstr = "";
            foreach (DataRow one in dtr)
            {
                var openmode = one["sOpenMode"].ToString();
                var url = one["sURL"].ToString();
                // ExtJPClass rows point to the generic class page keyed by sCode, and Home rows
                // point to the main page. Any other mode keeps its stored sURL.
                if (openmode == "ExtJPClass")
                {
                    url = "/vip/extjpcourse/ExtJPClass.aspx?sURL=" + one["sCode"].ToString();
                }
                else if (openmode == "Home")
                {
                    url = "/Main.aspx";
                }
                jpstr = GetCurrentUrl(url);

                // The target attribute takes the raw sOpenMode value.
                activestr = string.Format(content, url, one["sTitle"].ToString(), one["sOpenMode"].ToString(), jpstr);
                // Only the last row gets no "|" separator, so three rows produce "A | B | C".
                if (one != dtr[dtr.Length - 1])
                {
                    activestr = activestr + fenge;
                }

                retunstr = retunstr + activestr + "\r\n";
            }
            return "<ul>" + retunstr + "</ul>";
        }

        private string GetCurrentUrl(string url)
        {
            string jpstr = "";
            if (Request.Url.ToString().ToLower().IndexOf(url.ToLower())>0)
            {
                jpstr = "active";
            }
            return jpstr;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string JPCGetTopURLCourse(string sCourseID)
        {
            string retunstr = "";
            string fenge = "";
            string content = "<li><a href='{0}' target='{2}'>{1}</a></li>";
            TB_ExtJPCourseNavigationService Nav = new TB_ExtJPCourseNavigationService();
            System.Data.DataTable dt_tmp = new System.Data.DataTable();
            string jpstr = "";
            dt_tmp = Nav.JPGGetTopUrl(sCourseID);
            System.Data.DataRow[] dtr = dt_tmp.Select("", "OrderBy");
            foreach (DataRow one in dtr)
            {
                var openmode = one["sOpenMode"].ToString();
                var url = one["sURL"].ToString();
                if (openmode == "ExtJPClass")
                {
                    url = "/Vip/extjpcourse/ExtJPClass.aspx?sURL=" + one["sCode"].ToString();
                }
                else if (openmode == "Home")
                {
                    url = "/Main.aspx";
                }
                // Adds the course ID as the first or a later query parameter. With ID 5, "/a.aspx"
                // becomes "/a.aspx?sCourseID=5" and "/b.aspx?x=1" becomes
                // "/b.aspx?x=1&sCourseID=5".
                if (url.IndexOf("?") < 0)
                {
                    url = url + "?sCourseID=" + sCourseID;
                }
                else
                {
                    url = url + "&sCourseID=" + sCourseID;
                }
                                
                jpstr = string.Format(content, url, one["sTitle"].ToString(), one["sOpenMode"].ToString());
                if (one != dtr[dtr.Length - 1])
                {
                    jpstr = jpstr + fenge;
                }

                retunstr = retunstr + jpstr + "\r\n";
            }
            return "<ul>" + retunstr + "</ul>";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string JPCGetFootURL(string sCourseID)
        {
            string retunstr = "";
            string fenge = "<li>&nbsp;|&nbsp;</li>";
            string content = "<li><a href='{0}' target='{2}'>{1}</a></li>";
            TB_ExtJPCourseNavigationService Nav = new TB_ExtJPCourseNavigationService();
            content = "<li><a href='{0}' target='{2}'>{1}</a></li>";
            System.Data.DataTable dt_tmp = new System.Data.DataTable();
            dt_tmp = Nav.JPGGetTopUrl(sCourseID);
            // Only rows whose OrderBy is above 9 form the footer. No sort expression is given
            // here, so they keep the table's order.
            System.Data.DataRow[] dtr = dt_tmp.Select("OrderBy>9");
            var activestr = "";
            foreach (DataRow one in dtr)
            {
                var openmode = one["sOpenMode"].ToString();
                var url = one["sURL"].ToString();

                if (openmode == "ExtJPClass")
                {
                    url = "/vip/extjpcourse/ExtJPClass.aspx?sURL=" + one["sCode"].ToString();
                }
                else if (openmode == "Home")
                {
                    url = "/Main.aspx";
                }
                activestr = string.Format(content, url, one["sTitle"].ToString(), one["sOpenMode"].ToString());
                if (one != dtr[dtr.Length - 1])
                {
                    activestr = activestr + fenge;
                }
                // Unlike the top menus, no line break is added between items.
                retunstr += activestr;
            }
            return "<ul>" + retunstr + "</ul>";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string JPCGetIndexType()
        {
            string retunstr = "";
            string fenge = "";
            fenge = "<h2><span>&nbsp;</span>{0}<a href='{1}' ><span>进入{2}</span></a></h2>";
            // This second assignment replaces the first template, so only "<h2{0}>{1}</h2>" is
            // used.
            fenge = "<h2{0}>{1}</h2>";
            string output = "";
            System.Data.DataTable dt_tmp = new System.Data.DataTable();
            TB_ExtJPCourseNavigationService Nav = new TB_ExtJPCourseNavigationService();
            // Reads the global entries with sJPCourseID '-1' for the key LearnTableCandDflag,
            // ordered by sSortID.
            var strsql = " select * from tb_extjpparameter where   sVKey in ('LearnTableCandDflag') and sJPCourseID ='-1'  order by sSortID asc";
            Nav.res.ExecuteSQL(strsql, ref dt_tmp);
            System.Data.DataRow[] dtr = dt_tmp.Select();
            string title = "";
            string style = "";
            string url = "";

            foreach (DataRow one in dtr)
            {
                title = one["sVName"].ToString();
                // sVName is used both as the heading text and as the CSS background value.
                style = " style='background:" + one["sVName"].ToString() + "'";
                url = one["sVName"].ToString();
                output = string.Format(fenge, style, title, url);

                retunstr = retunstr + output;
            }
            // With no rows the loop never runs and an empty string is returned.
            return retunstr ?? "";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string JPCGetProfessionalURL(int iCount, int iLength)
        {
            string retunstr = "";
            string fenge = "<li>&nbsp;|&nbsp;</li>";

            fenge = "<li><a href='{0}' target='_blank' title='{1}'>[<span>{3}</span>] {2}</a></li>";
            string output = "";
            System.Data.DataTable dt_tmp = new System.Data.DataTable();
            TB_ExtJPCourseNavigationService Nav = new TB_ExtJPCourseNavigationService();
            // "limit 0,n" returns the first n rows of the ordered result.
            strsql = " select * from  tb_extjpinformation where   sBelongtoColumn='首页知识库'  order by sSortID desc limit 0," + iCount.ToString() + " ";
            Nav.res.ExecuteSQL(strsql, ref dt_tmp);
            System.Data.DataRow[] dtr = dt_tmp.Select();
            string l_num = "";
            string title = "";
            int iIndex = 0;
            foreach (DataRow one in dtr)
            {
                iIndex++;
                // Items are numbered from 1, and the number appears in brackets before the title.
                l_num = iIndex.ToString();
                title = one["sInfoTitle"].ToString();
                title = UsToolsStringLengthTitle(title, iLength);
                // Each item links to the information content page by sID. The tooltip argument is
                // an empty string.
                output = string.Format(fenge, "/vip/extjpcourse/ExtJPInformationContent.aspx?sID=" + one["sID"].ToString(), "", title, l_num);

                retunstr = retunstr + output;
            }
            return "<ul>" + retunstr + "</ul>";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string JPCGetCourseWareUser(int iLength)
        {
            string retunstr = "";
            string fenge = "<li>&nbsp;|&nbsp;</li>";

            fenge = "<li><a href='/vip/cc/viewuserrecord.aspx' target='_blank' title='{0}'>[<span>{2}</span>] {1}</a></li>";
            string output = "";
            System.Data.DataTable dt_tmp = new System.Data.DataTable();
            TB_ExtJPCourseNavigationService Nav = new TB_ExtJPCourseNavigationService();
            // The left join keeps records that have no matching sKPID; for those, sKPState reads
            // as an empty string.
            strsql = "select a.*,b.sKPState from tb_courseware_classlearn a left join tb_courseware_kp b on a.sKPID=b.sKPID order by a.iBeginTime desc limit 0,8";
            Nav.res.ExecuteSQL(strsql, ref dt_tmp);
            System.Data.DataRow[] dtr = dt_tmp.Select();
            string l_num = "";
            string title = "";
            string state = "";
            int iIndex = 0;
            foreach (DataRow one in dtr)
            {
                iIndex++;
                l_num = iIndex.ToString();
                title = one["sClassName"].ToString();
                state = one["sKPState"].ToString();
                title = UsToolsStringLengthTitle(title, iLength);
                // The truncated class name goes only into the title attribute. The visible text is
                // the bracketed number followed by the state.
                output = string.Format(fenge, title, state, l_num);
                retunstr = retunstr + output;
            }
            return "<ul>" + retunstr + "</ul>";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string UsToolsStringLengthTitle(string sName, int iLength)
        {
            if (sName.Length > iLength)
            {
                sName = sName.Substring(0, iLength);
            }
            return sName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetExtResources(string REnglish)
        {
            string retunstr = "";
            var key = "ExtResources_" + REnglish;
            // A cache hit skips the database. Application state is shared by all users and lives
            // until the application restarts.
            if (Application[key] != null)
            {
                retunstr = Application[key].ToString();
            }
            else
            {
                TB_ExtResourcesService _TB_ExtResourcesService = new TB_ExtResourcesService();
                TB_ExtResources _TB_ExtResources = new TB_ExtResources();
                _TB_ExtResources.sREnglish = REnglish;
                // The entity found by sREnglish replaces the probe object, and its sRResources
                // becomes the result.
                _TB_ExtResources = _TB_ExtResourcesService.GetEntityByEntitySQL(_TB_ExtResources);
                retunstr = _TB_ExtResources.sRResources;
                // If the stored text is null, null is cached, so the check above sends later calls
                // back to the database.
                Application[key] = retunstr;
            }
            return retunstr;
        }
    }
}
