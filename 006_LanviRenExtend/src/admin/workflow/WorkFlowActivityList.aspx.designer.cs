namespace LanviRen.Extend.admin.workflow
{
	public partial class workflowactivitylist
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
		protected global::System.Web.UI.WebControls.TextBox txtFlowID;
		protected global::System.Web.UI.WebControls.TextBox txtFormName;
		protected global::System.Web.UI.WebControls.TextBox txtFormID;
		protected global::System.Web.UI.WebControls.TextBox txtFormTitle;
		protected global::System.Web.UI.WebControls.TextBox txtFDetailName;
		protected global::System.Web.UI.WebControls.DropDownList drpFActivityState;
		protected global::System.Web.UI.WebControls.Button btnSearch;
		protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
		protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
		protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
		protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
		protected global::System.Web.UI.WebControls.Repeater rptInfo;
		protected global::Wuqi.Webdiyer.AspNetPager Pager;
	}
}
