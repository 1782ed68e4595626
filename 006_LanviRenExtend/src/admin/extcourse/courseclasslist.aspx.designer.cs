namespace LanviRen.Extend.admin.extcourse
{
    public partial class courseclasslist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyTIDName;
        protected global::System.Web.UI.WebControls.TextBox txtSkyDID;
        protected global::System.Web.UI.WebControls.TextBox txtSkyPID;
        protected global::System.Web.UI.WebControls.TextBox txtSkyCID;
        protected global::System.Web.UI.WebControls.TextBox txtCourseID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyTID;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.LinkButton LnkSave;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
