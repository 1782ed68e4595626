namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookoutsubscribelist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtBSID;
        protected global::System.Web.UI.WebControls.TextBox txtISBN;
        protected global::System.Web.UI.WebControls.TextBox txtBName;
        protected global::System.Web.UI.WebControls.DropDownList drpBSState;
        protected global::System.Web.UI.WebControls.DropDownList drpSDDetail;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
