namespace LanviRen.Extend.admin.exttrain
{
    public partial class exttrainplanmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtTrainName;
        protected global::System.Web.UI.WebControls.DropDownList drpTPState;
        protected global::System.Web.UI.WebControls.TextBox txtBMDate;
        protected global::System.Web.UI.WebControls.TextBox txtBMEndDate;
        protected global::System.Web.UI.WebControls.TextBox txtJFDate;
        protected global::System.Web.UI.WebControls.TextBox txtJFEndDate;
        protected global::System.Web.UI.WebControls.TextBox txtMinNumber;
        protected global::System.Web.UI.WebControls.TextBox txtMaxNumber;
        protected global::System.Web.UI.WebControls.DropDownList drpBMType;
        protected global::System.Web.UI.WebControls.TextBox txtBMModey;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.DropDownList drpExtTPState;
        protected global::System.Web.UI.WebControls.TextBox txtUserTel;
        protected global::System.Web.UI.WebControls.TextBox txtSPEmail;
        protected global::System.Web.UI.WebControls.TextBox txtUserJTDZ;
        protected global::System.Web.UI.WebControls.TextBox txtTrainInfo;
        protected global::System.Web.UI.WebControls.TextBox txtTPTntro;
        protected global::System.Web.UI.WebControls.TextBox txtTPPlan;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
