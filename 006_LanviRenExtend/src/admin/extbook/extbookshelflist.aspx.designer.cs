namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookshelflist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtSID;
        protected global::System.Web.UI.WebControls.TextBox txtSName;
        protected global::System.Web.UI.WebControls.TextBox txtSUser;
        protected global::System.Web.UI.WebControls.DropDownList drpBookHouse;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
