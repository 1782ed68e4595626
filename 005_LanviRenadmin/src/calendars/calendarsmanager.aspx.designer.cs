namespace LanviRen.admin.calendars
{
    public partial class calendarsmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
