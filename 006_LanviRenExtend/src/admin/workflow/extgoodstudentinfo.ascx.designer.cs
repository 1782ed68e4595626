namespace LanviRen.Extend.admin.workflow
{
    public partial class extgoodstudentinfo
    {
        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;

        protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;

        protected global::System.Web.UI.WebControls.DropDownList drpSkyCID;

        protected global::System.Web.UI.WebControls.TextBox txtSQDate;

        protected global::System.Web.UI.WebControls.TextBox txtUserID;

        protected global::System.Web.UI.WebControls.TextBox txtUserName;

        protected global::System.Web.UI.WebControls.DropDownList drpUserSex;

        protected global::System.Web.UI.WebControls.TextBox txtUserDate;

        protected global::System.Web.UI.WebControls.TextBox txtUserInd;

        protected global::System.Web.UI.WebControls.TextBox txtUserPic;

        protected global::System.Web.UI.WebControls.TextBox txtUserJTDZ;

        protected global::System.Web.UI.WebControls.TextBox txtUserTel;
    }
}
