namespace LanviRen.Extend.admin.extpay
{
    public partial class wxredpacklist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.DropDownList drpRPState;
        protected global::System.Web.UI.WebControls.DropDownList drpRPRuleID;
        protected global::System.Web.UI.WebControls.DropDownList drpRPType;
        protected global::System.Web.UI.WebControls.TextBox txtAgentID;
        protected global::System.Web.UI.WebControls.TextBox txtRPTitle;
        protected global::System.Web.UI.WebControls.TextBox txtRPSeqNO;
        protected global::System.Web.UI.WebControls.TextBox txtSData;
        protected global::System.Web.UI.WebControls.TextBox txtBeginDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
