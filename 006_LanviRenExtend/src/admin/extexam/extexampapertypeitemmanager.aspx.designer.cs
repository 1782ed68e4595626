namespace LanviRen.Extend.admin.extexam
{
    public partial class extexampapertypeitemmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtTID;
        protected global::System.Web.UI.WebControls.TextBox txtEPID;
        protected global::System.Web.UI.WebControls.TextBox txtEPTID;
        protected global::System.Web.UI.WebControls.TextBox txtDID;
        protected global::System.Web.UI.WebControls.TextBox txtShowID;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
