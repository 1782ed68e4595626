/*
 * Lists training registrations for score handling, filtered by search boxes and drop-downs and
 * paged by an AspNetPager. BindRepeater turns the current filter controls into a TB_ExtTrainReg
 * search model, always fixing sBMState to "是", and asks TB_ExtTrainRegService.GetList for one
 * page. All link buttons share one click handler that branches on the control ID to add, delete or
 * export. LeaveQuit sets one registration's workflow state to "否" and records this in a workflow
 * activity entry. Each action that changes data rebinds the list afterwards.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.Entity;
using Us.Entity.Extend;
using Us.BLL.Extend.exttrain;
using Us.FrameWork;

namespace LanviRen.Extend.admin.exttrain
{
    public class exttrainregscoresearchlist : BasePageV5
    {
        /// <summary>
        /// SearchModel holds the filter for BindRepeater and is also reused by LeaveQuit for the
        /// record it changes.
        /// </summary>
        TB_ExtTrainRegService SkyService = new TB_ExtTrainRegService();
        TB_ExtTrainReg SearchModel = new TB_ExtTrainReg();

        protected HtmlForm Form1;
        protected TextBox txtSTNumber;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected TextBox txtUserInd;
        protected DropDownList drpBMType;
        protected DropDownList drpSkyPID;
        protected DropDownList drpCJState;
        protected DropDownList drpCertIsHave;
        protected DropDownList drpCertSendState;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "v_10_5";
            pDefault.sTInfo = "ExtTrainReg";
            // Add and edit both point to the score manager page; sTName, the entity's type name,
            // is passed to the delete routine.
            pDefault.sAddUrl = "exttrainregscoremanager.aspx";
            pDefault.sExcelTitle = "";
            pDefault.sExcelValue = "";
            pDefault.sTName = SearchModel.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsToolsInitSkyProfessional(drpSkyPID, true);
                SkyIsGoFunction(SkyRegisterModel.培训报名系统30);
                // The score-state filter starts on "合格", so the first listing shows only those
                // rows until the user picks another value.
                UsToolsDrpSetDefaultValue(drpCJState, "合格");
                BindRepeater();
            }
        }
        protected override void BindRepeater()
        {
            // Text filters are trimmed and passed through UsToolsBadCharSQL; drop-down filters are
            // taken as their selected values.
            SearchModel.sSTNumber = UsToolsBadCharSQL(txtSTNumber.Text.Trim());
            SearchModel.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            SearchModel.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            SearchModel.sUserInd = UsToolsBadCharSQL(txtUserInd.Text.Trim());
            SearchModel.sBMType = drpBMType.SelectedItem.Value.ToString();
            SearchModel.sSkyPID = drpSkyPID.SelectedItem.Value.ToString();

            SearchModel.sBMState = "是";
           
            SearchModel.sCJState = drpCJState.SelectedItem.Value.ToString();
            SearchModel.sCertIsHave = drpCertIsHave.SelectedItem.Value.ToString();
            SearchModel.sCertSendState = drpCertSendState.SelectedItem.Value.ToString();
            PaginationPage pPage = new PaginationPage();
            pPage.iPageIndex = Pager.CurrentPageIndex;
            pPage.iPageSize = Pager.PageSize;
            // SkySortInit fills the sort settings of pPage before the query runs.
            SkySortInit(ref pPage);
            int iReturn = SkyService.GetList(SearchModel, ref pPage);
            // On a non-zero return the repeater and pager keep whatever they showed before.
            if (iReturn == 0)
            {
                Pager.RecordCount = pPage.iRecordCount;
                rptInfo.DataSource = pPage.dt;
                rptInfo.DataBind();
                // The generated query text is kept in view state for later postbacks on this page.
                ViewState["sSQL"] = pPage.sSQL;
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {

            if (UsIsMoveFirstPage())
                Pager.CurrentPageIndex = 1;
            else
                BindRepeater();

        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            // Dispatches on the lower-cased control ID, so each link button must keep its ID; the
            // edit case does nothing here.
            string lnkType = lnk.ID.ToLower();
            int iPager = Pager.CurrentPageIndex;
            switch (lnkType)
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

                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);

                    break;
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // After the shared delete routine runs against rptInfo, the list is rebound to reflect
            // the change.
            UsDeleteList(FuncID.Manager_ExtTrainReg, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }

        //离阵请求
        public void LeaveQuit(object sender, CommandEventArgs e)
        {
            // The command argument carries the registration's iID; the record is loaded, its
            // sWFState set to "否" and saved before anything is logged.
            string sqlID = e.CommandArgument.ToString();
            SearchModel.iID = sqlID;
            SearchModel = SkyService.GetEntityByEntity(SearchModel) as TB_ExtTrainReg;
            SearchModel.sWFState = "否";
            SkyService.UpdateByEntity(SearchModel);

            string logInfo = "撤回成功";
            base.Log(FuncID.Manager_ExtTrainReg, logInfo, SearchModel);
            // BindRepeater rewrites the search fields of SearchModel but not sFlowID, iID or
            // sWFState, so the workflow entry below still takes those values from the withdrawn
            // record.
            BindRepeater();
            TB_WorkFlowActivityDetail wfdetail = new TB_WorkFlowActivityDetail();
            wfdetail.sFlowID = SearchModel.sFlowID;
            wfdetail.sFormID = SearchModel.iID;
            wfdetail.sFormName = SearchModel.GetType().Name;
            wfdetail.sAuditState = SearchModel.sWFState;
            wfdetail.sFAudit = "合格";
            wfdetail.sYesNo = "是";
            string strRecord = "";
            strRecord = LoginUserInfo.sUserName + "执行了离阵请求；编号：" + wfdetail.iID;
            wfdetail.sFShow = strRecord;

            // The activity entry is written through the service's res object after the list has
            // already been rebound.
            SkyService.res.AddByEntity(wfdetail);
            UsToolMessage(logInfo);
        }
    }
}
