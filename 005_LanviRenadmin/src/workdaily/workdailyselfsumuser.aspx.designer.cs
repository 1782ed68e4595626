namespace LanviRen.admin.workdaily
{
    public partial class workdailyselfsumuser
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.DropDownList drpDateID;
        protected global::System.Web.UI.WebControls.TextBox txtDeptName;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtPostID;
        protected global::System.Web.UI.WebControls.TextBox txtBeginDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBList;
        protected global::System.Web.UI.WebControls.LinkButton LnkBReport;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Us.FrameWork.UsChart UsChart1;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
