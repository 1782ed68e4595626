/*
 * Lists exam papers for the teacher side, ten per page, ordered by sSubtype ascending. It follows
 * the same first-request flow as the hot list. The page index is read and passed through
 * UsToolsMath_IsInt, and the model is filtered on sIsPublic "0" and sEPType "8614". GetList then
 * fills the pager, whose table and record count are bound to the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace LanviRen.Extend.vip.exam
{
    /// <summary>
    /// 教师端-全部试卷列表
    /// </summary>
    public class exampaperlist : BasePageV5
    {
        Us.BLL.Extend.extexam.TB_ExtExamPaperService TB_ExtExamPaperService = new Us.BLL.Extend.extexam.TB_ExtExamPaperService();
        Us.Entity.Extend.TB_ExtExamPaper myModel = new Us.Entity.Extend.TB_ExtExamPaper();
        #region 头、尾部文件定义===============
        protected examusermaintop examusermaintop;
        protected System.Web.UI.WebControls.Repeater rptInfo;
        protected examuserfoot examuserfoot;
        #endregion

        /// <summary>
        /// Public so the page markup can read them; sType is not changed in this class.
        /// </summary>
        public string sPage = "0";
        public string sPageAll = "0";
        public string status = "";
        public string sType = "estimate";
        protected override void OnPreInit(EventArgs e)
        {
            this.isCheckCookiesGoURL = false;//不调用cookies验证
            // Base pre-init runs after the flag is cleared so it sees the new value.
            base.OnPreInit(e);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
  
                base.UsShowDefaultInfo();
                BindRepeater();
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void BindRepeater()
        {
            //取值
            sPage = Request.Params[Us.FrameWork.WebTools.UserConfigUse.sGoPageIndex_out] ?? "1";
            status = Request.Params[Us.FrameWork.WebTools.UserConfigUse.sAlert_Info] ?? "";

            //SQL注入检查
            sPage = base.UsToolsMath_IsInt(sPage);
            status = base.UsToolsBadCharSQL(status);

            myModel.sIsPublic = "0";//公开状态
            myModel.sEPType = "8614"; //真题卷
            Us.FrameWork.PaginationPage pg = new Us.FrameWork.PaginationPage();
            // Convert.ToInt32 takes the value returned by UsToolsMath_IsInt; an absent parameter
            // arrives as "1", giving the first ten rows.
            pg.iPageIndex = Convert.ToInt32(sPage);
            pg.iPageSize = 10;
            int iResult = TB_ExtExamPaperService.GetList(myModel, ref pg ,"ORDER BY TB_ExtExamPaper.sSubtype ASC ");
            // Binding happens only when GetList returns 0; otherwise the list stays unbound and
            // sPageAll keeps "0".
            if (iResult ==0)
            {
                rptInfo.DataSource = pg.dt;
                // Receives the total record count from the pager, not a page count.
                sPageAll = pg.iRecordCount.ToString();
                rptInfo.DataBind();
            }
        }
    }
}
