namespace LanviRen.Extend.admin.extexam
{
    public partial class extexamscoreitemmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtEESID;
        protected global::System.Web.UI.WebControls.TextBox txtEPID;
        protected global::System.Web.UI.WebControls.TextBox txtEppID;
        protected global::System.Web.UI.WebControls.TextBox txtDID;
        protected global::System.Web.UI.WebControls.TextBox txtDAnswer;
        protected global::System.Web.UI.WebControls.DropDownList drpEESIsRight;
        protected global::System.Web.UI.WebControls.TextBox txtEPScore;
        protected global::System.Web.UI.WebControls.TextBox txtDUserAnswer;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
