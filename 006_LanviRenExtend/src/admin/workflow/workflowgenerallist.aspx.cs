/*
 * A back-office list page for general workflow records. Page_Load fills the shared pDefault
 * settings from looked-up strings, and can lock the flow filter to a flow ID passed in the query
 * string. On the first request it also fills the filter controls and binds the repeater.
 * BindRepeater copies the filter controls into the shared entity, fetches one page of rows through
 * the service and keeps the query text in ViewState. Paging, deleting and LeaveQuit all rebind the
 * list, and LeaveQuit also changes a record's state, logs it and adds an activity detail row.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using Us.Entity;
using Us.BLL;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;
using Us.BLL.Extend;
using Us.FrameWork;
using LanviRen;

namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowgenerallist : BasePageV5
    {
        protected TB_WorkFlowGeneralService iTB_WorkFlowGeneralService = new TB_WorkFlowGeneralService(); // service
        /// <summary>
        /// Shared by the handlers: BindRepeater uses it as the search filter, while LeaveQuit
        /// replaces it with the record loaded by ID.
        /// </summary>
        protected TB_WorkFlowGeneral wTB_WorkFlowGeneral = new TB_WorkFlowGeneral(); // entity

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = StringTable.StringLookup.GetString(338);
            pDefault.sTInfo = sGeneralName;
            pDefault.sAddUrl = StringTable.StringLookup.GetString(85054);
            pDefault.sExcelTitle = StringTable.StringLookup.GetString(85144);
            pDefault.sExcelValue = StringTable.StringLookup.GetString(85216);
            pDefault.sTName = wTB_WorkFlowGeneral.GetType().Name;
            // The edit URL is copied before the flow ID is appended to the add URL, so only the
            // add URL carries the query-string flow.
            pDefault.sEditUrl = pDefault.sAddUrl;
            string sID = "";
            // A missing parameter becomes an empty string, so the checks below treat it the same
            // as an empty value.
            sID = Request.QueryString[StringTable.StringLookup.GetString(83358)] == null ? "" : Request.QueryString[StringTable.StringLookup.GetString(83358)];
            if (!string.IsNullOrEmpty(sID))
            {
                pDefault.sAddUrl = StringTable.StringLookup.GetString(84948) + sID;
            }
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsToolsIniWorkFlow(this.drpFlowID, true);
                if (!string.IsNullOrEmpty(sID))
                {
                    // Preselecting and then disabling the dropdown keeps every search on this page
                    // scoped to the flow from the query string.
                    UsToolsDrpSetDefaultValue(drpFlowID, sID);
                    this.drpFlowID.Enabled = false;
                }
                BindRepeater();
            }
            // This runs on every request, postbacks included. pDefault.sTInfo was assigned from
            // sGeneralName before this update, so during this request it still holds the earlier
            // name.
            sGeneralName = !string.IsNullOrEmpty(this.drpFlowID.SelectedItem.Value) ? this.drpFlowID.SelectedItem.Text : sGeneralName;
        }

        protected override void  BindRepeater()
        {
            // The text filters are trimmed and passed through UsToolsBadCharSQL before they reach
            // the entity the service queries.
            wTB_WorkFlowGeneral.sUserTitle = UsToolsBadCharSQL(this.txtUserTitle.Text.Trim());
            wTB_WorkFlowGeneral.sUserTel = UsToolsBadCharSQL(this.txtUserTel.Text.Trim());
            wTB_WorkFlowGeneral.sFlowID = this.drpFlowID.SelectedItem.Value.ToString();
            wTB_WorkFlowGeneral.sWFState = this.drpWFState.SelectedItem.Value.ToString();

            PaginationPage wPage = new PaginationPage();
            wPage.iPageIndex = Pager.CurrentPageIndex;
            wPage.iPageSize = Pager.PageSize;
            // SkySortInit receives the page settings by ref after the index and size are taken
            // from the pager.
            SkySortInit(ref wPage);
            int iFlag = iTB_WorkFlowGeneralService.GetList(wTB_WorkFlowGeneral, ref wPage);
            // Only a zero result updates the record count, the rows and the stored query; for any
            // other result the previous binding stays on screen.
            if (iFlag == 0)
            {
                Pager.RecordCount = wPage.iRecordCount;
                rptInfo.DataSource = wPage.dt;
                rptInfo.DataBind();
                this.ViewState[StringTable.StringLookup.GetString(452)] = wPage.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (UsIsMoveFirstPage())
            {
                // In this branch the pager index is reset to 1 and this handler does not bind.
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton btn = (LinkButton)sender;
            // The ID is lowercased before it is compared with the looked-up names, and an ID that
            // matches none of them does nothing.
            string id = btn.ID.ToLower();
            int pageIndex = Pager.CurrentPageIndex;
            if (id == StringTable.StringLookup.GetString(80260)) //Add
            {
                if (pDefault.sAddUrl != "")
                {
                    Response.Redirect(pDefault.sAddUrl);
                }
            }
            else if (id == StringTable.StringLookup.GetString(80302)) //Delete
            {
                UsDeleteList();
            }
            else if (id == StringTable.StringLookup.GetString(80326)) //Excel
            {
                UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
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
            // Rebinding right after the delete removes the deleted rows from the repeater.
            UsDeleteList(default(Us.FrameWork.FuncID), sTName, sLogInfo, rptInfo);
            BindRepeater();
        }

        public void LeaveQuit(object sender, CommandEventArgs e)
        {
            string id = e.CommandArgument.ToString();
            wTB_WorkFlowGeneral.iID = id;
            // The record is reloaded by the ID from the command argument, so the update writes the
            // stored record with only its state changed.
            wTB_WorkFlowGeneral = iTB_WorkFlowGeneralService.GetEntityByEntity(wTB_WorkFlowGeneral);

            wTB_WorkFlowGeneral.sWFState = StringTable.StringLookup.GetString(9986);
            iTB_WorkFlowGeneralService.UpdateByEntity(wTB_WorkFlowGeneral);

            string sMsg = StringTable.StringLookup.GetString(80348);
            Log(default(Us.FrameWork.FuncID), sMsg, wTB_WorkFlowGeneral);

            //finish end this step
            TB_WorkFlowActivityDetail iTB_WorkFlowActivityDetail = new TB_WorkFlowActivityDetail();
            iTB_WorkFlowActivityDetail.sFlowID = wTB_WorkFlowGeneral.sFlowID; // 此工作流ID
            iTB_WorkFlowActivityDetail.sFormID = wTB_WorkFlowGeneral.iID; // 此实体ID
            iTB_WorkFlowActivityDetail.sFormName = wTB_WorkFlowGeneral.GetType().Name; // 此实体名称
            // This value is read after the state change above, so the detail row records the new
            // state.
            iTB_WorkFlowActivityDetail.sAuditState = wTB_WorkFlowGeneral.sWFState; // 此工作流审核状态/RefID（tb_WFAuditingState 审核状态ID）
            iTB_WorkFlowActivityDetail.sFAudit = StringTable.StringLookup.GetString(7134);
            iTB_WorkFlowActivityDetail.sYesNo = StringTable.StringLookup.GetString(566);
            string sFAuditInfo = "";
            sFAuditInfo = LoginUserInfo.sUserName + StringTable.StringLookup.GetString(80366) + iTB_WorkFlowActivityDetail.iID;
            iTB_WorkFlowActivityDetail.sFShow = sFAuditInfo;
            iTB_WorkFlowGeneralService.EntityMapper.AddByEntity(iTB_WorkFlowActivityDetail);
            BindRepeater();

            // The message is shown after the list has been rebound with the updated state.
            UsToolMessage(sMsg);
        }

    }
}
