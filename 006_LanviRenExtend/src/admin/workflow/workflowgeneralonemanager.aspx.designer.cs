namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowgeneralonemanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList drpGOType;
        protected global::System.Web.UI.WebControls.TextBox txtSQDate;
        protected global::System.Web.UI.WebControls.TextBox txtUserTitle;
        protected global::System.Web.UI.WebControls.TextBox txtUserTel;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tr1;
        protected global::System.Web.UI.WebControls.TextBox txtBeginDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tr2;
        protected global::System.Web.UI.WebControls.TextBox txtCourseName;
        protected global::System.Web.UI.WebControls.TextBox txtCourseID;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tr3;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyDIDUser;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyPIDUser;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtUserAttach;
        protected global::System.Web.UI.WebControls.TextBox txtUserInfo;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyCID;
        protected global::System.Web.UI.WebControls.DropDownList drpUserID;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
