namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowauditingnext
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl panel;
        protected global::System.Web.UI.WebControls.RadioButton radYes;
        protected global::System.Web.UI.WebControls.RadioButton radNo;
        protected global::System.Web.UI.WebControls.TextBox txtFInfo;
        protected global::System.Web.UI.WebControls.RadioButtonList radLType;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtToRoleID;
        protected global::System.Web.UI.WebControls.TextBox txtToUserID;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtSHToRoleID;
        protected global::System.Web.UI.WebControls.TextBox txtFInfo1;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
