namespace LanviRen.Extend.admin.signup
{
    public partial class extsignupmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList drpSUTID;
        protected global::System.Web.UI.WebControls.TextBox txtStartDate;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtUserTel;
        protected global::System.Web.UI.WebControls.TextBox txtUserEmail;
        protected global::System.Web.UI.WebControls.TextBox txtUserMoney;
        protected global::System.Web.UI.WebControls.TextBox txtUserAddr;
        protected global::System.Web.UI.WebControls.DropDownList drpSUState;
        protected global::System.Web.UI.WebControls.TextBox txtUserNote;
        protected global::System.Web.UI.WebControls.TextBox txtAdmingNote;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
