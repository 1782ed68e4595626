namespace LanviRen.Extend.admin.extpay
{
    public partial class extchecksynclogmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.WebControls.Literal litregscript;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.DropDownList drpSyncType;

        protected global::System.Web.UI.WebControls.TextBox txtSReturn;

        protected global::System.Web.UI.WebControls.TextBox txtSData;

        protected global::System.Web.UI.WebControls.TextBox txtRData;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
