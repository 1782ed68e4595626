namespace LanviRen.Extend.admin.exttrain
{
    public partial class exttrainregmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtTrainID;
        protected global::System.Web.UI.WebControls.TextBox txtTrainName;
        protected global::System.Web.UI.WebControls.TextBox txtBMModey;
        protected global::System.Web.UI.WebControls.TextBox txtBMDate;
        protected global::System.Web.UI.WebControls.TextBox txtBMEndDate;
        protected global::System.Web.UI.WebControls.TextBox txtJFDate;
        protected global::System.Web.UI.WebControls.TextBox txtJFEndDate;
        protected global::System.Web.UI.WebControls.TextBox txtMinNumber;
        protected global::System.Web.UI.WebControls.TextBox txtMaxNumber;
        protected global::System.Web.UI.WebControls.TextBox txtTrainInfo;
        protected global::System.Web.UI.WebControls.DropDownList drpBMType;
        protected global::System.Web.UI.WebControls.DropDownList drpRuleID;
        protected global::System.Web.UI.WebControls.DropDownList drpRoleID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.DropDownList drpUserSex;
        protected global::System.Web.UI.WebControls.TextBox txtUserDate;
        protected global::System.Web.UI.WebControls.TextBox txtUserInd;
        protected global::System.Web.UI.WebControls.TextBox txtUserPic;
        protected global::System.Web.UI.WebControls.TextBox txtUserJTDZ;
        protected global::System.Web.UI.WebControls.TextBox txtUserTel;
        protected global::System.Web.UI.WebControls.TextBox txtSPEmail;
        protected global::System.Web.UI.WebControls.TextBox txtSGuoBie;
        protected global::System.Web.UI.WebControls.DropDownList drpUserMZ;
        protected global::System.Web.UI.WebControls.DropDownList drpUserBJZW;
        protected global::System.Web.UI.WebControls.DropDownList drpUserZZMM;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
