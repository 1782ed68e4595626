namespace LanviRen.Extend.admin.extjob
{
    public partial class extnewsviewmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtNTitle;
        protected global::System.Web.UI.WebControls.TextBox txtNCTitle;
        protected global::System.Web.UI.WebControls.TextBox txtNAddr;
        protected global::System.Web.UI.WebControls.DropDownList drpNType;
        protected global::System.Web.UI.WebControls.DropDownList drpNState;
        protected global::System.Web.UI.WebControls.DropDownList drpNGrade;
        protected global::System.Web.UI.WebControls.DropDownList drpNSType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trselectRoleID;
        protected global::System.Web.UI.WebControls.TextBox txtNRoleIDName;
        protected global::System.Web.UI.WebControls.TextBox txtNRoleID;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trselectUserID;
        protected global::System.Web.UI.WebControls.TextBox txtNUserIDName;
        protected global::System.Web.UI.WebControls.TextBox txtNUserID;
        protected global::System.Web.UI.WebControls.TextBox txtNInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
