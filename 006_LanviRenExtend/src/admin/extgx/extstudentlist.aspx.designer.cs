namespace LanviRen.Extend.admin.extgx
{
    public partial class extstudentlist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyCID;
        protected global::System.Web.UI.WebControls.DropDownList drpSState;
        protected global::System.Web.UI.WebControls.DropDownList drpSSex;
        protected global::System.Web.UI.WebControls.TextBox txtSInd;
        protected global::System.Web.UI.WebControls.DropDownList drpSShengyuandi;
        protected global::System.Web.UI.WebControls.DropDownList drpUState2013;
        protected global::System.Web.UI.WebControls.DropDownList drpSDNote;
        protected global::System.Web.UI.WebControls.DropDownList drpSPic;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton LnkBAddMul;
        protected global::System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected global::System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected global::System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
