namespace LanviRen.admin.work
{
    public partial class workscoregrademanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtSGName;
        protected global::System.Web.UI.WebControls.TextBox txtShowID;
        protected global::System.Web.UI.WebControls.TextBox txtSGInfo;
        protected global::System.Web.UI.WebControls.TextBox txtSGNote;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
