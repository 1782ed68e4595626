namespace LanviRen.Extend.admin.extcourse
{
    public partial class courseclasstree
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
