namespace LanviRen.Extend.admin.extpay
{
    public partial class extstudentpaylogmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtSPID;
        protected global::System.Web.UI.WebControls.TextBox txtSkyYID;
        protected global::System.Web.UI.WebControls.TextBox txtSkyTID;
        protected global::System.Web.UI.WebControls.TextBox txtSkyCID;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtRoleID;
        protected global::System.Web.UI.WebControls.TextBox txtOprID;
        protected global::System.Web.UI.WebControls.TextBox txtOprName;
        protected global::System.Web.UI.WebControls.TextBox txtPLName;
        protected global::System.Web.UI.WebControls.TextBox txtPLInfo;
        protected global::System.Web.UI.WebControls.TextBox txtPLState;
        protected global::System.Web.UI.WebControls.DropDownList drpSPState;
        protected global::System.Web.UI.WebControls.TextBox txtSPInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
