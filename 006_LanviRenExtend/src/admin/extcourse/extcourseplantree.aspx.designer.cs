namespace LanviRen.Extend.admin.extcourse
{
	public partial class extcourseplantree
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
	}
}
