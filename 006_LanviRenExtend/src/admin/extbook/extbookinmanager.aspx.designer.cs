namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookinmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtBPID;
        protected global::System.Web.UI.WebControls.TextBox txtISBN;
        protected global::System.Web.UI.WebControls.TextBox txtBName;
        protected global::System.Web.UI.WebControls.TextBox txtBookPrice;
        protected global::System.Web.UI.WebControls.TextBox txtBookAuthor;
        protected global::System.Web.UI.WebControls.DropDownList drpSDDetail;
        protected global::System.Web.UI.WebControls.TextBox txtBCount;
        protected global::System.Web.UI.WebControls.TextBox txtBookALLPrice;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtCName;
        protected global::System.Web.UI.WebControls.TextBox txtBookInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnReturn;
    }
}
