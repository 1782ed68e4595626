namespace LanviRen.Extend.admin.extjob
{
    public partial class extregcertificatemanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtRCSEQ;
        protected global::System.Web.UI.WebControls.TextBox txtCName;
        protected global::System.Web.UI.WebControls.TextBox txtCAddr;
        protected global::System.Web.UI.WebControls.TextBox txtRCInfo;
        protected global::System.Web.UI.WebControls.TextBox txtRCYear;
        protected global::System.Web.UI.WebControls.TextBox txtSchoolName;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.DropDownList drpUserSex;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;
        protected global::System.Web.UI.WebControls.DropDownList drpSsystem;
        protected global::System.Web.UI.WebControls.TextBox txtRCXZ;
        protected global::System.Web.UI.WebControls.TextBox txtStartDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::System.Web.UI.WebControls.TextBox txtRCHead;
        protected global::System.Web.UI.WebControls.TextBox txtRCNumber;
        protected global::System.Web.UI.WebControls.DropDownList drpRCIsVersion;
        protected global::System.Web.UI.WebControls.DropDownList drpRCIsExport;
        protected global::System.Web.UI.WebControls.TextBox txtRCNote;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
