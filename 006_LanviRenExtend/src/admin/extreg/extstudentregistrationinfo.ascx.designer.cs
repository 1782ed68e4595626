namespace LanviRen.Extend.admin.extreg
{
    public partial class extstudentregistrationinfo
    {
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtSGuoBie;
        protected global::System.Web.UI.WebControls.DropDownList drpSNational;
        protected global::System.Web.UI.WebControls.DropDownList drpSBJ2;
        protected global::System.Web.UI.WebControls.TextBox txtsInd;
        protected global::System.Web.UI.WebControls.DropDownList drpSJType;
        protected global::System.Web.UI.WebControls.DropDownList drpSIsOutMoney;
        protected global::System.Web.UI.WebControls.TextBox txtSFAddr;
        protected global::System.Web.UI.WebControls.TextBox txtSPTel;
        protected global::System.Web.UI.WebControls.TextBox txtIssuedAt;
        protected global::System.Web.UI.WebControls.TextBox txtEffectedDate;
    }
}
