namespace LanviRen.Extend.admin.extjpcourse
{
    public partial class extresourcesmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtRName;
        protected global::System.Web.UI.WebControls.TextBox txtREnglish;
        protected global::System.Web.UI.WebControls.TextBox txtRInfo;
        protected global::System.Web.UI.WebControls.TextBox txtRResources;
        protected global::System.Web.UI.WebControls.TextBox txtRBak;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
