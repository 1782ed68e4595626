/*
 * On the first request, the page reads a pipe-separated setting through GetExtResources and loads
 * the listed course navigation sections with their visible articles. It exposes the results in
 * public fields for the markup. UsLoadDefaultNavAtitcle runs two queries over the same ID list,
 * then walks the IDs in their given order. For each ID it picks the matching section row and
 * article rows and turns those articles into one HTML snippet. The row-limit and title-length
 * settings are comma lists read by position, so the i-th entry of each applies to the i-th section
 * ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Us.BLL.Extend.extjpcourse;
using Us.Entity.Extend;

namespace LanviRen.Extend.vip.jwc
{
    public class index : jwcuserpage
    {
        #region 变量定义
        TB_ExtJPCourseService courseService = new TB_ExtJPCourseService();
        public TB_ExtJPCourse entityCourse = new TB_ExtJPCourse();
        /// <summary>
        /// Gets one entry per listed ID that has a section row, in the order of the ID list; IDs
        /// with no matching row add nothing.
        /// </summary>
        public List<TB_ExtJPCourseNavigation> entity = new List<TB_ExtJPCourseNavigation>();
        /// <summary>
        /// Set to the first ID of the list once loading runs, whether or not that section exists;
        /// otherwise it stays "-1".
        /// </summary>
        public string iNavID = "-1";
        public string sCourseID = "";

        /// <summary>
        /// Request URL with the page path removed, filled on the first load only.
        /// </summary>
        public string sBaseURL = "";

        protected jwcusertop jwcusertop1;
        protected jwcuserfoot jwcuserfoot1;
        #endregion
        #region 事件——初始化、Init、Load
        /// <summary>
        /// 页面加载：Page_Load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                string sResources = GetExtResources("384");     //这里的ID根据具体位置而定
                // The three parts are the section IDs, the per-section article row limits and the
                // per-section title lengths; fewer than three parts makes the indexing below
                // throw.
                string[] aResources = sResources.Split('|');
                UsLoadDefaultNavAtitcle(aResources[0], aResources[1], aResources[2]);
                // Everything before "vip/jwc/index.aspx" in the request URL is kept, giving the
                // site base address.
                sBaseURL = Request.Url.ToString().Replace("vip/jwc/index.aspx", "");
            }
        }

        /// <summary>
        /// 加载导航栏目及其文章列表
        /// </summary>
        protected void UsLoadDefaultNavAtitcle(string sCourseNavID, string sRow, string sLength)
        {
            string sNavID = "-1";
            // Both lists must have at least as many entries as there are section IDs, because they
            // are indexed by section position and each entry is parsed with Convert.ToInt32.
            string[] aRow = sRow.Split(',');
            string[] aLength = sLength.Split(',');
            if (!string.IsNullOrEmpty(sCourseNavID))
            {
                sNavID = sCourseNavID;
            }
            // Quotes are doubled first, then each comma-separated ID is wrapped in quotes for the
            // IN list, e.g. "12,15" becomes "'12','15'".
            sNavID = sNavID.Replace("'", "''");
            sNavID = sNavID.Replace(",", "','");
            sNavID = "'" + sNavID + "'";
            #region 加载nav
            // The row order here does not decide output order, because sections are later picked
            // from this table by ID.
            sSQL = "select * from TB_ExtJPCourseNavigation where sNID in(" + sNavID + ") order by IChild,id,sLevel,iOrder,id";
            DataTable dtreturn = new DataTable();
            DataTable dtreturnar = new DataTable();

            this.courseService.dbTools.ExecuteSQL(sSQL, ref dtreturn);
            #endregion
            #region 加载文章列表
            // Only articles with sIsShow '1' are loaded, ordered by iOrder then id, and this order
            // decides which articles fall within each section's row limit.
            sSQL = "select* from TB_ExtJPCourseArticle where sNID in(" + sNavID + ") and sIsShow='1' order by iOrder,id";
            this.courseService.dbTools.ExecuteSQL(sSQL, ref dtreturnar);
            #endregion

            string iTitleHTML = "";
            string sUrl = "";
            // Removes the quotes again so the list splits back into plain IDs, e.g. "'12','15'"
            // gives "12" and "15".
            sNavID = sNavID.Replace("'", "");
            string[] aNavID = sNavID.Split(',');
            for (int i = 0; i < aNavID.Length; i++)
            {
                TB_ExtJPCourseNavigation entityNav = new TB_ExtJPCourseNavigation();

                DataRow[] dr;
                // Looks the section up by ID inside the already loaded table; only the first match
                // is used.
                dr = dtreturn.Select("sNID='" + aNavID[i] + "'");
                #region 添加Nav信息
                if (i == 0)
                {
                    iNavID = aNavID[0];
                }
                if (dr.Length > 0)
                {
                    entityNav = (TB_ExtJPCourseNavigation)EntityMapper.DataRowToEntity(dr[0], entityNav);
                    // A child section links with its parent as sNID and itself as sCID, while a
                    // top-level section (parent "-1") passes only its own ID.
                    if (entityNav.sParentID != "-1")
                    {
                        entityNav.sNURL = "jwcarticlelist.aspx?sNID=" + entityNav.sParentID + "&sCID=" + entityNav.sNID + "&sCourseID=" + entityNav.sCourseID + "";
                    }
                    else
                    {
                        entityNav.sNURL = "jwcarticlelist.aspx?sNID=" + entityNav.sNID + "&sCourseID=" + entityNav.sCourseID + "";
                    }
                    DataRow[] drar = dtreturnar.Select("sNID='" + aNavID[i] + "'");   //读取 每个项目的列表
                    #region 读取该类文章列表 并生成HTML
                    // With no articles the snippet is empty; with exactly one article its stored
                    // sAHTML is used as is instead of a list.
                    if (drar.Length == 0)
                    {
                        entityNav.sNInfo = "";
                    }
                    else if (drar.Length == 1)
                    {
                        entityNav.sNInfo = drar[0]["sAHTML"].ToString();
                    }
                    else
                    {
                        string sTemp = "<tr> {0} <td align=\"left\"  {1} width=\"80%\"><div class=\"divineweicu\">";
                        #region sTemp 改变类型颜色
                        sTemp = "<tr><td align=\"left\" class=\"divitian02a\" title=\"{1}\" width=\"80%\"><div class=\"divineweicu\"><a href=\"{0}\">{2}</a></div></td><td>{3}</td></tr>";
                        // The first section in the list gets the divitian01 class and every later
                        // one divitian02a.
                        if (i == 0)
                        {
                            sTemp = "<tr><td align=\"left\" class=\"divitian01\" title=\"{1}\" width=\"80%\"><div class=\"divineweicu\"><a href=\"{0}\">{2}</a></div></td><td>{3}</td></tr>";
                        }



                        #endregion
                        string atemp = "";
                        string arow = "";
                        string dateString = "";
                        int top = 10;   //最大当前子项目个数
                        // The row limit is this section's entry in the row list, capped by the
                        // article count, e.g. a limit of 5 with 2 articles shows 2 rows.
                        top = Convert.ToInt32(aRow[i]);
                        if (drar.Length < top)
                        {
                            top = drar.Length;
                        }
                        int length = Convert.ToInt32(aLength[i]);
                        for (int ii = 0; ii < top; ii++)
                        {
                            DataRow dr1 = drar[ii];
                            string sT = "jwcarticle.aspx?ID=";
                            if (entityNav.sParentID != "-1")
                            {
                                sT = "jwcarticle.aspx?sNID=" + entityNav.sParentID + "&sCID=" + entityNav.sNID + "&sCourseID=" + entityNav.sCourseID + "&ID=" + dr1["id"].ToString();
                            }
                            else
                            {
                                sT = "jwcarticle.aspx?sNID=" + entityNav.sNID + "&sCourseID=" + entityNav.sCourseID + "&ID=" + dr1["id"].ToString();
                            }
                            // The shown title is cut to this section's length entry, while the
                            // full title goes into the title attribute; the article's sCURL is
                            // carried on a span attribute.
                            dateString = UsToolsStringLengthTitle(dr1["sATitle"].ToString(), length);
                            sUrl = dr1["sCURL"].ToString();
                            dateString = "<span sUrl=\"" + sUrl + "\">" + dateString + "</span>";
                            iTitleHTML = dr1["dtCreateTime"].ToString();
                            // The creation time is reformatted by UsToolsDateFormatMD for the
                            // right-hand column.
                            iTitleHTML = UsToolsDateFormatMD(iTitleHTML);
                            // Placeholders are 0 for the article link, 1 for the full title, 2 for
                            // the shortened title span and 3 for the date.
                            atemp = String.Format(sTemp, sT, dr1["sATitle"].ToString(), dateString, iTitleHTML);
                            arow += atemp;
                        }
                        // All rows of one section are wrapped in a single table that becomes that
                        // section's sNInfo.
                        entityNav.sNInfo = "<table width=\"100%\" border=\"0\" align=\"center\" class=\"fontcolor04\" cellpadding=\"0\" cellspacing=\"0\">";
                        entityNav.sNInfo += arow;
                        entityNav.sNInfo += "</table>";
                    }
                    #endregion
                    entity.Add(entityNav);
                }
                #endregion
            }
        }
        #endregion
    }
}
