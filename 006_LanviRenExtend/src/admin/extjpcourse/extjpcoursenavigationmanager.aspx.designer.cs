namespace LanviRen.Extend.admin.extjpcourse
{
    public partial class extjpcoursenavigationmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtNName;
        protected global::System.Web.UI.WebControls.TextBox txtNENName;
        protected global::System.Web.UI.WebControls.TextBox txtParentID;
        protected global::System.Web.UI.WebControls.TextBox txtParentName;
        protected global::System.Web.UI.WebControls.DropDownList drpIsShow;
        protected global::System.Web.UI.WebControls.TextBox txtShowID;
        protected global::System.Web.UI.WebControls.DropDownList drpNPosition;
        protected global::System.Web.UI.WebControls.DropDownList drpNTarget;
        protected global::System.Web.UI.WebControls.DropDownList drpNavType;
        protected global::System.Web.UI.WebControls.TextBox txtNURL;
        protected global::System.Web.UI.WebControls.DropDownList drpCourseID;
        protected global::System.Web.UI.WebControls.TextBox txtNInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
