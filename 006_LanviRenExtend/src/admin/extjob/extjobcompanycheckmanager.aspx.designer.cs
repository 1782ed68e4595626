namespace LanviRen.Extend.admin.extjob
{
    public partial class extjobcompanycheckmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtCName;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtCUser;
        protected global::System.Web.UI.WebControls.TextBox txtCTel;
        protected global::System.Web.UI.WebControls.TextBox txtOCCertificate;
        protected global::System.Web.UI.WebControls.TextBox txtCAddr;
        protected global::System.Web.UI.WebControls.TextBox txtCEmail;
        protected global::System.Web.UI.WebControls.TextBox txtCURL;
        protected global::System.Web.UI.WebControls.DropDownList drpCompanyType;
        protected global::System.Web.UI.WebControls.DropDownList drpIndustry;
        protected global::System.Web.UI.WebControls.DropDownList drpCSScale;
        protected global::System.Web.UI.WebControls.DropDownList drpCSType;
        protected global::System.Web.UI.WebControls.TextBox txtUPhotos;
        protected global::System.Web.UI.WebControls.TextBox txtUAddr;
        protected global::System.Web.UI.WebControls.DropDownList drpActive;
        protected global::System.Web.UI.WebControls.TextBox txtCinfo;
        protected global::System.Web.UI.WebControls.DropDownList drpVerify;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
