/*
 * Adds or edits one workflow activity detail record, with the same flow as the activity manager
 * page but using TB_WorkFlowActivityDetailService. A query-string ID loads the record into the
 * form on first load and is kept in ViewState. On submit, the stored ID chooses between add and
 * update, and the result is logged and then shown as an alert.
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
	public partial class workflowactivitydetailmanager : BasePageV5
	{
		TB_WorkFlowActivityDetailService brTB_WorkFlowActivityDetailService = new TB_WorkFlowActivityDetailService();
		TB_WorkFlowActivityDetail enTB_WorkFlowActivityDetail = new TB_WorkFlowActivityDetail();
		protected void Page_Load(object sender, EventArgs e)
		{
			this.pDefault.sTInfo = "工作流程节点配置";
			if (!Page.IsPostBack)
			{
				UsShowDefaultInfo();
				UsLoadDefault(); 
			}
		}
		protected void UsLoadDefault()
		{
			string sID = string.Empty;
			// With no ID the form opens empty, and ViewState["ID"] stays unset for the add path.
			sID = Request.QueryString["ID"] ?? "";
			if (!string.IsNullOrEmpty(sID))
			{
				sID = UsToolsMath_IsInt(sID);
				this.enTB_WorkFlowActivityDetail.iID = sID;
				this.enTB_WorkFlowActivityDetail = this.brTB_WorkFlowActivityDetailService.GetEntityByEntity(this.enTB_WorkFlowActivityDetail);
				EntityToForm(Page, this.enTB_WorkFlowActivityDetail);
				UsToolsDrpSetDefaultValue(drpFActivityState, this.enTB_WorkFlowActivityDetail.sAuditState);
				// btnSubmit_Click reads this ViewState entry on postback to decide whether to
				// update.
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
				this.enTB_WorkFlowActivityDetail = (TB_WorkFlowActivityDetail)FormToEntity(Page, this.enTB_WorkFlowActivityDetail);
				this.enTB_WorkFlowActivityDetail.sAuditState = drpFActivityState.SelectedValue;
				// A missing ViewState entry converts to "", which selects the add branch below.
				sID = Convert.ToString(ViewState["ID"]);
				if (sID == "")
				{
					sTInfo = "初始化设置";
					//添加
					this.enTB_WorkFlowActivityDetail.iID = null;
					iRE = this.brTB_WorkFlowActivityDetailService.AddByEntity(this.enTB_WorkFlowActivityDetail);
				}
				else
				{
					sTInfo = "修改设置";
					//修改
					this.enTB_WorkFlowActivityDetail.iID = sID;
					iRE = this.brTB_WorkFlowActivityDetailService.UpdateByEntity(this.enTB_WorkFlowActivityDetail);
				}
				// For example, a failed update gives "修改设置工作流程节点配置失败!".
				sTInfo += this.pDefault.sTInfo;
				if (iRE == 0)
				{
					sTInfo += "成功!";
				}
				else
				{
					sTInfo += "失败!";
				}
				Log(0, sTInfo, this.enTB_WorkFlowActivityDetail);
				// The raw service result is used for the log message only; the alert gets type 1
				// when it is zero and type 2 otherwise.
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
