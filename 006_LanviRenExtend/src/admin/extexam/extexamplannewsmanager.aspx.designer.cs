namespace LanviRen.Extend.admin.extexam
{
    public partial class extexamplannewsmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtEppName;
        protected global::System.Web.UI.WebControls.TextBox txtEppInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
