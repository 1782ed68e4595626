namespace LanviRen.Extend.admin.extexam
{
    public partial class extexamplanlist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtEppName;
        protected global::System.Web.UI.WebControls.TextBox txtEPID;
        protected global::System.Web.UI.WebControls.DropDownList drpEppType;
        protected global::System.Web.UI.WebControls.DropDownList drpEppMode;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
