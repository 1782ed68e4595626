/*
 * Shows one course article. On the first request it reads id, cid, cs and aid, filters each with
 * UsToolsBadCharSQL, and loads the course, the current navigation node and a second node resolved
 * from cid. The course goes to the header and footer controls. The resolved node, when it differs
 * from the current one, becomes a breadcrumb link to articlelist.aspx. The article is then looked
 * up by aid, and if it carries an external URL the visitor is redirected there instead.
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
    /// 文章详情页面端
    /// </summary>
    public class article : jpcuserpage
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
        /// 底部控件
        /// </summary>
        protected muserfoot muserfoot1;
        #endregion
        #region [====方法定义====]

        #region 页面初载
        /// <summary>
        /// Loading runs only on the first request, not on postbacks. UsShowDefaultInfo comes first,
        /// then UsLoadDefault, and sURL is recorded last, so a redirect inside UsLoadDefault ends
        /// the response before sURL is set.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "推广中心";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
                sURL = Request.Url.ToString();
            }
        }
        #endregion
        #region 数据绑定
        protected void UsLoadDefault()
        {
            // Missing parameters become empty strings rather than null, so later comparisons and
            // entity lookups never receive null.
            sNID = Request.Params["id"] ?? "";
            sCID = Request.Params["cid"] ?? "";
            sCourseID = Request.Params["cs"] ?? "";
            sNID = UsToolsBadCharSQL(sNID);
            sCID = UsToolsBadCharSQL(sCID);

            string sAID = "";
            sAID = Request.Params["aid"] ?? "";
            sAID = UsToolsBadCharSQL(sAID);

            // cs is filtered just before it becomes the course key. The loaded course is handed to
            // both the header and the footer control, so they share one course.
            sCourseID = UsToolsBadCharSQL(sCourseID);
            entityCourse.sCourseID = sCourseID;
            entityCourse = bllCourse.GetEntityByEntitySQL(entityCourse);
            musertop1.JPCourse = entityCourse;
            muserfoot1.JPCourse = entityCourse;

            entityNav.sNID = sNID;
            entityNav = bllNav.GetEntityByEntitySQL(entityNav);

            // The page's id goes into sNID and the cid value travels in sIsDel to
            // GetEntityByEntitySQLCID; afterwards sCID holds the sNID of the returned node, not
            // the raw cid parameter.
            _entityNext.sNID = sNID;
            _entityNext.sIsDel = sCID;
            _entityNext = bllNav.GetEntityByEntitySQLCID(_entityNext);
            sCID = _entityNext.sNID;
            // The link is built only when the resolved node has an id that is not the current
            // node, so a node never links to itself; e.g. id=5 with resolved node 9 gives
            // href='articlelist.aspx?id=9'.
            if (!string.IsNullOrEmpty(sCID) && sNID != sCID)
            {
                sLink = "<a class='atitle' href='articlelist.aspx?id=" + sCID + "'>" + _entityNext.sNName + "</a>";
            }
            // The article is chosen by the aid parameter alone.
            entity.sAID = sAID;
            bllInfo.GetEntityByEntitySQL(entity);
            // An empty sCURL or the placeholder "#" lets the article show here; any other value
            // sends the browser to that address, and Response.Redirect ends the response.
            if (!string.IsNullOrEmpty(entity.sCURL) && entity.sCURL != "#")
            {
                Response.Redirect(entity.sCURL);
            }
        }
        #endregion

        #endregion
    }
}
