namespace LanviRen.admin.document
{
    public partial class uploadone2
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.WebControls.Literal litregscript;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
