/*
 * Renders the child entries of one navigation node as an HTML block of boxes, each with a
 * manage.aspx link and a short list of that entry's articles. On the first request, Page_Load
 * reads the node id from the nid parameter and calls GetTypeArticle. GetTypeArticle calls
 * UsLoadArtitcle to fill the shared entity list from two SQL queries, then lays the entries out
 * one or two per row. The finished markup is left in the public Html field. Both entity and Html
 * are appended to, so GetTypeArticle is meant to run once per page instance.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Collections.Generic;

using Us.BLL.Extend.extjpcourse;
using Us.Entity.Extend;

namespace LanviRen.Extend.vip.jwc
{
    public class jwcarticletype : jwcuserpage
    {
        /// <summary>
        /// Used only for its dbTools, which runs the raw SQL queries in UsLoadArtitcle.
        /// </summary>
        TB_ExtJPCourseArticleService smallArticleService = new TB_ExtJPCourseArticleService();
        /// <summary>
        /// Filled by UsLoadArtitcle in iOrder order and read by GetTypeArticle; each item carries
        /// its link in sNURL and its article list markup in sNInfo.
        /// </summary>
        public List<TB_ExtJPCourseNavigation> entity = new List<TB_ExtJPCourseNavigation>();
        public string Html = "";
       
        #region 网站参数
        /// <summary>
        /// Read from the nid request parameter; when the parameter is absent this is an empty
        /// string, and the queries then look for rows whose parent id is empty.
        /// </summary>
        public string NavigationId = "";
        #endregion

        protected jwcusertop jwcusertop1;
        protected jwcuserleft jwcuserleft1;
        protected jwcuserfoot jwcuserfoot1;

        #region 页面载入 protected void Page_Load(object sender, EventArgs e)
        //页面载入
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip loading, so Html is only filled on the first request of the page.
            if (!Page.IsPostBack)
            {
                //载入用户基本信息
                UsShowDefaultInfo();
                NavigationId = Request.Params["nid"] ?? "";
                // The return value is not kept; the markup is read from Html, which GetTypeArticle
                // overwrites with the same string it returns.
                GetTypeArticle(NavigationId);
            }
        }
        #endregion

        #region 获取 栏目分类下的文章 项目成果 论文专著 学术架构 public string GetTypeArticle(string sParentID)
        public string GetTypeArticle(string sParentID)
        {
            string sReturn = "";
            UsLoadArtitcle(sParentID);
            string sFormatOneArt = "<li><span><a href='{0}' target='_parent'>{1}</a></span><p>{2}</p></li>";
            string sFormatOneAll = "<div class='box'><ul>{0}</ul></div>";
            string sFormatMore = "<div class='box'><ul>{0}</ul><ul>{1}</ul></div>";

            //奇数需要计算新长度
            int iCt = entity.Count;
            // Rounds half the count up: 5 entries give 6, then 3 rows, pairing indexes 0–1, 2–3
            // and 4 alone; 4 entries give 2 rows.
            if (iCt % 2 != 0)
            {
                iCt++;
            }
            iCt = iCt / 2;//奇数使用新长度
            //需要展示的HTML
            string sOneArt = "";
            string sOneArt1 = "";
            string sOneTemp = "";
            bool bShowTwo = true;
            // Three or fewer entries are shown one per row instead, so iCt becomes the full count;
            // with no entries neither loop runs and the result is an empty box wrapper.
            if (entity.Count <= 3)
            {
                bShowTwo = false;
                iCt = entity.Count;
            }

            if (bShowTwo)
            {
                //两个一排
                for (int i = 0; i < iCt; i++)
                {
                    sOneArt = "";
                    sOneArt1 = "";
                    sOneTemp = "";
                    // Row i starts at entry 2*i; the bounds check below leaves the second list
                    // empty for the last row of an odd count.
                    int iIndex = i * 2;
                    TB_ExtJPCourseNavigation one = entity[iIndex];
                    //第一个成果
                    sOneArt = string.Format(sFormatOneArt, one.sNURL, one.sNName, one.sNInfo);
                    //第二个成果
                    if (iIndex + 1 < entity.Count)
                    {
                        TB_ExtJPCourseNavigation two = entity[iIndex + 1];
                        sOneArt1 = string.Format(sFormatOneArt, two.sNURL, two.sNName, two.sNInfo);
                    }
                    // Each pair becomes its own box div holding two lists, appended to Html.
                    sOneTemp = string.Format(sFormatMore, sOneArt, sOneArt1);
                    Html = Html + sOneTemp;
                }
            }
            if (!bShowTwo)
            {
                // Single-column items use a variant of the item markup with an empty b element
                // between the link and the text.
                sFormatOneArt = "<li><span><a href='{0}' target='_parent'>{1}</a></span><b></b><p>{2}</p></li>";
                sFormatOneAll = "<div class='box'><ul>{0}</ul></div>";
                sFormatMore = "<div class='box'><ul>{0}</ul></div>";
                //一个一排
                for (int i = 0; i < iCt; i++)
                {
                    sOneArt = "";
                    sOneArt1 = "";
                    sOneTemp = "";
                    int iIndex = i;
                    TB_ExtJPCourseNavigation one = entity[iIndex];
                    //第一个成果
                    sOneArt = string.Format(sFormatOneArt, one.sNURL, one.sNName, one.sNInfo);

                    // In this branch sFormatMore has one placeholder, so each entry gets its own
                    // one-list box.
                    sOneTemp = string.Format(sFormatMore, sOneArt);
                    Html = Html + sOneTemp;
                }
            }
            // Wraps everything in an outer box; Html is replaced so it holds the wrapped form, the
            // same as the return value.
            sReturn = string.Format(sFormatOneAll, Html);
            Html = sReturn;
            return sReturn;

        }
        #endregion

        #region  加载文章列表:显示文章 括导航名称-文章--文章简介  UsLoadArtitcle(sParentID); protected void UsLoadArtitcle(string sParentID)
        /// <summary>
        /// Loads the navigation entries under sParentID and builds a manage.aspx link for each one,
        /// plus an HTML list of up to seven of its articles. The results are appended to entity.
        /// </summary>
        protected void UsLoadArtitcle(string sParentID)
        {
            // Single quotes are doubled before the id is spliced into both SQL strings, so a'b
            // becomes a''b.
            string sSafeParentID = (sParentID ?? "").Replace("'", "''");
            sSQL = @"select * from tb_extJPCourseNavigation where sParentId='" + sSafeParentID + "' order by iOrder";
            DataTable dtNav = new DataTable();
            smallArticleService.dbTools.ExecuteSQL(sSQL, ref dtNav);

            DataTable dtArt = new DataTable();
            // Articles are fetched once for the whole parent via sNParentID and split per entry
            // later with DataTable.Select, instead of one query per entry.
            sSQL = @"select * from tb_extJPCourseArticle where sNParentID='" + sSafeParentID + "' order by iOrder";
            smallArticleService.dbTools.ExecuteSQL(sSQL, ref dtArt);

            string sOneHtml = "";
            string sNowId = "";

            //默认提取项目数
            int iRow = 7;
            // Title limit passed to UsToolsStringLengthTitle is 20, or 45 with three or fewer
            // entries; that threshold matches the one that switches GetTypeArticle to its
            // one-per-row layout. iRow stays 7 either way.
            int iLength = 20;
            if (dtNav.Rows.Count <= 3)
            {
                iRow = 7;
                iLength = 45;
            }

            for (int i = 0; i < dtNav.Rows.Count; i++)
            {
                TB_ExtJPCourseNavigation oneNav = new TB_ExtJPCourseNavigation();

                sNowId = dtNav.Rows[i]["sNID"].ToString();

                DataRow[] drResult = dtNav.Select("sNID=" + sNowId + "");
                if (drResult.Length != 0)
                {
                    oneNav = smallArticleService.dbTools.DataRowToEntity(drResult[0], oneNav) as TB_ExtJPCourseNavigation;

                    // Child entries link with their parent as t and themselves as s: parent 2, id
                    // 7, course 1 give manage.aspx?t=2&s=7&cid=1. A top-level entry (parent "0")
                    // gives manage.aspx?t=7&cid=1.
                    if (oneNav.sParentID != "0")
                    {
                        oneNav.sNURL = "manage.aspx?t=" + oneNav.sParentID + "&s=" + oneNav.sNID + "&cid=" + oneNav.sCourseID;
                    }
                    else
                    {
                        oneNav.sNURL = "manage.aspx?t=" + oneNav.sNID + "&cid="+ oneNav.sCourseID;
                    }

                    // Only this entry's articles, already in iOrder order from the query; with
                    // none, sNInfo is empty but the entry is still added.
                    DataRow[] drArt = dtArt.Select("sNID=" + sNowId + "");
                    if (drArt.Length == 0)
                    {
                        oneNav.sNInfo = "";
                    }
                    else
                    {
                        string sFomartOneHtml = "";
                        sFomartOneHtml = @"<li><span><p><a href='{2}' target='_parent'>{1}</a></p><p>{3}</p></span><b>{1}</b><p>{4}</p></li>";
                        sFomartOneHtml = @"<li ><a href='{0}' target='_parent'>{1}</a></li>";
                        string sTle = "", sTle1 = "";
                        string sArURl = "";
                        string sTitle = "";
                        int iShow = iRow;
                        // Caps the list at iRow: 10 articles show the first 7, while 3 articles
                        // show all 3.
                        if (drArt.Length < iShow)
                        {
                            iShow = drArt.Length;
                        }
                        for (int index = 0; index < iShow; index++)
                        {
                            DataRow oneDr = drArt[index];
                            string sURL = "manage.aspx?t=1";
                            // Same t, s and cid rules as the entry link, plus n set to the
                            // article's sArtID.
                            if (oneNav.sParentID != "0")
                            {
                                sURL = "manage.aspx?t=" + oneNav.sParentID + "&s=" + oneNav.sNID + "&cid="+ oneNav.sCourseID + "&n=" + oneDr["sArtID"].ToString();
                            }
                            else
                            {
                                sURL = "manage.aspx?t=" + oneNav.sNID + "&cid="+ oneNav.sCourseID + "&n=" + oneDr["sArtID"].ToString();
                            }
                            sTitle = oneDr["sArtTitle"].ToString();
                            sTitle = UsToolsStringLengthTitle(sTitle, iLength);
                            sTle1 = oneDr["sArtInfo"].ToString();
                            sTitle = "[" + sTle1 + "]-" + sTitle + "";

                            sTle = oneDr["sArDate"].ToString();
                            sTle = UsToolsDateFormatMD(sTle);

                            // Each item is a link to sURL whose text is the untruncated sArtTitle.
                            sTle1 = string.Format(sFomartOneHtml,  sURL , oneDr["sArtTitle"].ToString(), sTitle, sTle);

                            sArURl = sArURl + sTle1;
                        }

                        // This wrapped list ends up inside the p element of the entry's box in
                        // GetTypeArticle.
                        oneNav.sNInfo = "<ul>";
                        oneNav.sNInfo += sArURl;
                        oneNav.sNInfo += "</ul>";
                    }

                    // Only entries whose sNID was found again by Select are added.
                    entity.Add(oneNav);
                }
            }
        }
        #endregion

    }
}
