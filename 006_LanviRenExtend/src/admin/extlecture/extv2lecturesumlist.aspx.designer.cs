namespace LanviRen.Extend.admin.extlecture
{
	public partial class extv2lecturesumlist
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.DropDownList drpSkyTID;
        protected System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected System.Web.UI.WebControls.DropDownList drpUserID;
        protected System.Web.UI.WebControls.TextBox txtUserID;
        protected System.Web.UI.WebControls.TextBox txtBeginDate;
        protected System.Web.UI.WebControls.TextBox txtEndDate;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Literal litTitle;
        protected System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected System.Web.UI.WebControls.Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
    }
}
