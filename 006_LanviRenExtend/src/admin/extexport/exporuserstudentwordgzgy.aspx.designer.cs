namespace LanviRen.Extend.admin.extexport
{
    public partial class exporuserstudentwordgzgy
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.DropDownList DepartmentList;

        protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;

        protected global::System.Web.UI.WebControls.DropDownList ClassList;

        protected global::System.Web.UI.WebControls.DropDownList drpFileType;

        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
