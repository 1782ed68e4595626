namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowgeneraloneinfo
    {
        protected global::System.Web.UI.WebControls.DropDownList drpGOType;
        protected global::System.Web.UI.WebControls.TextBox txtSQDate;
        protected global::System.Web.UI.WebControls.TextBox txtUserTitle;
        protected global::System.Web.UI.WebControls.TextBox txtUserTel;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtUserAttach;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyCID;
        protected global::System.Web.UI.WebControls.DropDownList drpUserID;
    }
}
