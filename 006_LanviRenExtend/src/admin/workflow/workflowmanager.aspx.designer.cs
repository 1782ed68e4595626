namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtFlowID;
        protected global::System.Web.UI.WebControls.TextBox txtFLowName;
        protected global::System.Web.UI.WebControls.DropDownList drpFlowState;
        protected global::System.Web.UI.WebControls.TextBox txtFormName;
        protected global::System.Web.UI.WebControls.TextBox txtFormAddr;
        protected global::System.Web.UI.WebControls.TextBox txtFlowAddr;
        protected global::System.Web.UI.WebControls.DropDownList drpFlowType;
        protected global::System.Web.UI.WebControls.TextBox txtFlowImages;
        protected global::System.Web.UI.WebControls.TextBox txtFlowInfo;
        protected global::System.Web.UI.WebControls.TextBox txtFAgreeSQL;
        protected global::System.Web.UI.WebControls.TextBox txtFDenySQL;
        protected global::System.Web.UI.WebControls.TextBox txtFBackSQL;
        protected global::System.Web.UI.WebControls.TextBox txtFLowNote;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
