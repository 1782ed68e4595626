namespace LanviRen.admin.calendars
{
    public partial class calendarslist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
