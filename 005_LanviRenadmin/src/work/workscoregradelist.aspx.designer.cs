namespace LanviRen.admin.work
{
    public partial class workscoregradelist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtSGID;
        protected global::System.Web.UI.WebControls.TextBox txtSGName;
        protected global::System.Web.UI.WebControls.TextBox txtSGInfo;
        protected global::System.Web.UI.WebControls.TextBox txtSGNote;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
