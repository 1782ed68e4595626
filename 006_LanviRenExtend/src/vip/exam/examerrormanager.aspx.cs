/*
 * Shows one scored exam item on a review page. On the first request it turns off caching and loads
 * the score record named by the ID query value. It then fetches that item's paper data for the
 * logged-in user and renders the first returned row to HTML through examcollectionmanager into
 * sBodyHTML. With no ID the response is ended at once.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace LanviRen.Extend.vip.exam
{
    /// <summary>
    /// examerrormanager 的摘要说明
    /// </summary>
    public partial class examerrormanager : BasePageV5
    {
        Us.BLL.Extend.extexam.TB_ExtExamScoreItemService TB_ExtExamScoreItemService = new Us.BLL.Extend.extexam.TB_ExtExamScoreItemService();
        Us.Entity.Extend.TB_ExtExamScoreItem myModel = new Us.Entity.Extend.TB_ExtExamScoreItem();
        /// <summary>
        /// 试卷列表
        /// </summary>
        public System.Data.DataTable dt = new System.Data.DataTable();
        /// <summary>
        /// Filled by UsLoadDefault only on the first request that carries an ID; otherwise it stays
        /// empty.
        /// </summary>
        public string sBodyHTML = "";

        #region 头、尾部文件定义===============
        protected examusertop examusertop;
        protected examuserfoot examuserfoot;
        #endregion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        protected void Page_Load(object sender, EventArgs e)
        {
            base.pDefault.sTInfo = "查看错题";
            if (!Page.IsPostBack)
            {
                //关掉缓存功能
                Response.Buffer = true;
                // An absolute expiry one hour in the past, together with Expires 0 and no-cache,
                // makes the browser treat the page as already stale.
                Response.ExpiresAbsolute = System.DateTime.Now - new System.TimeSpan(1, 0, 0);
                Response.Expires = 0;
                Response.CacheControl = "no-cache";
                base.UsShowDefaultInfo();
                UsLoadDefault();
            }
        }


        #region 绑定登录用户的基本信息get
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void UsLoadDefault()
        {
            string id = string.Empty;
            //取ID号
            id = Request.QueryString["ID"] ?? "";
            if (!string.IsNullOrEmpty(id))
            {
                //检测查询的ID是否是数字
                id = base.UsToolsMath_IsInt(id);
                myModel.iID = id;

                // The looked-up entity replaces myModel, so its sDID, iID and sEPID are loaded
                // before the paper query below reads them.
                myModel = TB_ExtExamScoreItemService.GetEntityByEntity(myModel);
                System.Data.DataTable dtitem = new System.Data.DataTable();

                dtitem = TB_ExtExamScoreItemService.GetExamPaperDataOne(myModel.sDID, myModel.iID, myModel.sEPID, LoginUserInfoRoleIDUserID());

                // Only Rows[0] is rendered, so the query must return at least one row; the 1 is
                // passed unchanged to the formatter.
                sBodyHTML = new examcollectionmanager().UsToolsExamItemData(dtitem.Rows[0], 1);
            }
            else
            {
                // Ends the request with no body when the ID query value is missing or empty.
                Response.End();
            }
        }
        #endregion
    }
}
