namespace LanviRen.admin.score
{
    public partial class classscoresumbk
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.DropDownList drpSkyTID;

        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;

        protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;

        protected global::System.Web.UI.WebControls.DropDownList drpSkyCID;

        protected global::System.Web.UI.WebControls.DropDownList drpShowType;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Literal LiteralInfo;

        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;

        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;

        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;

        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;

        protected global::System.Web.UI.WebControls.LinkButton LnkBList;

        protected global::System.Web.UI.WebControls.LinkButton LnkBReport;

        protected global::System.Web.UI.WebControls.GridView gvInfo;

        protected global::Us.FrameWork.UsChart UsChart1;

        protected global::Wuqi.Webdiyer.AspNetPager Pager;

        protected global::System.Web.UI.WebControls.Literal LiteralScript;
    }
}
