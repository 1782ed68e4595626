namespace LanviRen.Extend.vip.jwc
{
    public partial class jwcregistration
    {
        protected global::System.Web.UI.WebControls.Literal litregscript;

        protected global::LanviRen.Extend.vip.jwc.jwcusertop jwcusertop1;

        protected global::System.Web.UI.WebControls.DropDownList drpSUTID;

        protected global::System.Web.UI.WebControls.TextBox TextBox1;

        protected global::System.Web.UI.WebControls.TextBox TextBox2;

        protected global::System.Web.UI.WebControls.TextBox TextBox3;

        protected global::System.Web.UI.WebControls.TextBox TextBox4;

        protected global::System.Web.UI.WebControls.Literal InfoLiteral;

        protected global::System.Web.UI.WebControls.TextBox txtUserName;

        protected global::System.Web.UI.WebControls.TextBox txtUserTel;

        protected global::System.Web.UI.WebControls.TextBox txtUserEmail;

        protected global::System.Web.UI.WebControls.TextBox txtUserMoney;

        protected global::System.Web.UI.WebControls.TextBox txtUserAddr;

        protected global::System.Web.UI.WebControls.TextBox txtStartDate;

        protected global::System.Web.UI.WebControls.DropDownList drpSUState;

        protected global::System.Web.UI.WebControls.TextBox txtUserNote;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::LanviRen.Extend.vip.jwc.jwcuserfoot jwcuserfoot1;
    }
}
