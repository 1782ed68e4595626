/*
 * Lists workflow records in a repeater paged by Pager and offers add, delete and Excel export
 * through link buttons. The list is filtered by title, phone, user name, state and GO type; users
 * whose role ID is not "1" see only records they created. LeaveQuit handles a row command: it
 * resets the record's workflow state to "0", writes a log entry and rebinds the list. It then
 * inserts a workflow activity-detail row and shows a message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LanviRen;
using Us.FrameWork;
using Us.Entity;
using Us.Entity.Extend;
using Us.BLL;
using Us.BLL.Extend.workflow;
namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowgeneralonelist : BasePageV5
    {
        TB_WorkFlowGeneralOneService obj = new TB_WorkFlowGeneralOneService();
        /// <summary>
        /// Reused as the filter carrier on each bind and as the loaded record in LeaveQuit; its
        /// runtime type name also becomes pDefault.sTName.
        /// </summary>
        TB_WorkFlowGeneralOne myEntity = new TB_WorkFlowGeneralOne();
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = Resource.iBtnMainSize_45;
            pDefault.sTInfo = sGeneralName;
            pDefault.sAddUrl = Resource.sAddUrl;
            pDefault.sExcelTitle = Resource.sExcelTitle;
            pDefault.sExcelValue = Resource.sExcelValue;
            pDefault.sTName = myEntity.GetType().Name;
            // sEditUrl is copied before the IsCheckMgr value is appended, so only sAddUrl carries
            // it.
            pDefault.sEditUrl = pDefault.sAddUrl;
            string sIsCheckMgr = "";
            sIsCheckMgr = Request.QueryString["IsCheckMgr"] ?? "";
            if (!string.IsNullOrEmpty(sIsCheckMgr))
            {
                pDefault.sAddUrl = Resource.sAddUrl + sIsCheckMgr;
            }
            // Handlers rebind on postbacks, so binding here is limited to the first load.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                BindRepeater();
            }
        }
        protected override void BindRepeater()
        {
            myEntity.sUserTitle = UsToolsBadCharSQL(txtUserTitle.Text.Trim());
            myEntity.sUserTel = UsToolsBadCharSQL(txtUserTel.Text.Trim());
            myEntity.sWFState = drpWFState.SelectedItem.Value.ToString();
            myEntity.sGOType = drpGOType.SelectedItem.Value.ToString();
            myEntity.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            // Role "1" leaves sCreateBy unset, so no creator filter is applied for that role;
            // every other role is limited to its own records.
            if (LoginUserInfo.sRoleID != "1")
            {
                myEntity.sCreateBy = LoginUserInfo.sUserID;
            }
            PaginationPage pData = new PaginationPage();
            pData.iPageIndex = Pager.CurrentPageIndex;
            pData.iPageSize = Pager.PageSize;
            SkySortInit(ref pData);
            // A return of 0 is treated as success; otherwise the pager, the rows and the export
            // SQL in ViewState keep their previous values.
            int iFlag = obj.GetList(myEntity, ref pData);
            if (iFlag == 0)
            {
                Pager.RecordCount = pData.iRecordCount;
                rptInfo.DataSource = pData.dt;
                rptInfo.DataBind();
                this.ViewState["Export"] = pData.sSQL;
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The true branch only resets the page index to 1; the else branch rebinds
            // immediately.
            if (UsIsMoveFirstPage() == true)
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
            LinkButton lb = (LinkButton)sender;
            // Lowercasing lets control IDs such as LnkBDelete match the lowercase case labels.
            string cmdUID = lb.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;
            switch (cmdUID)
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
            // Deletes the rows selected in rptInfo through the base overload, then rebinds so the
            // rows and the record count reflect the deletion.
            UsDeleteList(FuncID.FrameActiveOfficial, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        /// <summary>
        /// The command argument is taken as the record ID. The record is reloaded, its state is
        /// written back as "0" and logged, and the list is rebound before the activity-detail row
        /// is added.
        /// </summary>
        public void LeaveQuit(object sender, CommandEventArgs e)
        {
            string sArgument = e.CommandArgument.ToString();
            myEntity.iID = sArgument;
            myEntity = obj.GetEntityByEntity(myEntity);
            // Only the workflow state is changed; every other field is written back as loaded.
            myEntity.sWFState = "0";
            obj.UpdateByEntity(myEntity);
            string sLogInfo = Resource.iBtnMain_20;
            //写入日志记录
            Log(FuncID.FrameActiveOfficial, sLogInfo, myEntity);
            BindRepeater();
            //***********************************************************************************开始提交审批进程************************
            //1.增加 WorkFlowActivityDetail
            TB_WorkFlowActivityDetail tWorkFlowActivityDetail = new TB_WorkFlowActivityDetail();
            // The detail row is tied to the record through its flow ID, its ID and the entity's
            // type name.
            tWorkFlowActivityDetail.sFlowID = myEntity.sFlowID;
            tWorkFlowActivityDetail.sFormID = myEntity.iID;
            tWorkFlowActivityDetail.sFormName = myEntity.GetType().Name;
            tWorkFlowActivityDetail.sAuditState = "0";  //0 暂存
            tWorkFlowActivityDetail.sFAudit = "提交审核";
            tWorkFlowActivityDetail.sYesNo = "0";
            string strFshow = "";
            // The new detail's iID is read before AddByEntity runs, so sFShow holds whatever value
            // the new object had at that point.
            strFshow = LoginUserInfo.sUserName + sLogInfo + tWorkFlowActivityDetail.iID;
            tWorkFlowActivityDetail.sFShow = strFshow;
            // The insert goes through the service's EntityMapper; the confirmation message is
            // shown only after it returns.
            obj.EntityMapper.AddByEntity(tWorkFlowActivityDetail);
            UsToolMessage(sLogInfo);
        }
    }
}
