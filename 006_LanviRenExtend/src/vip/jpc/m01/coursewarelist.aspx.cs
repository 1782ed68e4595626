/*
 * Lists the courseware of one course, ten items per page. On the first request UsLoadDefault reads
 * and filters id, cid and cs, loads the course for the header and footer controls, resolves the
 * navigation node for cid and builds a breadcrumb link to articlelist.aspx. BindRepeater then
 * pages the courseware matching sCourseID into rptInfo. Unlike the article list, items are
 * selected by course rather than by node, and no redirect is issued.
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
    /// 课件列表-页面端
    /// </summary>
    public class coursewarelist : jpcuserpage
    {
        #region [====属性定义====]

        /// <summary>
        /// 课件接口
        /// </summary>
        TB_ExtJPCourseWareService bllInfo = new TB_ExtJPCourseWareService();

        /// <summary>
        /// 课件
        /// </summary>
        public TB_ExtJPCourseWare entity = new TB_ExtJPCourseWare();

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
        /// 课件列表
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
        /// Data is loaded only on the first request. BindRepeater runs after UsLoadDefault because
        /// it reads the sCourseID set there.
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
            // Absent parameters fall back to empty strings, and each value goes through
            // UsToolsBadCharSQL before it reaches a lookup.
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

            // cid travels in sIsDel to GetEntityByEntitySQLCID, and sCID is overwritten with the
            // sNID of the returned node. The link appears only when that id is non-empty and
            // differs from the current node, e.g. id=5 and node 9 give articlelist.aspx?id=9.
            _entityNext.sNID = sNID;
            _entityNext.sIsDel = sCID;
            _entityNext = bllNav.GetEntityByEntitySQLCID(_entityNext);
            sCID = _entityNext.sNID;
            if (!string.IsNullOrEmpty(sCID) && sNID != sCID)
            {
                sLink = "<a class='atitle' href='articlelist.aspx?id=" + sCID + "'>" + _entityNext.sNName + "</a>";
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

            // The filtered page value is parsed by Convert.ToInt32 into the page index.
            sPage = UsToolsMath_IsInt(sPage);

            status = UsToolsBadCharSQL(status);
            // Courseware is filtered by course only; the node ids resolved in UsLoadDefault play
            // no part in this query.
            entity.sCourseID = sCourseID;
            PaginationPage cols = new PaginationPage();
            cols.iPageIndex = Convert.ToInt32(sPage);
            cols.iPageSize = 10;
            // iID is named as the key column that GetList uses for paging.
            cols.sKeyID = "iID";

            // Binding happens only when GetList returns 0. Otherwise rptInfo stays unbound and
            // sPageAll keeps "1".
            int i = bllInfo.GetList(entity, ref cols);
            if (i == 0)
            {
                //绑定课件
                rptInfo.DataSource = cols.dt;
                // sPageAll takes the record count from cols.iRecordCount.
                sPageAll = cols.iRecordCount.ToString();
                rptInfo.DataBind();
                string link = "articlelist.aspx?cid=" + sNID + "&id=" + sCID + "&cs=" + sCourseID + "&aid=";
                if (cols.dt.Rows.Count == 1)
                {
                    link += cols.dt.Rows[0]["iID"].ToString();
                }
            }
        }
        #endregion

        #endregion
    }
}
