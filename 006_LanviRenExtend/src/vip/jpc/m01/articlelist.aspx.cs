/*
 * Lists the articles under one course navigation node, ten per page. On the first request
 * UsLoadDefault reads and filters id, cid and cs, loads the course for the header and footer
 * controls, resolves the node for cid and builds the breadcrumb link. BindRepeater then pages that
 * node's articles with sIsShow "1" into rptInfo. Two redirects shorten the path: a node named 菜单文章
 * sends the visitor to architecture.aspx, and a result of exactly one article jumps straight to
 * article.aspx.
 */
using Aspose.Words;
using Aspose.Words.Tables;
using System;
using System.Security.Policy;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.Entity;
using Us.BLL;
using Us.BLL.Extend.extjpcourse;
using Us.Entity.Extend;
using LanviRen.Extend.vip.jpc;

namespace LanviRen.Extend.vip.jpc.m01
{
    /// <summary>
    /// 文章列表-页面端
    /// </summary>
    public class articlelist : jpcuserpage
    {
        #region [====属性定义====]

        /// <summary>
        /// 菜单文章接口
        /// </summary>
        TB_ExtJPCourseArticleService bllInfo = new TB_ExtJPCourseArticleService();

        /// <summary>
        /// 菜单文章实体
        /// </summary>
        public TB_ExtJPCourseArticle entity = new TB_ExtJPCourseArticle();

        /// <summary>
        /// 导航接口
        /// </summary>
        TB_ExtJPCourseNavigationService bllNav = new TB_ExtJPCourseNavigationService();

        /// <summary>
        /// 导航实体
        /// </summary>
        public TB_ExtJPCourseNavigation entityNav = new TB_ExtJPCourseNavigation();

        /// <summary>
        /// 实体
        /// </summary>
        TB_ExtJPCourseNavigation _entityNext = new TB_ExtJPCourseNavigation();

        /// <summary>
        /// 链接控制器
        /// </summary>
        public string sLink = "";
        /// <summary>
        /// 菜单文章ID
        /// </summary>
        public string sNID = "";

        /// <summary>
        /// 菜单分类ID
        /// </summary>
        public string sCID = "";

        /// <summary>
        /// 课程ID
        /// </summary>
        public string sCourseID = "";

        /// <summary>
        /// 当前页面URL
        /// </summary>
        public string sURL = "";

        /// <summary>
        /// 结果页码
        /// </summary>
        public string sPage = "1";

        /// <summary>
        /// 结果总页数
        /// </summary>
        public string sPageAll = "1";

        /// <summary>
        /// 状态信息
        /// </summary>
        public string status = "";

        /// <summary>
        /// 课程接口
        /// </summary>
        TB_ExtJPCourseService bllCourse = new TB_ExtJPCourseService();

        /// <summary>
        /// 课程实体
        /// </summary>
        public TB_ExtJPCourse entityCourse = new TB_ExtJPCourse();

        /// <summary>
        /// 顶部控件
        /// </summary>
        protected musertop musertop1;

        /// <summary>
        /// 文章列表
        /// </summary>
        protected Repeater rptInfo;

        /// <summary>
        /// 底部控件
        /// </summary>
        protected muserfoot muserfoot1;
        #endregion

        #region [====方法定义====]

        #region 页面初载
        /// <summary>
        /// Both loaders run only on the first request. BindRepeater filters by the sCID that
        /// UsLoadDefault replaces, so the two calls must stay in this order.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "推广中心";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
                BindRepeater();
                sURL = Request.Url.ToString();
            }
        }
        #endregion
        #region 数据绑定
        /// <summary>
        /// 数据绑定
        /// </summary>
        protected void UsLoadDefault()
        {
            sNID = Request.Params["id"] ?? "";
            sCID = Request.Params["cid"] ?? "";
            sCourseID = Request.Params["cs"] ?? "";

            sNID = UsToolsBadCharSQL(sNID);
            sCID = UsToolsBadCharSQL(sCID);

            sCourseID = UsToolsBadCharSQL(sCourseID);
            entityCourse.sCourseID = sCourseID;
            entityCourse = bllCourse.GetEntityByEntitySQL(entityCourse);
            musertop1.JPCourse = entityCourse;
            muserfoot1.JPCourse = entityCourse;

            entityNav.sNID = sNID;
            entityNav = bllNav.GetEntityByEntitySQL(entityNav);

            // cid is sent in sIsDel to GetEntityByEntitySQLCID. From here on sCID holds the sNID
            // of the node that lookup returns, not the raw cid parameter.
            _entityNext.sNID = sNID;
            _entityNext.sIsDel = sCID;
            _entityNext = bllNav.GetEntityByEntitySQLCID(_entityNext);
            sCID = _entityNext.sNID;
            if (!string.IsNullOrEmpty(sCID) && sNID != sCID)
            {
                sLink = "<a class='atitle' href='articlelist.aspx?id=" + sCID + "'>" + _entityNext.sNName + "</a>";
            }
            // Response.Redirect ends the response, so for this node BindRepeater is never reached.
            if (_entityNext.sNName == "菜单文章")
            {
                Response.Redirect("architecture.aspx?cs=" + sCourseID);
            }
        }
        #endregion
        #region 列表导航数据绑定
        /// <summary>
        /// 列表导航数据绑定
        /// </summary>
        protected override void BindRepeater()
        {
            sPage = Request.Params["page"] ?? "1";
            status = Request.Params["status"] ?? "";

            // The filtered text is then parsed with Convert.ToInt32 as the page index.
            sPage = UsToolsMath_IsInt(sPage);

            status = UsToolsBadCharSQL(status);
            // Articles are selected by the resolved node id, and only where sIsShow is "1".
            entity.sNID = sCID;
            entity.sIsShow = "1";
            PaginationPage cols = new PaginationPage();
            cols.iPageIndex = Convert.ToInt32(sPage);
            cols.iPageSize = 10;

            // Rows are bound only when GetList returns 0. Any other result leaves the repeater
            // unbound and sPageAll at its default "1".
            int i = bllInfo.GetList(entity, ref cols);
            if (i == 0)
            {
                //绑定文章
                rptInfo.DataSource = cols.dt;
                // sPageAll receives cols.iRecordCount, the record count reported by GetList.
                sPageAll = cols.iRecordCount.ToString();
                rptInfo.DataBind();
                // The query names are crossed: cid carries sNID and id carries sCID. For example,
                // sNID 5, sCID 9 and cs 3 give article.aspx?cid=5&id=9&cs=3&aid=.
                string link = "article.aspx?cid=" + sNID + "&id=" + sCID + "&cs=" + sCourseID + "&aid=";
                // When the result table holds exactly one row, that row's sAID completes the link
                // and the visitor goes straight to the article, e.g. ...&aid=12.
                if (cols.dt.Rows.Count == 1)
                {
                    link += cols.dt.Rows[0]["sAID"].ToString();
                    Response.Redirect(link);
                }
            }
        }
        #endregion

        #endregion
    }
}
