namespace LanviRen.Extend.admin.extjob
{
	public partial class extstudentdirectionmanager
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.WebControls.Literal litregscript;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.TextBox txtDNumber;
		protected global::System.Web.UI.WebControls.TextBox txtUserName;
		protected global::System.Web.UI.WebControls.TextBox txtCName;
		protected global::System.Web.UI.WebControls.TextBox txtJID;
		protected global::System.Web.UI.WebControls.TextBox txtCID;
		protected global::System.Web.UI.WebControls.TextBox txtJName;
		protected global::System.Web.UI.WebControls.TextBox txtUserID;
		protected global::System.Web.UI.WebControls.TextBox txtUserInd;
		protected global::System.Web.UI.WebControls.TextBox txtUserDate;
		protected global::System.Web.UI.WebControls.TextBox txtSBJ8;
		protected global::System.Web.UI.WebControls.TextBox txtUserTel;
		protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;
		protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;
		protected global::System.Web.UI.WebControls.DropDownList drpSkyCID;
		protected global::System.Web.UI.WebControls.DropDownList drpUserSex;
		protected global::System.Web.UI.WebControls.TextBox txtUserPic;
		protected global::System.Web.UI.WebControls.DropDownList drpWNature;
		protected global::System.Web.UI.WebControls.DropDownList drpWSalary;
		protected global::System.Web.UI.WebControls.TextBox txtWPlace;
		protected global::System.Web.UI.WebControls.TextBox txtUInfo;
		protected global::System.Web.UI.WebControls.DropDownList drpUserZZMM;
		protected global::System.Web.UI.WebControls.TextBox txtSEntryDate;
		protected global::System.Web.UI.WebControls.TextBox txtSHJXX;
		protected global::System.Web.UI.WebControls.TextBox txtSCFXX;
		protected global::System.Web.UI.WebControls.TextBox txtSTCXX;
		protected global::System.Web.UI.WebControls.TextBox txtSSHSJ;
		protected global::System.Web.UI.WebControls.TextBox txtSZHSJ;
		protected global::System.Web.UI.WebControls.TextBox txtSXYPJ;
		protected global::System.Web.UI.WebControls.TextBox txtSQYPJ;
		protected global::System.Web.UI.WebControls.Button btnSubmit;
		protected global::System.Web.UI.WebControls.Button btnExit;
	}
}
