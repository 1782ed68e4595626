namespace LanviRen.Extend.admin.extjob
{
    public partial class extworkintentcheckself
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList drpEmploymentStatus;
        protected global::System.Web.UI.WebControls.TextBox txtFeedbackDate;
        protected global::System.Web.UI.WebControls.TextBox txtAdmitFeedback;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
