namespace LanviRen.Extend.admin.extpay
{
    public partial class extstudentpaymanagerlistmxcx
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyCID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyTID;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtSInd;
        protected global::System.Web.UI.WebControls.DropDownList drpSPState1;
        protected global::System.Web.UI.WebControls.DropDownList drpISExempt;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Literal labCName;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
        protected global::System.Web.UI.WebControls.DropDownList drpSPState;
        protected global::System.Web.UI.WebControls.Button btnNext;
    }
}
