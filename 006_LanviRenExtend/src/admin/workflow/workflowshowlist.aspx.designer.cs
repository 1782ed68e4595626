namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowshowlist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtFlowID;
        protected global::System.Web.UI.WebControls.TextBox txtFLowName;
        protected global::System.Web.UI.WebControls.DropDownList drpFlowState;
        protected global::System.Web.UI.WebControls.DropDownList drpFlowType;
        protected global::System.Web.UI.WebControls.TextBox txtFormName;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
