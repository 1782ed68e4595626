namespace LanviRen.Extend.admin.auto.pub
{


    public partial class pubareaselectsecondauto
    {

        protected global::System.Web.UI.WebControls.Literal LitForName;

        protected global::System.Web.UI.WebControls.Label LabName;

        protected global::System.Web.UI.WebControls.DropDownList drpName;
    }
}
