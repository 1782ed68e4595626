namespace LanviRen.Extend.admin.extjpcourse
{

    public partial class extjpcourseselectmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.WebControls.Literal litregscript;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox txtCourseID;

        protected global::System.Web.UI.WebControls.TextBox txtLan1;

        protected global::System.Web.UI.WebControls.TextBox txtLanName1;

        protected global::System.Web.UI.WebControls.TextBox txtLan2;

        protected global::System.Web.UI.WebControls.TextBox txtLanName2;

        protected global::System.Web.UI.WebControls.TextBox txtLan3;

        protected global::System.Web.UI.WebControls.TextBox txtLanName3;

        protected global::System.Web.UI.WebControls.TextBox txtLan4;

        protected global::System.Web.UI.WebControls.TextBox txtLanName4;

        protected global::System.Web.UI.WebControls.TextBox txtLan5;

        protected global::System.Web.UI.WebControls.TextBox txtLanName5;

        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }

}
