/*
 * Shows TB_ExtChangeState status-change records in a paged repeater, filtered by the search
 * controls, and handles Excel export, bulk delete and a per-row withdrawal (退学) action. Page_Load
 * sets the pDefault settings on every request. On the first request only, it also fills the area
 * and department lists and binds page one. Search, paging, delete and withdrawal all end in
 * BindRepeater, which rebuilds the query entity from the current control values. LeaveQuit updates
 * the chosen record, logs it, rebinds, and then adds a workflow activity detail row for flow
 * sFlowID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using Us.FrameWork;
using Us.Entity.Extend.GX;
using Us.BLL.Extend.extgx;

namespace LanviRen.Extend.admin.extgx
{
    public class extstudentchangestatehistorylist : BasePageV5
    {
        /// <summary>
        /// One service instance serves every query, update and workflow insert; entity is the
        /// query-by-example object that BindRepeater refills from the controls on each bind.
        /// </summary>
        private TB_ExtChangeStateService BLL = new TB_ExtChangeStateService();
        private TB_ExtChangeState entity = new TB_ExtChangeState();
        /// <summary>
        /// Flow ID that LeaveQuit writes into both the updated record and the workflow detail row.
        /// </summary>
        public string sFlowID = "5";

        protected HtmlForm Form1;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected TextBox txtBNumber;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyPID;
        protected DropDownList drpSkyCID;
        protected DropDownList drpSState;
        protected DropDownList drpSSex;
        protected DropDownList drpSShengyuandi;
        protected DropDownList drpCAType;
        protected DropDownList DropDownList1;
        protected DropDownList drpWFState;
        protected DropDownList drpUState2013;
        protected DropDownList drpSDNote;
        protected DropDownList drpSPic;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "10";
            pDefault.sTInfo = "学籍异动";
            pDefault.sAddUrl = "";
            // Export titles and field names are paired by position, so both pipe lists must keep
            // the same count (five each): the first title goes with sUserName, the second with
            // sBnumber, and so on.
            pDefault.sExcelTitle = "姓名|学号|所在院部|是否被调剂|是否被录取";
            pDefault.sExcelValue = "sUserName|sBnumber|pInOrganizationId|cType|param";
            pDefault.sTName = entity.GetType().Name;
            // sAddUrl is set to empty on every request before any click handler runs, so the edit
            // URL is empty too and the newbutton branch in SkyLnkBAMD_Click never redirects.
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!this.Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsToolsInitSShengyuandi(drpSShengyuandi, true);
                UsToolsInitDepartmentInfo(drpSkyDID);
                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            entity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            entity.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());

            // Department, major, class and area filters take the selected item's display text,
            // while the other lists use its value; every list read here needs a selected item, or
            // SelectedItem is null and the bind throws.
            entity.sSkyDID = drpSkyDID.SelectedItem.Text;
            entity.sSkyPID = drpSkyPID.SelectedItem.Text;
            entity.sSkyCID = drpSkyCID.SelectedItem.Text;
            entity.sSkyAID = drpSShengyuandi.SelectedItem.Text;
            entity.sCAType = drpCAType.SelectedItem.Value;
            entity.sWFState = drpWFState.SelectedItem.Value;
            entity.sSState = drpSState.SelectedItem.Value;
            entity.sBnumber = UsToolsBadCharSQL(txtBNumber.Text.Trim());

            Us.FrameWork.PaginationPage pageinit = new Us.FrameWork.PaginationPage();
            pageinit.iPageIndex = Pager.CurrentPageIndex;
            pageinit.iPageSize = Pager.PageSize;
            // Sort settings go onto the same pagination object that GetList then fills with dt,
            // iRecordCount and sSQL.
            SkySortInit(ref pageinit);
            int v = BLL.GetList(entity, ref
                 pageinit);
            // Only a return of 0 updates the pager, repeater and saved SQL; any other value leaves
            // the previous bind on screen.
            if (v == 0)
            {
                Pager.RecordCount = pageinit.iRecordCount;
                rptInfo.DataSource = pageinit.dt;
                rptInfo.DataBind();
                ViewState["laSql"] = pageinit.sSQL;
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, this handler only resets the pager to page 1 and
            // does not bind; otherwise it rebinds at the current page with the new filters.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkB = (LinkButton)sender;
            // Dispatch is on the lower-cased control ID, so LnkBDelete and LnkBExcel match their
            // cases; LnkBAdd, LnkBEdit and any other ID fall to default and do nothing.
            string sID = lnkB.ID.ToLower();
            int iIndex = Pager.CurrentPageIndex;
            switch (sID)
            {
                case "newbutton":
                    if (pDefault.sAddUrl != "")
                        Response.Redirect(pDefault.sAddUrl);
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        protected void UsDeleteList()
        {
            UsDeleteList("TB_ExtChangeState", pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // After the base delete works on rptInfo's rows, the list is rebound so the record
            // count and page reflect the removal.
            base.UsDeleteList(FuncID.Education_Student_Delete, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A department change reloads the class list and then the major list for the selected
            // department value; the other filters keep their selections.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
            UsToolsInitSkyProfessional(drpSkyPID, true);
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value);
        }
        /// <summary>
        /// 退学
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void LeaveQuit(object sender, CommandEventArgs e)
        {
            // The command argument is the record's iID; the full entity is loaded first so the
            // update keeps every field except the three set below.
            string sGradeID = e.CommandArgument.ToString();

            TB_ExtChangeState enUpdate = new TB_ExtChangeState();
            enUpdate.iID = sGradeID;

            enUpdate = BLL.GetEntityByEntity(enUpdate);

            enUpdate.sCreateBy = LoginUserInfo.sUserID;
            enUpdate.sFLowID = sFlowID;
            enUpdate.sWFState = "1";
            
            BLL.UpdateByEntity(enUpdate);

            string log = "退学";
            
            this.Log(Us.FrameWork.FuncID.Update, log, enUpdate);
            // Rebinding here shows the new workflow state in the grid; the workflow row is added
            // only after this bind.
            BindRepeater();

            #region 工作流

            Us.Entity.Extend.TB_WorkFlowActivityDetail enWFlow = new Us.Entity.Extend.TB_WorkFlowActivityDetail();
            
            // The detail row points back at the record by type name and iID and names the current
            // user as both sender and recipient; for record 12 the display text is the user name
            // followed by " 提交学籍异动 编号 12".
            enWFlow.sAuditState = "1504";
            enWFlow.sFlowID = enUpdate.sFLowID;
            enWFlow.sFormID = enUpdate.iID;
            enWFlow.sFormName = enUpdate.GetType().Name;
            enWFlow.sUserID = LoginUserInfo.sUserID;
            enWFlow.sToUserID = LoginUserInfo.sUserID;
            enWFlow.sUserName = LoginUserInfo.sUserName;
            enWFlow.sFDetailName = "申请学籍异动";
            enWFlow.sFAudit = "已提交";
            enWFlow.sYesNo = "1";

            string FShow = "";
            FShow = LoginUserInfo.sUserName + " 提交学籍异动 编号 " + enWFlow.sFormID;
            enWFlow.sFShow = FShow;
            BLL.EntityMapper.AddByEntity(enWFlow);
            #endregion

            UsToolMessage(log);
        }
    }
}
