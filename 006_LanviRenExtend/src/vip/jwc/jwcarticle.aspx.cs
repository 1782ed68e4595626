/*
 * Shows one course article chosen by the ID query parameter and counts the view. It also fills
 * previous and next links within the same navigation section and a breadcrumb to the parent
 * section. When the article has an external link, the page redirects to it. Page_Load runs
 * UsLoadDefault only on the first request, after UsShowDefaultInfo and the SkyIsGoFunction call.
 * The markup reads the public fields entity, sNav, sLast and sNext.
 */
using System;
using System.Data;
using Us.BLL.Extend.extjpcourse;
using Us.Entity;
using Us.Entity.Extend;

namespace LanviRen.Extend.vip.jwc
{
    /// <summary>
    /// 页   面： 18、发布文章页面。提供页面的内容发布
    /// </summary>
    public class jwcarticle : jwcuserpage
    {

        #region 变量定义
        TB_ExtJPCourseArticleService articleService = new TB_ExtJPCourseArticleService();
        public TB_ExtJPCourseArticle entity = new TB_ExtJPCourseArticle();
        public string sNID = "";         //课程
        public string sCID = "";         //导航栏目
        public string sAID = "";         //文章ID
        TB_ExtJPCourseNavigationService navigationService = new TB_ExtJPCourseNavigationService();
        public TB_ExtJPCourseNavigation entityNav1 = new TB_ExtJPCourseNavigation();

        protected jwcusertop jwcusertop1;
        protected jwcuserfoot jwcuserfoot1;
        #endregion
        #region 事件——初始化、Init、Load

        /// <summary>
        /// 页面加载：Page_Load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "课程中心";
            if (!this.Page.IsPostBack)
            {

                UsShowDefaultInfo();
                SkyIsGoFunction(SkyRegisterModel.精品课程系统17);
                UsLoadDefault();
            }
        }

        /// <summary>
        /// 加载文章显示
        /// </summary>
        protected void UsLoadDefault()
        {
            // The ID is passed through UsToolsBadCharSQL, and an empty result ends the response
            // with no output.
            sAID = Request.Params["ID"] ?? "";

            sAID = this.UsToolsBadCharSQL(sAID);
            if (!string.IsNullOrEmpty(sAID))
            {
                entity.sAID = sAID;
                entity = this.articleService.GetEntityByEntitySQL(entity);
                // A non-empty image path is replaced by a whole table row holding the image, so
                // the markup can write sAImages directly.
                if (!string.IsNullOrEmpty(entity.sAImages))
                {
                    string aa = "";
                    aa += "<tr><td colspan=\"2\" align=\"center\" class=\" spaces\">";
                    aa += "<img border=\"1\" src=\"[sAImages]\"></td></tr>";
                    entity.sAImages = aa.Replace("[sAImages]", entity.sAImages);
                }
                #region 更新aID点击记录
                // The hit count is raised before the redirect check below, so articles with an
                // external link are counted too.
                sSQL = " update TB_ExtJPCourseArticle set iHit=iHit+1 where id='" + UsSqlEscape(entity.sAID) + "'";
                this.articleService.dbTools.ExecuteSQL(sSQL);
                #endregion
                //继续导入导航信息，方便使用

                sCID = entity.sNID;

                // Passes the article's own section, so the previous and next links stay within it.
                UsLoadDefaultLastNext(sAID, entity.sNID);

                entityNav1.sNID = sCID;
                entityNav1 = navigationService.GetEntityByEntitySQL(entityNav1);
                // Only a section with a real parent ("-1" means top level) gets a breadcrumb link
                // to that parent. The link is cleared when the parent lookup returns this same
                // section.
                if (!string.IsNullOrEmpty(entityNav1.sParentID) && entityNav1.sParentID != "-1")
                {
                    TB_ExtJPCourseNavigation entityNav2 = new TB_ExtJPCourseNavigation();
                    entityNav2.sNID = entityNav1.sParentID;
                    entityNav2 = navigationService.GetEntityByEntitySQL(entityNav2);

                    sNav = "<a href=\"jwcarticlelist.aspx?sNID={0}\" target=\"_self\">{1}</a><span> </span> >> ";
                    sNav = String.Format(sNav, entityNav2.sNID, entityNav2.sNName);
                    if (entityNav2.sNID == entityNav1.sNID)
                    {

                        sNav = "";
                    }

                }
                // Redirects to sCURL unless it is empty or "#"; Response.Redirect ends the
                // request, so the article page itself is not rendered.
                if (!string.IsNullOrEmpty(entity.sCURL) && entity.sCURL != "#")
                {
                    //作跳转处理
                    Response.Redirect(entity.sCURL);
                }
            }
            else
            {
                Response.End();
            }

        }
        public string sNav = "";
        /// <summary>
        /// Placeholder text shown when there is no previous or no next article.
        /// </summary>
        public string sLast = "<a>没有文章</a>";
        public string sNext = "<a>没有文章</a>";
        /// <summary>
        /// 上一篇下一篇
        /// </summary>
        public void UsLoadDefaultLastNext(string sAID, string sNID)
        {
            // Previous is the visible article in the same section with the largest id below the
            // current one; next is the one with the smallest id above it.
            string sTemp = "<a href='jwcarticle.aspx?ID={0}'>{1}</a>";
            DataTable dtreturn = new DataTable();
            #region 读取上一篇
            sSQL = "select top 1 id,sATitle from TB_ExtJPCourseArticle where id <'" + UsSqlEscape(sAID) + "' and sIsShow='1' and sNID='" + UsSqlEscape(sNID) + "' order by id desc";
            this.articleService.res.ExecuteSQL(sSQL, ref dtreturn);
            if (dtreturn.Rows.Count > 0)
            {
                sLast = String.Format(sTemp, dtreturn.Rows[0]["ID"].ToString(), dtreturn.Rows[0]["sATitle"].ToString());
            }
            #endregion

            #region 读取下一篇
            sSQL = "select top 1 id,sATitle from TB_ExtJPCourseArticle where id >'" + UsSqlEscape(sAID) + "' and sIsShow='1' and sNID='" + UsSqlEscape(sNID) + "' order by id asc";
            this.articleService.res.ExecuteSQL(sSQL, ref dtreturn);
            if (dtreturn.Rows.Count > 0)
            {
                sNext = String.Format(sTemp, dtreturn.Rows[0]["ID"].ToString(), dtreturn.Rows[0]["sATitle"].ToString());
            }
            #endregion
        }

        /// <summary>
        /// SQL 字符串转义
        /// </summary>
        private static string UsSqlEscape(string sValue)
        {
            // Doubles single quotes so the value fits inside a quoted SQL literal; null becomes an
            // empty string.
            return (sValue ?? "").Replace("'", "''");
        }
        #endregion
    }
}
