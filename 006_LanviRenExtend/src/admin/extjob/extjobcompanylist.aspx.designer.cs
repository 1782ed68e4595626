namespace LanviRen.Extend.admin.extjob
{
    public partial class extjobcompanylist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtCName;
        protected global::System.Web.UI.WebControls.TextBox txtCUser;
        protected global::System.Web.UI.WebControls.TextBox txtCTel;
        protected global::System.Web.UI.WebControls.TextBox txtCEmail;
        protected global::System.Web.UI.WebControls.DropDownList drpCompanyType;
        protected global::System.Web.UI.WebControls.DropDownList drpCSScale;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.DropDownList drpActive;
        protected global::System.Web.UI.WebControls.DropDownList drpVerify;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
