namespace LanviRen.Extend.admin.extbook {
    
    
    public partial class extbookpurchasedetailmanager {
        
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        
        protected System.Web.UI.WebControls.Literal litregscript;
        
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected System.Web.UI.WebControls.TextBox txtBPID;
        
        protected System.Web.UI.WebControls.TextBox txtISBN;
        
        protected System.Web.UI.WebControls.TextBox txtBName;
        
        protected System.Web.UI.WebControls.TextBox txtBookPrice;

        protected System.Web.UI.WebControls.TextBox txtBookAuthor;
                
        protected System.Web.UI.WebControls.DropDownList drpSDDetail;
        
        protected System.Web.UI.WebControls.TextBox txtBCount;
        
        protected System.Web.UI.WebControls.TextBox txtBookALLPrice;
        
        protected System.Web.UI.WebControls.TextBox txtBookInfo;

        protected System.Web.UI.WebControls.Button btnSubmit;
        
        protected System.Web.UI.WebControls.Button btnExit;
    }
}
