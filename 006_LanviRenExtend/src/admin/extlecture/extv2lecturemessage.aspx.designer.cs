namespace LanviRen.Extend.admin.extlecture
{
	public partial class extv2lecturemessage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtEppName;
        protected System.Web.UI.WebControls.TextBox txtEppInfo;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.Button btnExit;
    }
}
