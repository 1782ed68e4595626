/*
 * Builds HTML fragments for course pages from the navigation and article tables: the header menu
 * with second-level submenus, plain article lists, and a menu of a section's child entries.
 * JWCGetTopURL gets the course's navigation rows once from JPGGetTopUrl and filters them in
 * memory. GetNavigationUrl, GetActiveClass and GetSubMenu turn those rows into links, highlight
 * markup and submenus. The two UsGetArticleList overloads run their own SQL through an article
 * service's dbTools, and use GetArticleUrl or GetNavigationLinkUrl to pick each link.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Web.UI;





using Us.Entity;

using System.Data.SqlClient;

using Us.BLL.Extend.extjpcourse;
namespace LanviRen.Extend.vip.jwc
{
    public class jwcusercontrol : LanviRen.Extend.vip.jpc.jpcusercontrol
    {
        /// <summary>
        /// Shared by both UsGetArticleList overloads for running raw SQL.
        /// </summary>
        TB_ExtJPCourseArticleService smallArticleService = new TB_ExtJPCourseArticleService();
        #region JWCGetTopURL 获取jpc header menu
        public string JWCGetTopURL(string sCourseID)
        {
            string returnString = "";
            string sDIV = "";
            string sDIVEnd = "";
            string sHead = "<ul class='head'>";

            sHead = "<ul id='header-nav'>";

            string sFormat = "";
            DataTable dt = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService navService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();
            // All navigation rows for the course come back in one table; both menu levels are cut
            // from it with DataTable.Select.
            dt = navService.JPGGetTopUrl(sCourseID);

            // Top-level entries are those whose sParentID is the string '0'.
            DataRow[] result = dt.Select(" sParentID = '0' ");

            string sSummary = "";
            string sNavi = "";
            string sID = "";
            // For each top-level row it computes the link, the active-state markup and the row's
            // submenu, then formats them through sHead; the outer list opens with sHead and closes
            // with </ul>.
            for (int j = 0; j < result.Length; j++) {
                DataRow dr = result[j];
                sID = dr["sNID"].ToString();
                sNavi = GetNavigationUrl(result[j]);
                sSummary = GetActiveClass(sNavi);

                string subMenu= GetSubMenu(dt , sID);


                sFormat = string.Format( sHead , sNavi ,dr["sNName"].ToString(), sID ?? "",sSummary, subMenu);
                if (j != result.Length - 1)
                {
                    sFormat += sDIV;
                }

                returnString = returnString + sFormat + sDIVEnd;
            }
            return sHead + returnString + "</ul>";
        }
        #endregion

        #region private string GetNavigationUrl(DataRow dr)
        /// <summary>
        /// 一级菜单的URL
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns>一级菜单的URL</returns>
        private string GetNavigationUrl(DataRow dr)
        {
            string returnURL = "";
            string sNRURL = dr[@"sNRURL"].ToString();
            string sReName = dr[@"sNName"].ToString();
            string sKey = dr[@"sNID"].ToString();
            string sIsMulti = dr[@"sChildIS"].ToString();
            // An sNRURL of "0" gives manage.aspx?t= plus the row's sNID, e.g. manage.aspx?t=4 for
            // sNID 4, whether or not sChildIS marks children.
            if (sNRURL == "0")
            {
                sReName = "manage.aspx?t=" + sKey;
                if (sIsMulti != "0")
                {
                    sReName = "manage.aspx?t=" + sKey;
                }
            }
            else if (sNRURL == "box select")
            {
                // The value box select yields an empty link; any other sNRURL returns the row's
                // sNName unchanged.
                sReName = "";
            }
            returnURL = sReName ?? "";
            return returnURL;
        }
        #endregion

        #region private string GetActiveClass(string url)
        /// <summary>
        /// 当前页面对应菜单的样式
        /// </summary>
        /// <param name="url">菜单URL</param>
        /// <returns>菜单样式</returns>
        private string GetActiveClass(string url)
        {
            string returnString = "<li></li>";
            // IndexOf must be above 0, so a match at the very start does not count, and an empty
            // url (IndexOf returns 0) is never active. Both sides are lowercased, so case does not
            // matter.
            if (Request.Url.ToString().ToLower().IndexOf(url.ToLower()) > 0)
            {
                returnString = "<li class='active'></li>";
            }
            return returnString;
        }
        #endregion

        #region 生成二级菜单 private string GetSubMenu(DataTable dt, string sParentID)
        /// <summary>
        /// 生成二级菜单
        /// </summary>
        /// <param name="dt">栏目表</param>
        /// <param name="sParentID">上级栏目ID</param>
        /// <returns>二级菜单</returns>
        private string GetSubMenu(DataTable dt, string sParentID)
        {
            string sMenu = "";
            string sOneMenu = "<a href='{0}'>{1}</a>";
            string sHtmlMenu2 = "<div id='menu{0}'>{1}</div>";
            // Children are rows whose sParentID equals the given id. With none, the result is
            // still a div named menu plus the id, e.g. <div id='menu3'></div>.
            System.Data.DataRow[] drSub = dt.Select(" sParentID = '" + sParentID + "' ");
            string s = "";
            for (int i = 0; i < drSub.Length; i++)
            {
                string url = GetNavigationUrl(drSub[i]);
                // Child links follow the same rules as top-level entries via GetNavigationUrl.
                sMenu += string.Format(sOneMenu, url, drSub[i]["sNName"].ToString());
            }
            s = string.Format(sHtmlMenu2, sParentID, sMenu);
            return s;
        }
        #endregion

        ////////////////////////通过栏目获取文章列表
        #region 加载 文章列表管理 UsGetArticleList(string sNID)
        /// <summary>
        /// 加载 文章列表管理  [传入 NID 只管 NID]
        /// </summary>
        /// <param name="sNID">栏目ID</param>
        /// <param name="iRow">显示几条数据</param>
        /// <param name="iLength">名称显示字符数</param>
        /// <returns>返回列表</returns>
        public string UsGetArticleList(string sNID, int iRow, int iLength)
        {
            string returnString = "";
            string sFormat = "<ul class='list' >";
            string sOneLi = "<li><a href='{0}' title='{1}'>{2}</a></li>";
            string sFormatEnd = "</ul>";
            string sID = "";
            string strWhere = "";
            // An empty or null id lists the first iRow articles of the whole table; otherwise only
            // that id's articles are listed, with quotes doubled before splicing.
            if (string.IsNullOrEmpty(sNID))
            {
                strWhere = "select top " + iRow.ToString() + "  * from tb_extJPCourseArticle order by iOrder";
            }
            else
            {
                strWhere = "select top " + iRow.ToString() + "   * from tb_extJPCourseArticle  where sNID = '" + sNID.Replace("'", "''") + "' order by iOrder ";
            }
            DataTable dt = new DataTable();
            smallArticleService.dbTools.ExecuteSQL(strWhere, ref dt);

            string sString = "";
            string url = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];

                sID = dr[@"sArtTitle"].ToString();
                url = GetArticleUrl(dr);
                // The shortened title fills both the title attribute and the link text.
                sID = UsToolsStringLengthTitle(sID, iLength);

                sString = string.Format(sOneLi, url , sID, sID );

                returnString = returnString + sString;
            }
            //
            return sFormat + returnString + sFormatEnd;
        }
        #endregion

        #region private string GetArticleUrl(DataRow dr)
        /// <summary>
        /// 转换列表 URL 只是链接
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns></returns>
        private string GetArticleUrl(DataRow dr)
        {
            string returnString = "";
            string sRURL = dr[@"sArtURL"].ToString();
            string sONName = dr["sArtID"].ToString();
            string sKey = dr[@"sNID"].ToString();
            // An empty sArtURL falls back to the article page, e.g. sArtID 12 gives
            // manage.aspx?n=12; a stored URL is used unchanged.
            if (string.IsNullOrEmpty(sRURL))
            {
                sRURL = @"manage.aspx?n=" + sONName ;
            }

            returnString = sRURL;
            return returnString;
        }
        #endregion

        #region GetNavigationLinkUrl 转换列表
        /// <summary>
        /// 转换列表[二级菜单]
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns></returns>
        private string GetNavigationLinkUrl(System.Data.DataRow dr)
        {
            string returnURL = "";
            string sURL = dr[@"sNName"].ToString();
            string sParent = dr[@"sNID"].ToString();
            string sKey = dr[@"sNID"].ToString();
            string sIsMulti = dr[@"sChildIS"].ToString();
            // A non-"0" sChildIS replaces the t part of the fallback link: sNID 5 with sChildIS 3
            // gives manage.aspx?t=3&s=5.
            if (sIsMulti != "0")
            {
                sParent = sIsMulti;
            }
            // The fallback only applies when sNName is empty; otherwise the name itself is
            // returned as the link.
            if (string.IsNullOrEmpty(sURL))
            {
                sURL = "manage.aspx?t=" + sParent + "&s=" + sKey;
            }
            returnURL = sURL;
            return returnURL;
        }
        #endregion

        #region 通过栏目获取文章列表
        /// <summary>
        /// 加载 文章列表管理  [传入 NID 只管 NID]
        /// </summary>
        /// <param name="sNID">栏目ID</param>
        /// <param name="sCID">当前选中栏目ID</param>
        /// <param name="NavName">栏目名称,用C#外部参数传出</param>
        /// <returns></returns>
        public string UsGetArticleList(string sNID, string sCID, ref string NavName)
        {
            string returnString = "";

            string sFormat = "";
            string sOneLi = "<li ><a class='{0}' href='{1}'>{2}</a></li>";
            string sFormatEnd = "";
            string sID = "";
            string strWhere = "";
            string sSafeNID = (sNID ?? "").Replace("'", "''");

            // The union returns the children of sNID plus the sNID row itself, without duplicate
            // rows, all ordered by iOrder.
            strWhere = @" select rs.* from (
                        select * from tb_extJPCourseNavigation 
                        where sParentId = '" + sSafeNID + @"' and sNID is not null
                        union 
                        select * from tb_extJPCourseNavigation where sNID ='" + sSafeNID + @"'
                        ) rs order by iOrder ";
            DataTable dt = new DataTable();
            smallArticleService.dbTools.ExecuteSQL(strWhere, ref dt);



            string sString = "";
            string url = "";
            string sCssName = "box";
            string sTempID = "";
            for (int i = 0; i < dt.Rows.Count; )
            {
                DataRow dr = dt.Rows[i]; 
                sID = dr[@"sNName"].ToString();
                url = GetNavigationLinkUrl(dr);
                sTempID = dr[@"sNID"].ToString();

                // The entry matching sCID gets the box select class, marking the current item.
                if (sTempID == sCID)
                {
                    sCssName = "box select";
                }
                else
                {
                    sCssName = "box";
                }

                // The sNID row itself is not listed; its name is passed out through NavName. If
                // that row is missing, NavName keeps the caller's value.
                if (sTempID == sNID)
                {
                    NavName = sID;
                }
                else
                {
                    sString = string.Format(sOneLi, sCssName, url, sID);
                    returnString = returnString + sString;
                }

                i++;
            }
            //
            return sFormat + returnString + sFormatEnd;
        }



        #endregion 

    }
}
