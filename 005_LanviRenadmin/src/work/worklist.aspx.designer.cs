namespace LanviRen.admin.work
{
    public partial class worklist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.DropDownList drpDateID;
        protected global::System.Web.UI.WebControls.TextBox txtWorkID;
        protected global::System.Web.UI.WebControls.TextBox txtWorkName;
        protected global::System.Web.UI.WebControls.DropDownList drpBITypeID;
        protected global::System.Web.UI.WebControls.DropDownList drpSITypeID;
        protected global::System.Web.UI.WebControls.DropDownList drpWorkState;
        protected global::System.Web.UI.WebControls.TextBox txtPUserName;
        protected global::System.Web.UI.WebControls.TextBox txtPFUserName;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
