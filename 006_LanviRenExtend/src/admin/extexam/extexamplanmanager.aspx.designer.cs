namespace LanviRen.Extend.admin.extexam
{
    public partial class extexamplanmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtEppName;
        protected global::System.Web.UI.WebControls.DropDownList drpEppType;
        protected global::System.Web.UI.WebControls.DropDownList drpEppMode;
        protected global::System.Web.UI.WebControls.TextBox txtEPID;
        protected global::System.Web.UI.WebControls.TextBox txtEPName;
        protected global::System.Web.UI.WebControls.DropDownList drpEppNumber;
        protected global::System.Web.UI.WebControls.DropDownList drpEppDate;
        protected global::System.Web.UI.WebControls.TextBox txtEppStartDate;
        protected global::System.Web.UI.WebControls.TextBox txtEppEndDate;
        protected global::System.Web.UI.WebControls.DropDownList drpEppShowScoreType;
        protected global::System.Web.UI.WebControls.TextBox txtEppShowScore;
        protected global::System.Web.UI.WebControls.TextBox txtEppTeacher;
        protected global::System.Web.UI.WebControls.DropDownList drpEppIsPwd;
        protected global::System.Web.UI.WebControls.TextBox txtEppPwd;
        protected global::System.Web.UI.WebControls.TextBox txtEppInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
