/*
 * Lists exam papers of one category for the teacher side, ten per page, ordered by sSubtype
 * ascending. Page_Load reads the category ID from QID and a name from SNAME on every request, then
 * binds the repeater on the first request. BindRepeater puts that category ID into sCTID alongside
 * the sIsPublic "0" and sEPType "8614" filters and lets GetList fill the pager. It then binds the
 * pager's table and record count. Unlike the other list pages it does not override OnPreInit.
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
    /// 教师端-试卷分类列表
    /// </summary>
    public class exampapersortlist : BasePageV5
    {
        Us.BLL.Extend.extexam.TB_ExtExamPaperService TB_ExtExamPaperService = new Us.BLL.Extend.extexam.TB_ExtExamPaperService();
        Us.Entity.Extend.TB_ExtExamPaper myModel = new Us.Entity.Extend.TB_ExtExamPaper();
        #region 头、尾部文件定义===============
        protected examusermaintop examusermaintop;
        protected System.Web.UI.WebControls.Repeater rptInfo;
        protected examuserfoot examuserfoot;
        #endregion

        public string sPage = "0";
        public string sPageAll = "0";
        public string status = "";
        /// <summary>
        /// 试卷分类ID
        /// </summary>
        public string sTID = "";
        public string sSname = "";
        public string sType = "estimate";
        protected void Page_Load(object sender, EventArgs e)
        {
            //分类和检索方式
            sTID = Request.Params["QID"] ?? "";
            sSname =Request.Params["SNAME"] ?? "";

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

            // sTID is already set here because Page_Load reads QID before it calls this method.
            myModel.sCTID = sTID;
            myModel.sIsPublic = "0";//公开状态
            myModel.sEPType = "8614"; //真题卷
            Us.FrameWork.PaginationPage pg = new Us.FrameWork.PaginationPage();
            // An absent page parameter arrives as "1"; with page size 10 that is the first ten
            // rows.
            pg.iPageIndex = Convert.ToInt32(sPage);
            pg.iPageSize = 10;
            int iResult = TB_ExtExamPaperService.GetList(myModel, ref pg, "ORDER BY TB_ExtExamPaper.sSubtype ASC ");
            // A nonzero result skips binding and leaves sPageAll at "0".
            if (iResult == 0)
            {
                rptInfo.DataSource = pg.dt;
                // Holds the total record count for the chosen category, not a page count.
                sPageAll = pg.iRecordCount.ToString();
                rptInfo.DataBind();
            }
        }
    }
}
