namespace LanviRen.Extend.admin.exttrain
{
    public partial class extrewardcfdetailinfo
    {
        protected global::System.Web.UI.WebControls.TextBox txtRDName;
        protected global::System.Web.UI.WebControls.DropDownList drpRewardType;
        protected global::System.Web.UI.WebControls.DropDownList drpRewardCType;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtRDUser;
        protected global::System.Web.UI.WebControls.TextBox txtRDCompany;
        protected global::System.Web.UI.WebControls.TextBox txtRDAddr;
    }
}
