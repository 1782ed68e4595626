namespace LanviRen.Extend.admin.extcourse
{
    public partial class courseattendancemanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtSATtile;
        protected global::System.Web.UI.WebControls.TextBox txtSADate;
        protected global::System.Web.UI.WebControls.DropDownList drpSAType;
        protected global::System.Web.UI.WebControls.TextBox txtSANumber;
        protected global::System.Web.UI.WebControls.TextBox txtSkyCID;
        protected global::System.Web.UI.WebControls.TextBox txtAttID;
        protected global::System.Web.UI.WebControls.TextBox txtSkyDepartCourseID;
        protected global::System.Web.UI.WebControls.TextBox txtSAYesNumber;
        protected global::System.Web.UI.WebControls.TextBox txtSAYesP;
        protected global::System.Web.UI.WebControls.TextBox txtSANoNumber;
        protected global::System.Web.UI.WebControls.TextBox txtSANoP;
        protected global::System.Web.UI.WebControls.TextBox txtSAInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
        protected global::System.Web.UI.WebControls.Button btnInit;
        protected global::System.Web.UI.WebControls.Button btnSync;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::System.Web.UI.WebControls.TextBox txtExcelPath;
        protected global::System.Web.UI.WebControls.Button btnImport;
        protected global::System.Web.UI.WebControls.Button btnExport;
        protected global::System.Web.UI.WebControls.Literal litImport;
    }
}
