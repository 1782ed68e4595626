namespace LanviRen.admin.work
{
    public partial class workplanmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList drpDateID;
        protected global::System.Web.UI.WebControls.DropDownList drpWPType;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtPName;
        protected global::System.Web.UI.WebControls.TextBox txtPPlan;
        protected global::System.Web.UI.WebControls.TextBox txtPFinish;
        protected global::System.Web.UI.WebControls.TextBox txtPRate;
        protected global::System.Web.UI.WebControls.TextBox txtPScore;
        protected global::System.Web.UI.WebControls.TextBox txtPInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
