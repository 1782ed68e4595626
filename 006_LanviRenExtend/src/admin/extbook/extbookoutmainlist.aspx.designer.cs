namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookoutmainlist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtBSID;
        protected global::System.Web.UI.WebControls.TextBox txtBSName;
        protected global::System.Web.UI.WebControls.DropDownList drpBSType;
        protected global::System.Web.UI.WebControls.TextBox txtSkyDID;
        protected global::System.Web.UI.WebControls.TextBox txtBSUser;
        protected global::System.Web.UI.WebControls.TextBox txtBSUserTel;
        protected global::System.Web.UI.WebControls.DropDownList drpBSState;
        protected global::System.Web.UI.WebControls.DropDownList drpWFState;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
