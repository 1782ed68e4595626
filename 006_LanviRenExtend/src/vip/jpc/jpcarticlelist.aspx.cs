/*
 * Lists the articles under one navigation node, ten per page. BindRepeater reads the node ID, page
 * number and status from the request. It fills a filter entity with the node ID and a fixed show
 * flag, and loads the node itself to get its name, with a fallback when there is none. It then
 * asks TB_ExtJPCourseArticleService.GetList for the requested page and binds the rows to rptInfo,
 * while public fields carry the paging values and heading to the markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity.Extend;
using Us.BLL.Extend.extjpcourse;

namespace LanviRen.Extend.vip.jpc
{
    /// <summary>
    /// jpcarticlelist 的摘要说明
    /// </summary>
    public class jpcarticlelist : jpcuserpage
    {
        #region 变量
        TB_ExtJPCourseArticleService tService = new TB_ExtJPCourseArticleService();
        TB_ExtJPCourseArticle entity = new TB_ExtJPCourseArticle();
        /// <summary>
        /// Both start at the same looked-up value and are overwritten in BindRepeater; sPageAll
        /// holds the total record count only after a successful query.
        /// </summary>
        public string sPage = StringTable.StringLookup.Get(7134);
        public string sPageAll = StringTable.StringLookup.Get(7134);
        public string status = "";
        public string sNID = "";
        public TB_ExtJPCourseNavigation entity1 = new TB_ExtJPCourseNavigation();
        protected jpcusertop jpcusertop;
        protected jpcuserleft jpcuserleft;
        protected Repeater rptInfo;
        protected jpcuserfoot jpcuserfoot;
        #endregion
        #region 方法
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                BindRepeater();
            }
        }
        #region 查询绑定
        /// <summary>
        /// 查询绑定
        /// </summary>
        protected override void BindRepeater()
        {
            // A missing node ID falls back to a looked-up default instead of an empty string.
            sNID = Request.Params[StringTable.StringLookup.Get(29410)] ?? StringTable.StringLookup.Get(21544);
            sNID = UsToolsBadCharSQL(sNID);

            //从URL参数取得对应参数的默认值
            sPage = Request.Params[StringTable.StringLookup.Get(25188)] ?? StringTable.StringLookup.Get(7134);
            // status is read and cleaned but is not set on the filter entity; it only stays in the
            // public field.
            status = Request.Params[StringTable.StringLookup.Get(25200)] ?? "";

            sPage = UsToolsMath_IsInt(sPage);
            status = UsToolsBadCharSQL(status);


            //实体赋值+参数追加逻辑处理
            entity.sNID = sNID;
            entity.sIsShow = StringTable.StringLookup.Get(7134);

            TB_ExtJPCourseNavigationService t = new TB_ExtJPCourseNavigationService();
            entity1.sNID = sNID;
            t.GetEntityByEntitySQL(entity1);
            // Fallback heading for when the node lookup leaves no name, for example for an unknown
            // node ID.
            if (string.IsNullOrEmpty(entity1.sNName))
                entity1.sNName = StringTable.StringLookup.Get(39122);
            Us.FrameWork.PaginationPage p = new Us.FrameWork.PaginationPage();
            p.iPageIndex = Convert.ToInt32(sPage);
            // Page size is fixed here; p carries the index and size in, and the rows (dt) and
            // total count (iRecordCount) out.
            p.iPageSize = 10;

            // A non-zero return leaves rptInfo unbound and sPageAll at its initial value.
            int iRet = tService.GetList(entity, ref p);
            //数据查询
            if (iRet == 0)
            {
                //绑定Repeater
                rptInfo.DataSource = p.dt;
                sPageAll = p.iRecordCount.ToString();
                rptInfo.DataBind();
            }
        }
        #endregion

        #endregion
    }
}
