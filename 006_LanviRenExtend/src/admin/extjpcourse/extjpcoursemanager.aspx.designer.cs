namespace LanviRen.Extend.admin.extjpcourse
{
    public partial class extjpcoursemanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtCourseID;
        protected global::System.Web.UI.WebControls.TextBox txtCourseName;
        protected global::System.Web.UI.WebControls.TextBox txtShowID;
        protected global::System.Web.UI.WebControls.DropDownList drpIsShow;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;
        protected global::System.Web.UI.WebControls.DropDownList drpCourseLevel;
        protected global::System.Web.UI.WebControls.DropDownList drpCourseType;
        protected global::System.Web.UI.WebControls.TextBox txtCourseNote;
        protected global::System.Web.UI.WebControls.DropDownList drpUSkyDID;
        protected global::System.Web.UI.WebControls.DropDownList drpUserID;
        protected global::System.Web.UI.WebControls.TextBox txtCLogo;
        protected global::System.Web.UI.WebControls.TextBox txtCourseNavID;
        protected global::System.Web.UI.WebControls.TextBox txtCHeader;
        protected global::System.Web.UI.WebControls.TextBox txtCFoot;
        protected global::System.Web.UI.WebControls.TextBox txtCSupport;
        protected global::System.Web.UI.WebControls.TextBox txtCCopyright;
        protected global::System.Web.UI.WebControls.DropDownList drpCModel;
        protected global::System.Web.UI.WebControls.TextBox txtCNumber;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
