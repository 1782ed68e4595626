namespace LanviRen.Extend.admin.extbook {
    
    
    public partial class extbookpurchaseautomanager {
        
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        
        protected System.Web.UI.WebControls.Literal litregscript;
        
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected System.Web.UI.WebControls.TextBox txtBPID;
        
        protected System.Web.UI.WebControls.TextBox txtBPName;
        
        protected System.Web.UI.WebControls.TextBox txtBPDate;

        protected System.Web.UI.WebControls.DropDownList drpUserID;        
        
        protected System.Web.UI.WebControls.DropDownList drpSDDetail;
        
        protected System.Web.UI.WebControls.TextBox txtBSInfo;
        
        protected System.Web.UI.WebControls.LinkButton LnkBAdd;
        
        protected System.Web.UI.WebControls.LinkButton LnkBEdit;
        
        protected System.Web.UI.WebControls.LinkButton LnkBDelete;
        
        protected System.Web.UI.WebControls.LinkButton LnkBExcel;
        
        protected System.Web.UI.WebControls.Repeater rptInfo;
        
        protected Wuqi.Webdiyer.AspNetPager Pager;
        
        protected System.Web.UI.WebControls.Button btnSubmit;
        
        protected System.Web.UI.WebControls.Button btnExit;
    }
}
