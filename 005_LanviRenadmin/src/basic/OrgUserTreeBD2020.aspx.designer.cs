namespace LanviRen.admin.basic
{
    public partial class usertreeselectbd
    {
        protected global::System.Web.UI.WebControls.Literal litScript;

        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.TextBox txtUserName;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
