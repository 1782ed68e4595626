namespace LanviRen.admin.workdaily
{
    public partial class workdailymanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtPUserName;
        protected global::System.Web.UI.WebControls.TextBox txtPUserID;
        protected global::System.Web.UI.WebControls.Button btnChange;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkGo;
        protected global::System.Web.UI.WebControls.TextBox txtPFUserName;
        protected global::System.Web.UI.WebControls.TextBox txtPFUserID;
        protected global::System.Web.UI.WebControls.DropDownList drpBITypeID;
        protected global::System.Web.UI.WebControls.DropDownList drpSITypeID;
        protected global::System.Web.UI.WebControls.DropDownList drpEvalID;
        protected global::System.Web.UI.WebControls.TextBox txtWorkName;
        protected global::System.Web.UI.WebControls.TextBox txtEvalueCK;
        protected global::System.Web.UI.WebControls.TextBox txtEvalue;
        protected global::System.Web.UI.WebControls.DropDownList drpDateID;
        protected global::System.Web.UI.WebControls.TextBox txtPFDate;
        protected global::System.Web.UI.WebControls.DropDownList drpWorkState;
        protected global::System.Web.UI.WebControls.TextBox txtFUserName;
        protected global::System.Web.UI.WebControls.TextBox txtFUserID;
        protected global::System.Web.UI.WebControls.TextBox txtEvalInfo;
        protected global::System.Web.UI.WebControls.TextBox txtEvalAddr;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
