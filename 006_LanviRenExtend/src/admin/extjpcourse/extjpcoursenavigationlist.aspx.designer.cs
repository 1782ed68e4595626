namespace LanviRen.Extend.admin.extjpcourse
{
    public partial class extjpcoursenavigationlist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtNID;
        protected global::System.Web.UI.WebControls.TextBox txtNName;
        protected global::System.Web.UI.WebControls.TextBox txtNENName;
        protected global::System.Web.UI.WebControls.DropDownList drpIsShow;
        protected global::System.Web.UI.WebControls.DropDownList drpNPosition;
        protected global::System.Web.UI.WebControls.DropDownList drpNavType;
        protected global::System.Web.UI.WebControls.DropDownList drpCourseID;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
