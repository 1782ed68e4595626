namespace LanviRen.Extend.admin.extbook
{
    public partial class extbooksumbyfessional
    {
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::LanviRen.Extend.admin.extbook.extbooksum extbooksum;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected global::System.Web.UI.WebControls.TextBox txtTrainID;
        protected global::System.Web.UI.WebControls.TextBox txtTrainName;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBList;
        protected global::System.Web.UI.WebControls.LinkButton LnkBReport;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Us.FrameWork.UsChart UsChart1;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
