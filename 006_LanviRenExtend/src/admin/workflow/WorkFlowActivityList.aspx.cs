/*
 * Shows workflow activity records in a paged repeater, filtered by five search boxes and a state
 * drop-down, and routes add, delete and Excel export commands from link buttons. Page_Load fills
 * the shared pDefault settings on every request and binds the list only on first load.
 * BindRepeater turns the current control values and pager position into a query through
 * TB_WorkFlowActivityService, and search, page changes and deletes all come back through it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.workflow
{
	public partial class workflowactivitylist : BasePageV5
	{
		TB_WorkFlowActivityService brTB_WorkFlowActivityService = new TB_WorkFlowActivityService();
		TB_WorkFlowActivity enTB_WorkFlowActivity = new TB_WorkFlowActivity();
		protected void Page_Load(object sender, EventArgs e)
		{
			// pDefault is filled on every request, postbacks included, because the export and
			// delete handlers read sExcelTitle, sExcelValue, sTInfo and sTName after Page_Load has
			// run.
			this.pDefault.sSize = "630";//尺寸
			this.pDefault.sTInfo = "工作流程节点";//标题
			this.pDefault.sAddUrl = "WorkFlowActivityManager.aspx?blank=1";//添加地址
			this.pDefault.sExcelTitle = "FID;FormName;FormID;FormTitle;FDetailID;FDetailName;FCreator;FCreatorName;FCreateTime;FActivityState;FActivityInfo";//批量列
			this.pDefault.sExcelValue = "FID#1;FormName#1;FormID#1;FormTitle#1;FDetailID#1;FDetailName#1;FCreator#2;FCreatorName#1;UsConvert.UsToDateDefault(FCreateTime)#3;FActivityState#1;FActivityInfo#1";//批量Select语句
			// The entity's runtime type name, TB_WorkFlowActivity, is what UsDeleteList later
			// passes on as sTName.
			this.pDefault.sTName = this.enTB_WorkFlowActivity.GetType().Name;
			// Editing reuses the add page; the manager page switches from add to update when an ID
			// query string is present.
			this.pDefault.sEditUrl = this.pDefault.sAddUrl;//编辑地址
			if (!Page.IsPostBack)
			{
				UsShowDefaultInfo();
				BindRepeater();
			}
		}
		protected override void BindRepeater()
		{
			//防注入式攻击
			this.enTB_WorkFlowActivity.sFlowID = UsToolsBadCharSQL(txtFlowID.Text.Trim());
			this.enTB_WorkFlowActivity.sFormName = UsToolsBadCharSQL(txtFormName.Text.Trim());
			this.enTB_WorkFlowActivity.sFormID = UsToolsBadCharSQL(txtFormID.Text.Trim());
			this.enTB_WorkFlowActivity.sFormTitle = UsToolsBadCharSQL(txtFormTitle.Text.Trim());
			this.enTB_WorkFlowActivity.sFDetailName = UsToolsBadCharSQL(txtFDetailName.Text.Trim());
			// The state filter goes into sAuditState, the same property the manager page fills
			// from its own drop-down.
			this.enTB_WorkFlowActivity.sAuditState = drpFActivityState.SelectedItem.Value.ToString();
			// Page index and size come from Pager and SkySortInit adjusts the same object by ref;
			// GetList then supplies iRecordCount, dt and sSQL through it.
			PaginationPage cas = new PaginationPage();
			cas.iPageIndex = Pager.CurrentPageIndex;
			cas.iPageSize = Pager.PageSize;
			SkySortInit(ref cas);
			int iRE = this.brTB_WorkFlowActivityService.GetList(this.enTB_WorkFlowActivity, ref cas);
			// Zero means success, as on the save pages; otherwise the repeater and pager are left
			// unchanged.
			if (iRE == 0)
			{
				Pager.RecordCount = cas.iRecordCount;
				this.rptInfo.DataSource = cas.dt;
				this.rptInfo.DataBind();
				ViewState["SQL"] = cas.sSQL;//执行的SQL语句，自动转EXCEL文件
			}
		}
		protected void btnSearch_Click(object sender, EventArgs e)
		{
			// When UsIsMoveFirstPage is true, only the pager index is reset to 1 and BindRepeater
			// is not called from here.
			if (UsIsMoveFirstPage())
			{
				Pager.CurrentPageIndex = 1;
			}
			else
			{
				BindRepeater();
			}
		}
		//-添加，编辑，删除
		protected void SkyLnkBAMD_Click(object sender, EventArgs e)
		{
			LinkButton lnkB = (LinkButton)sender;
			// Lower-casing lets the designer ID "LnkBAdd" match "lnkbadd"; a button whose ID is
			// not listed falls through and does nothing.
			string id = lnkB.ID.ToLower();//LnkBAdd
			int curPageIndex = Pager.CurrentPageIndex;
			switch (id)
			{
				case "lnkbadd":
					if (pDefault.sAddUrl != "")
					{
						Response.Redirect(pDefault.sAddUrl);
					}
					break;
				case "lnkbedit"://行命令已经完成此操作
					break;
				case "lnkbdelete":
					UsDeleteList();
					break;
				case "lnkbexcel":
					UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, this.pDefault.sTInfo);
					break;
			}
		}
		protected void Pager_PageChanged(object sender, EventArgs e)
		{
			BindRepeater();
		}
		protected void UsDeleteList()
		{
			this.UsDeleteList(this.pDefault.sTName, this.pDefault.sTInfo);
		}
		protected void UsDeleteList(string sTName, string sLogInfo)
		{
			// Rebinding after the delete makes the repeater and Pager.RecordCount show the rows
			// that remain.
			UsDeleteList(0, sTName, sLogInfo, rptInfo);
			BindRepeater();
		}
	}
}
