namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookpurchaselist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtBPID;
        protected global::System.Web.UI.WebControls.TextBox txtBPName;
        protected global::System.Web.UI.WebControls.TextBox txtBPDate;
        protected global::System.Web.UI.WebControls.DropDownList drpUserID;
        protected global::System.Web.UI.WebControls.DropDownList drpSDDetail;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd1;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
