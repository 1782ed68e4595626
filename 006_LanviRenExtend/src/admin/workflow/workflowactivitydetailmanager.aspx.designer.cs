namespace LanviRen.Extend.admin.workflow
{
	public partial class workflowactivitydetailmanager
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.WebControls.Literal litregscript;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.TextBox txtFlowID;
		protected global::System.Web.UI.WebControls.TextBox txtFormName;
		protected global::System.Web.UI.WebControls.TextBox txtFormID;
		protected global::System.Web.UI.WebControls.TextBox txtFormAddr;
		protected global::System.Web.UI.WebControls.TextBox txtFDetailID;
		protected global::System.Web.UI.WebControls.TextBox txtFDetailName;
		protected global::System.Web.UI.WebControls.TextBox txtRoleID;
		protected global::System.Web.UI.WebControls.TextBox txtUserID;
		protected global::System.Web.UI.WebControls.TextBox txtToRoleID;
		protected global::System.Web.UI.WebControls.TextBox txtToUserID;
		protected global::System.Web.UI.WebControls.TextBox txtFShow;
		protected global::System.Web.UI.WebControls.DropDownList drpFAudit;
		protected global::System.Web.UI.WebControls.DropDownList drpYesNo;
		protected global::System.Web.UI.WebControls.TextBox txtFInfo;
		protected global::System.Web.UI.WebControls.DropDownList drpFActivityState;
		protected global::System.Web.UI.WebControls.Button btnSubmit;
		protected global::System.Web.UI.WebControls.Button btnExit;
	}
}
