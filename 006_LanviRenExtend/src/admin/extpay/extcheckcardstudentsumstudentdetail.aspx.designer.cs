namespace LanviRen.Extend.admin.extpay
{
    public partial class extcheckcardstudentsumstudentdetail
    {
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyCID;
        protected global::System.Web.UI.WebControls.DropDownList drpStudentType;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtBeginDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Label labInfo;
        protected global::System.Web.UI.WebControls.LinkButton LnkBList;
        protected global::System.Web.UI.WebControls.LinkButton LnkBReport;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Us.FrameWork.UsChart UsChart1;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
