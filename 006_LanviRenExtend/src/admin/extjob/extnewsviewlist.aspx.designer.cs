namespace LanviRen.Extend.admin.extjob
{
    public partial class extnewsviewlist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtNTitle;
        protected global::System.Web.UI.WebControls.DropDownList drpNType;
        protected global::System.Web.UI.WebControls.DropDownList drpNGrade;
        protected global::System.Web.UI.WebControls.DropDownList drpNState;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
