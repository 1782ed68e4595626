namespace LanviRen.Extend.vip.exam
{
    public partial class examtestlist
    {
        protected examusertop examusertop;

        protected global::System.Web.UI.WebControls.Repeater rptInfo;

        protected examuserfoot examuserfoot;
    }
}
