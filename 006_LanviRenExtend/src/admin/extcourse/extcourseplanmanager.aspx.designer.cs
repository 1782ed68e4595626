namespace LanviRen.Extend.admin.extcourse
{
    public partial class extcourseplanmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.WebControls.Literal litregscript;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox txtSkyPID;

        protected global::System.Web.UI.WebControls.TextBox txtSkyPName;

        protected global::System.Web.UI.WebControls.DropDownList drpSSystem;

        protected global::System.Web.UI.WebControls.DropDownList drpSkyTID;

        protected global::System.Web.UI.WebControls.Repeater rptInfo;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
