namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookoutmainmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtBSID;
        protected global::System.Web.UI.WebControls.TextBox txtBSName;
        protected global::System.Web.UI.WebControls.DropDownList drpBSType;
        protected global::System.Web.UI.WebControls.TextBox txtBSDate;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyCID;
        protected global::System.Web.UI.WebControls.TextBox txtBSUser;
        protected global::System.Web.UI.WebControls.TextBox txtBSUserTel;
        protected global::System.Web.UI.WebControls.TextBox txtFlowID;
        protected global::System.Web.UI.WebControls.TextBox txtBSInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
