namespace LanviRen.Extend.admin.extpay
{
    public partial class wxredpackmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.WebControls.Literal litregscript;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox txtUserID;

        protected global::System.Web.UI.WebControls.TextBox txtUserName;

        protected global::System.Web.UI.WebControls.TextBox txtRPMoney;

        protected global::System.Web.UI.WebControls.DropDownList drpRPRuleID;

        protected global::System.Web.UI.WebControls.DropDownList drpRPState;

        protected global::System.Web.UI.WebControls.DropDownList drpRPType;

        protected global::System.Web.UI.WebControls.TextBox txtRPTitle;

        protected global::System.Web.UI.WebControls.TextBox txtAgentID;

        protected global::System.Web.UI.WebControls.TextBox txtRPSeqNO;

        protected global::System.Web.UI.WebControls.TextBox txtSData;

        protected global::System.Web.UI.WebControls.TextBox txtRData;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
