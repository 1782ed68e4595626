namespace LanviRen.Extend.admin.signup
{
    public partial class extsignupsum
    {
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtSUTID;
        protected global::System.Web.UI.WebControls.TextBox txtSUTName;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBList;
        protected global::System.Web.UI.WebControls.LinkButton LnkBReport;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Us.FrameWork.UsChart UsChart1;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
