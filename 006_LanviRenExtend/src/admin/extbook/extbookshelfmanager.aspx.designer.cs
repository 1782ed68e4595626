namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookshelfmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtSID;
        protected global::System.Web.UI.WebControls.TextBox txtSName;
        protected global::System.Web.UI.WebControls.TextBox txtSUser;
        protected global::System.Web.UI.WebControls.TextBox txtSUserTel;
        protected global::System.Web.UI.WebControls.DropDownList drpBookHouse;
        protected global::System.Web.UI.WebControls.TextBox txtSPic;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor selectInfo;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor selectInfo1;
        protected global::System.Web.UI.WebControls.TextBox txtSInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
