/*
 * Adds or edits one workflow activity record in a form. On first load, an ID in the query string
 * loads that record into the controls and keeps the ID in ViewState. On submit, the form is copied
 * back into the entity, and the stored ID chooses between AddByEntity and UpdateByEntity. The
 * result is logged and shown as an alert.
 */
using System;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork.WebTools;
using Us.FrameWork;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.workflow
{
	public partial class workflowactivitymanager : BasePageV5
	{
		TB_WorkFlowActivityService brTB_WorkFlowActivityService = new TB_WorkFlowActivityService();
		TB_WorkFlowActivity enTB_WorkFlowActivity = new TB_WorkFlowActivity();
		protected void Page_Load(object sender, EventArgs e)
		{
			this.pDefault.sTInfo = "工作流程节点";
			if (!Page.IsPostBack)
			{
				UsShowDefaultInfo();
				UsLoadDefault(); 
			}
		}
		protected void UsLoadDefault()
		{
			string sID = string.Empty;
			// A missing ID becomes "", so the form stays blank and no ID is written to ViewState.
			sID = Request.QueryString["ID"] ?? "";
			if (!string.IsNullOrEmpty(sID))
			{
				sID = UsToolsMath_IsInt(sID);
				this.enTB_WorkFlowActivity.iID = sID;
				this.enTB_WorkFlowActivity = this.brTB_WorkFlowActivityService.GetEntityByEntity(this.enTB_WorkFlowActivity);
				EntityToForm(Page, this.enTB_WorkFlowActivity);
				UsToolsDrpSetDefaultValue(drpFActivityState, this.enTB_WorkFlowActivity.sAuditState);
				// The ID is kept in ViewState because btnSubmit_Click runs on a postback and reads
				// it from there.
				ViewState["ID"] = sID;
			}
		}
		protected void btnSubmit_Click(object sender, EventArgs e)
		{
			//检查是否有“重复请求”或连续点击行为
			UsThreading();
			if (PageAuthentication(Page.Controls))
			{
				string sID = string.Empty;
				string sTInfo = "";
				int iRE = 0;
				this.enTB_WorkFlowActivity = (TB_WorkFlowActivity)FormToEntity(Page, this.enTB_WorkFlowActivity);
				this.enTB_WorkFlowActivity.sAuditState = drpFActivityState.SelectedValue;
				// Convert.ToString turns a missing ViewState entry into "", so a page opened
				// without an ID always takes the add branch.
				sID = Convert.ToString(ViewState["ID"]);
				if (sID == "")
				{
					sTInfo = "初始化设置";
					//添加
					this.enTB_WorkFlowActivity.iID = null;
					iRE = this.brTB_WorkFlowActivityService.AddByEntity(this.enTB_WorkFlowActivity);
				}
				else
				{
					sTInfo = "修改设置";
					//修改
					this.enTB_WorkFlowActivity.iID = sID;
					iRE = this.brTB_WorkFlowActivityService.UpdateByEntity(this.enTB_WorkFlowActivity);
				}
				// The message is built as action prefix, then page title, then a success or
				// failure suffix, for example "修改设置" + "工作流程节点" + "成功!".
				sTInfo += this.pDefault.sTInfo;
				if (iRE == 0)
				{
					sTInfo += "成功!";
				}
				else
				{
					sTInfo += "失败!";
				}
				Log(0, sTInfo, this.enTB_WorkFlowActivity);
				// Logging uses the service result; it is then mapped to alert type 1 for zero
				// (success) and 2 otherwise.
				if (iRE == 0)
				{
					iRE = 1;
				}
				else
				{
					iRE = 2;
				}
				UsToolMessageArtAlert(sTInfo, iRE);
			}
		}
	}
}
