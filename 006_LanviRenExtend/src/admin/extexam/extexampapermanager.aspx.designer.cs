namespace LanviRen.Extend.admin.extexam
{
    public partial class extexampapermanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtEPName;
        protected global::System.Web.UI.WebControls.TextBox txtEPAuthor;
        protected global::System.Web.UI.WebControls.TextBox txtEPCount;
        protected global::System.Web.UI.WebControls.TextBox txtEPLong;
        protected global::System.Web.UI.WebControls.TextBox txtEPSumScore;
        protected global::System.Web.UI.WebControls.TextBox txtEPOKScore;
        protected global::System.Web.UI.WebControls.DropDownList drpEPCType;
        protected global::System.Web.UI.WebControls.DropDownList drpEPType;
        protected global::System.Web.UI.WebControls.DropDownList drpCTType;
        protected global::System.Web.UI.WebControls.DropDownList drpCTID;
        protected global::System.Web.UI.WebControls.TextBox txtSID;
        protected global::System.Web.UI.WebControls.TextBox txtSIDName;
        protected global::System.Web.UI.WebControls.DropDownList drpIsPublic;
        protected global::System.Web.UI.WebControls.TextBox txtDInfo;
        protected global::System.Web.UI.WebControls.TextBox txtPAsk;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
