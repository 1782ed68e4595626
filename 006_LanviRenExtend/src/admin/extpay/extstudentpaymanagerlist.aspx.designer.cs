namespace LanviRen.Extend.admin.extpay
{
    public partial class extstudentpaymanagerlist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.DropDownList DepartmentList;

        protected global::System.Web.UI.WebControls.DropDownList ClassList;

        protected global::System.Web.UI.WebControls.DropDownList TermList;

        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnShow;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Literal labCName;

        protected global::System.Web.UI.WebControls.LinkButton LnkBAdd;

        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;

        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;

        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;

        protected global::System.Web.UI.WebControls.Repeater rptInfo;

        protected global::Wuqi.Webdiyer.AspNetPager Pager;

        protected global::System.Web.UI.WebControls.TextBox txtSPName;

        protected global::System.Web.UI.WebControls.DropDownList drpSPState;

        protected global::System.Web.UI.WebControls.Button btnNext;
    }
}
