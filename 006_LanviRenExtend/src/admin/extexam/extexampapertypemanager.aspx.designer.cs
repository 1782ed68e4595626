namespace LanviRen.Extend.admin.extexam
{
    public partial class extexampapertypemanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList drpTID;
        protected global::System.Web.UI.WebControls.TextBox txtEPTName;
        protected global::System.Web.UI.WebControls.TextBox txtEPID;
        protected global::System.Web.UI.WebControls.TextBox txtEPTID;
        protected global::System.Web.UI.WebControls.TextBox txtEPTCount;
        protected global::System.Web.UI.WebControls.TextBox txtEPTAllCount;
        protected global::System.Web.UI.WebControls.TextBox txtEPTScore;
        protected global::System.Web.UI.WebControls.TextBox txtEPTSumScore;
        protected global::System.Web.UI.WebControls.DropDownList drpEPCType;
        protected global::System.Web.UI.WebControls.TextBox txtShowID;
        protected global::System.Web.UI.WebControls.TextBox txtEPTInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
