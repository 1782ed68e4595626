namespace LanviRen.Extend.admin.extreg
{
    public partial class extstudentregistrationauditinglist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtSInd;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyCID;
        protected global::System.Web.UI.WebControls.DropDownList drpSJType;
        protected global::System.Web.UI.WebControls.DropDownList drpSIsOutMoney;
        protected global::System.Web.UI.WebControls.DropDownList drpExtRegState;
        protected global::System.Web.UI.WebControls.DropDownList drpWFState;
        protected global::System.Web.UI.WebControls.DropDownList drpFDetailID;
        protected global::System.Web.UI.WebControls.DropDownList drpYesNo;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
