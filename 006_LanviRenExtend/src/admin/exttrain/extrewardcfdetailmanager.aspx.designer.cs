namespace LanviRen.Extend.admin.exttrain
{
    public partial class extrewardcfdetailmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.WebControls.Literal litregscript;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.DropDownList drpRID;

        protected global::System.Web.UI.WebControls.TextBox txtRDDate;

        protected global::System.Web.UI.WebControls.DropDownList drpRewardType;

        protected global::System.Web.UI.WebControls.DropDownList drpRewardCType;

        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;

        protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;

        protected global::System.Web.UI.WebControls.DropDownList drpSkyCID;

        protected global::System.Web.UI.WebControls.DropDownList drpUserID;

        protected global::System.Web.UI.WebControls.TextBox txtFlowID;

        protected global::System.Web.UI.WebControls.TextBox txtRDName;

        protected global::System.Web.UI.WebControls.TextBox txtRDUser;

        protected global::System.Web.UI.WebControls.TextBox txtRDCompany;

        protected global::System.Web.UI.WebControls.TextBox txtRDInfo;

        protected global::System.Web.UI.WebControls.TextBox txtRDAddr;

        protected global::System.Web.UI.WebControls.TextBox txtRDSelfNote;

        protected global::System.Web.UI.WebControls.TextBox txtRDCompanyNote;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
