/*
 * Lists the visible articles of one navigation section in a repeater, ten per page, and builds a
 * breadcrumb to the section's parent. Page_Load calls UsLoadDefault before BindRepeater on the
 * first request. That order matters because BindRepeater filters by the sCID that UsLoadDefault
 * resolves.
 */
using System;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extjpcourse;
using Us.Entity.Extend;
using Us.FrameWork;


namespace LanviRen.Extend.vip.jwc
{
    /// <summary>
    /// 页   面： 17、文章列表页面。提供该栏目相关文章的展示、分页操作
    /// </summary>
    public class jwcarticlelist : jwcuserpage
    {

        #region 变量定义
        public string sLink = "";
        public string sNID = "";     //当前导航ID、所属课程ID
        public string sCID = "";     //当前导航项ID
        public string sCourseID = "";  //课程ID
        public string sURL = "";    //当前页面URL
        public string sPage = "1";        //当前页面
        public string sPageAll = "1";        //总记录数
        public string status = "";    //查询参数
        TB_ExtJPCourseArticleService articleService = new TB_ExtJPCourseArticleService();
        TB_ExtJPCourseArticle entity = new TB_ExtJPCourseArticle();

        TB_ExtJPCourseNavigationService navigationService = new TB_ExtJPCourseNavigationService();
        public TB_ExtJPCourseNavigation entityNav1 = new TB_ExtJPCourseNavigation();
        public string sNav = "";

        protected jwcusertop jwcusertop1;
        protected jwcuserleft jwcuserleft1;
        protected Repeater rptInfo;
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
                UsLoadDefault();
                BindRepeater();

                sURL = this.Request.Url.ToString();
            }
        }
        /// <summary>
        /// 加载页面基本信息
        /// </summary>
        protected void UsLoadDefault()
        {
            sNID = Request.Params["sNID"] ?? "";              //栏目ID
            sCID = Request.Params["sCID"] ?? "";              //导航项ID

            sNID = this.UsToolsBadCharSQL(sNID);
            sCID = this.UsToolsBadCharSQL(sCID);
            // A request with only sNID lists that section itself; when sCID is given, sCID is the
            // section listed and sNID its parent.
            if (string.IsNullOrEmpty(sCID))
            {
                sCID = sNID;
            }
            entityNav1.sNID = sCID;
            entityNav1 = navigationService.GetEntityByEntitySQL(entityNav1);
            // Follows the same breadcrumb rule as the article page: link to a parent other than
            // "-1", cleared if the parent lookup returns this same section.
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
        }

        protected override void BindRepeater()
        {
            sPage = Request.Params["Page"] ?? "1";                  //分页
            status = Request.Params["status"] ?? "";                //查询条件
            // The page index comes from the Page parameter, defaulting to 1, after
            // UsToolsMath_IsInt; Convert.ToInt32 below throws if that result is not numeric.
            sPage = this.UsToolsMath_IsInt(sPage);
            status = this.UsToolsBadCharSQL(status);
            entity.sNID = sCID;
            entity.sIsShow = "1";

            PaginationPage m_paginationPage = new PaginationPage();
            m_paginationPage.iPageIndex = Convert.ToInt32(sPage);
            m_paginationPage.iPageSize = 10;
            // GetList fills the pagination object with the requested page's rows and the total
            // record count, and returns zero on success.
            int rb = articleService.GetList(entity, ref m_paginationPage);
            // On any other result the repeater stays unbound and sPageAll keeps its initial "1".
            if (rb == 0)
            {
                rptInfo.DataSource = m_paginationPage.dt;
                sPageAll = m_paginationPage.iRecordCount.ToString();
                rptInfo.DataBind();
            }
        }
        #endregion


    }
}
