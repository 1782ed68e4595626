namespace LanviRen.Extend.admin.extpay
{
    public partial class extstudentclassrulelist
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
