namespace LanviRen.Extend.admin.extpay
{
    public partial class extstudentpaystudentmanager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txt年;
        protected global::System.Web.UI.WebControls.TextBox txt月;
        protected global::System.Web.UI.WebControls.TextBox txt用户编号;
        protected global::System.Web.UI.WebControls.TextBox txt姓名;
        protected global::System.Web.UI.WebControls.DropDownList drpSSex;
        protected global::System.Web.UI.WebControls.TextBox txtsInd;
        protected global::System.Web.UI.WebControls.DropDownList drp所属院系;
        protected global::System.Web.UI.WebControls.DropDownList drp所属班级;
        protected global::System.Web.UI.WebControls.DropDownList drp缴费类型;
        protected global::System.Web.UI.WebControls.DropDownList drp缴费学期;
        protected global::System.Web.UI.WebControls.DropDownList drpSPState;
        protected global::System.Web.UI.WebControls.DropDownList drpRuleID;
        protected global::System.Web.UI.WebControls.DropDownList drpISExempt;
        protected global::System.Web.UI.WebControls.TextBox txt学费;
        protected global::System.Web.UI.WebControls.TextBox txt住宿费;
        protected global::System.Web.UI.WebControls.TextBox txt书本费;
        protected global::System.Web.UI.WebControls.TextBox txt校服费;
        protected global::System.Web.UI.WebControls.TextBox txt餐费;
        protected global::System.Web.UI.WebControls.TextBox txt体检费;
        protected global::System.Web.UI.WebControls.TextBox txt军训费;
        protected global::System.Web.UI.WebControls.TextBox txt一老一小医保;
        protected global::System.Web.UI.WebControls.TextBox txt余额;
        protected global::System.Web.UI.WebControls.TextBox txt应缴费用;
        protected global::System.Web.UI.WebControls.TextBox txt实缴费用;
        protected global::System.Web.UI.WebControls.TextBox txt收费人;
        protected global::System.Web.UI.WebControls.TextBox txt说明;
        protected global::System.Web.UI.WebControls.Repeater rptInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;
    }
}
