namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowgeneraloneauditinglist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtUserTitle;
        protected global::System.Web.UI.WebControls.TextBox txtUserTel;
        protected global::System.Web.UI.WebControls.DropDownList drpGOType;
        protected global::System.Web.UI.WebControls.DropDownList drpWFState;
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
