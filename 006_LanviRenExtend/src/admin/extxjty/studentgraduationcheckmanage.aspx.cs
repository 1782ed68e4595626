/*
 * A paged admin list of student result records, first loaded with the name and state filters taken
 * from the query string. BindRepeater turns the text boxes and dropdowns into an
 * S_SkyStudentResults filter for SkyStudentUndergraduateService.GetListStudentScore. The service
 * reports success with 0, and only then are the rows bound. ShowItem gives the repeater template a
 * makeup value only where the makeup flag is 1. Delete names the results table explicitly before
 * calling the shared delete routine.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL.Extend.extxjty;
using Us.Entity;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extxjty
{
    public class studentgraduationcheckmanage : BasePageV5
    {
        public DataTable ResultTable = new DataTable();
        SkyStudentUndergraduateService eee = new SkyStudentUndergraduateService();

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtDName;
        protected TextBox txtCName;
        protected TextBox txtUserName;
        protected DropDownList drpSState;
        protected DropDownList drpResultsType;
        protected DropDownList drpUserState;
        protected TextBox txtBKCJ;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request, postbacks included. UsDeleteList replaces it for the rest of
            // the request.
            pDefault.sTInfo = "结业查看";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // The query-string values name and zt default to empty. They are applied to the
                // controls before the first BindRepeater, so the initial query already uses them.
                string uname = Request.Params["name"] ?? "";
                string zt = Request.Params["zt"] ?? "";
                UsToolsDrpSetDefaultValue(drpSState, zt);
                txtUserName.Text = uname;
                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            S_SkyStudentResults model;
            model = new S_SkyStudentResults();
            // The model's fields carry filter values here. sUserID takes the user-name text,
            // iResultsIsMakeup the state dropdown, sIP the user-state dropdown, and sResultsMakeup
            // the makeup-score text.
            model.sUserID = txtUserName.Text.Trim();
            model.iResultsIsMakeup = drpSState.SelectedItem.Value;
            model.sResultsPS = txtDName.Text.Trim();
            model.sResultsZY = txtCName.Text.Trim();
            model.sResultsType = drpResultsType.SelectedItem.Value;
            model.sIP = drpUserState.SelectedItem.Value;
            model.sResultsMakeup = txtBKCJ.Text.Trim();
            PaginationPage page = new PaginationPage();
            page.iPageIndex = Pager.CurrentPageIndex;
            page.iPageSize = Pager.PageSize;
            SkySortInit(ref page);
            // Rows are bound only when the service returns 0. Otherwise the grid keeps its
            // previous contents.
            int iResult = eee.GetListStudentScore(model, ref page);
            if (iResult == 0)
            {
                Pager.RecordCount = page.iRecordCount;
                rptInfo.DataSource = page.dt;
                rptInfo.DataBind();
                ViewState["SortExp"] = page.sSQL;
            }


        }
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkbtn = (LinkButton)sender;
            string sCommand = lnkbtn.ID.ToLower();
            switch (sCommand)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    // Export uses only the default title and value lists, with no custom
                    // UsExcelSet as on the checklist page.
                    UsPageDefaultExcel(ref pDefault);
                    UsExcelALL2013(pDefault.sExcelTitle, pDefault.sExcelValue);
                    break;
                default:
                    break;
            }
        }
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }


        protected void btnSubmit_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns BKCJ after UsToolsIsDBNull only when isBK comes back from UsToolsIsDBNull as
        /// "1". For example, an isBK of 0 gives an empty string whatever BKCJ holds.
        /// </summary>
        public string ShowItem(object isBK, object BKCJ)
        {
            string Str = "";
            if (UsToolsIsDBNull(isBK) == "1")
            {
                Str = UsToolsIsDBNull(BKCJ);
            }
            return Str;
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, this branch only resets the pager to page 1 and
            // makes no direct BindRepeater call.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        protected void UsDeleteList()
        {
            // Sets the table name and log text right before deleting, which overwrites the sTInfo
            // set in Page_Load.
            pDefault.sTName = "S_SkyStudentResults";
            pDefault.sTInfo = "彻底删除审核记录信息";
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Unlike the checklist page, this call passes true as an extra argument to the base
            // UsDeleteList. The grid is rebound afterwards so removed rows disappear.
            UsDeleteList(FuncID.FunDelete, sTName, sLogInfo, rptInfo, true);
            BindRepeater();
        }
    }
}
