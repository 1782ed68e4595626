namespace LanviRen.admin.student
{

    public partial class studentmanagebj01
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.DropDownList DepartmentDropDown;
        protected global::System.Web.UI.WebControls.Image imaSpic;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;
        protected global::System.Web.UI.WebControls.DropDownList ClassDropDown;
        protected global::System.Web.UI.WebControls.DropDownList drpSAccount;
        protected global::System.Web.UI.WebControls.CheckBoxList cblSDisability;
        protected global::System.Web.UI.WebControls.TextBox txtSpic;
        protected global::System.Web.UI.WebControls.TextBox txtUserPwd;
        protected global::System.Web.UI.WebControls.TextBox txtSEntryDate;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtSBDate;
        protected global::System.Web.UI.WebControls.DropDownList drpUState2013;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtSCYM;
        protected global::System.Web.UI.WebControls.DropDownList SexDropDown;
        protected global::System.Web.UI.WebControls.DropDownList drpSNational;
        protected global::System.Web.UI.WebControls.TextBox IdNumberTextBox;
        protected global::System.Web.UI.WebControls.TextBox txtSAge;
        protected global::System.Web.UI.WebControls.DropDownList PoliticalStatusDropDown;
        protected global::System.Web.UI.WebControls.TextBox txtSCengren;
        protected global::System.Web.UI.WebControls.TextBox txtSRXSchool;
        protected global::System.Web.UI.WebControls.TextBox txtSGuoBie;
        protected global::System.Web.UI.WebControls.DropDownList drpSEntryWay;
        protected global::System.Web.UI.WebControls.TextBox txtSFAddr;
        protected global::System.Web.UI.WebControls.TextBox txtSShengyuandi;
        protected global::System.Web.UI.WebControls.TextBox txtSPTel;
        protected global::System.Web.UI.WebControls.TextBox txtSCPost;
        protected global::System.Web.UI.WebControls.TextBox txtSHuochezhan;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd1;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd2;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd3;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd4;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd5;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd6;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd7;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd8;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd9;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd10;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd11;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd12;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd13;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd15;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd14;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd16;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd17;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd18;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd19;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd20;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd21;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd22;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd23;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd24;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd25;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd26;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd27;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd28;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd29;
        protected global::System.Web.UI.WebControls.TextBox txtSStudentAdd30;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnSubmitClose;
    }
}
