namespace LanviRen.Extend.admin.extlecture
{
	public partial class extv2lecturesearchlist
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.DropDownList drpLecType;
        protected System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected System.Web.UI.WebControls.DropDownList drpSkyCID;
        protected System.Web.UI.WebControls.DropDownList drpSkyTID;
        protected System.Web.UI.WebControls.TextBox txtLecName;
        protected System.Web.UI.WebControls.TextBox txtUserID;
        protected System.Web.UI.WebControls.TextBox txtUserIDN;
        protected System.Web.UI.WebControls.TextBox txtBeginDate;
        protected System.Web.UI.WebControls.TextBox txtEndDate;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
    }
}
