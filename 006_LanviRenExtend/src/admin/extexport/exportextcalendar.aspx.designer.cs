namespace LanviRen.Extend.admin.extexport
{
    public partial class exportextcalendar
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.WebControls.Literal litregscript;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.DropDownList drpSkyTID;

        protected global::System.Web.UI.WebControls.RadioButton radOutput;

        protected global::System.Web.UI.WebControls.RadioButton radInput;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbOutput;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbInput;

        protected global::System.Web.UI.WebControls.TextBox txtPath;

        protected global::System.Web.UI.WebControls.CheckBox chkDel1;

        protected global::System.Web.UI.WebControls.CheckBox chkDel2;

        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
