namespace LanviRen.Extend.admin.extjob
{
    public partial class extstudentdirectionsxmanaer
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyCID;
        protected global::System.Web.UI.WebControls.TextBox txtUserPic;
        protected global::System.Web.UI.WebControls.DropDownList drpUserZZMM;
        protected global::System.Web.UI.WebControls.TextBox txtUserTel;
        protected global::System.Web.UI.WebControls.TextBox txtUserInd;
        protected global::System.Web.UI.WebControls.TextBox txtUserDate;
        protected global::System.Web.UI.WebControls.TextBox txtStartDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::System.Web.UI.WebControls.DropDownList drpDirectionStatus;
        protected global::System.Web.UI.WebControls.TextBox txtInternshipSummary;
        protected global::System.Web.UI.WebControls.TextBox txtPracticeResults;
        protected global::System.Web.UI.WebControls.DropDownList drpPracticeLevel;
        protected global::System.Web.UI.WebControls.TextBox txtUnitComments;
        protected global::System.Web.UI.WebControls.TextBox txtTeacherComments;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
