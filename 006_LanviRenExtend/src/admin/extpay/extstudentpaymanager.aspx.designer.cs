namespace LanviRen.Extend.admin.extpay
{
    public partial class extstudentpaymanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtSPID;
        protected global::System.Web.UI.WebControls.TextBox txtSkyYID;
        protected global::System.Web.UI.WebControls.TextBox txtSkyTID;
        protected global::System.Web.UI.WebControls.TextBox txtSkyCID;
        protected global::System.Web.UI.WebControls.TextBox txt学费总额;
        protected global::System.Web.UI.WebControls.TextBox txt住宿费总额;
        protected global::System.Web.UI.WebControls.TextBox txt书本费总额;
        protected global::System.Web.UI.WebControls.TextBox txt校服费总额;
        protected global::System.Web.UI.WebControls.TextBox txt餐费总额;
        protected global::System.Web.UI.WebControls.TextBox txt体检费总额;
        protected global::System.Web.UI.WebControls.TextBox txt军训费总额;
        protected global::System.Web.UI.WebControls.TextBox txt一老一小医保总额;
        protected global::System.Web.UI.WebControls.TextBox txt应缴费总额;
        protected global::System.Web.UI.WebControls.TextBox txt实缴费总额;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
