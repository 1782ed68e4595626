namespace LanviRen.admin.examplan
{
    public partial class planmoneysumbyteacher
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyTID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected global::System.Web.UI.WebControls.DropDownList drpUserID;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.GridView gvInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
        protected global::System.Web.UI.WebControls.Literal LiteralScript;
    }
}
