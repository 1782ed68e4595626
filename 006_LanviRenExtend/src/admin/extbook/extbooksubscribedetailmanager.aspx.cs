/*
 * Edits or adds one book subscription detail record. On first load the Param request value fills
 * txtBSID. An id in the query string loads that record into the form, and the id is kept in
 * ViewState. btnSubmit_Click reads the form back into an entity, uses that ViewState id to choose
 * between add and update, and reports the outcome in an alert.
 */
using System;
using Us.Entity;

using Us.Entity.Extend;
using Us.BLL.Extend.extbook;


using System.Web.UI;
using System.Web.UI.WebControls;
using Us.FrameWork;
using Us.FrameWork.WebTools;

using Us.BLL;

namespace LanviRen.Extend.admin.extbook
{
    public class extbooksubscribedetailmanager : BasePageV5
    {
        TB_ExtBookSubscribeDetailService detailService = new TB_ExtBookSubscribeDetailService();
 	    TB_ExtBookSubscribeDetail detailEntity = new TB_ExtBookSubscribeDetail();
 	    
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox txtBSID;
        protected global::System.Web.UI.WebControls.TextBox txtISBN;
        protected global::System.Web.UI.WebControls.TextBox txtBName;
        protected global::System.Web.UI.WebControls.TextBox txtBookPrice;
        protected global::System.Web.UI.WebControls.TextBox txtBookAuthor;
        protected global::System.Web.UI.WebControls.DropDownList drpSDDetail;
        protected global::System.Web.UI.WebControls.TextBox txtBCount;
        protected global::System.Web.UI.WebControls.TextBox txtBookALLPrice;
        protected global::System.Web.UI.WebControls.TextBox txtBookInfo;

        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;

        #region protected void Page_Load(object sender, EventArgs e)
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = LangHelper.SkyLang("java.msg.217726");
            string sidTemp = Request.Params["Param"] ?? "";
            if (!this.Page.IsPostBack)
            {
                UsShowDefaultInfo();

txtBSID.Text = sidTemp;
    ViewState["Param"] = sidTemp;

	    UsLoadDefault();
	    // Set after UsLoadDefault, so the loaded values still appear in these boxes while they
	    // stay read-only.
	    UsToolsSetTxtReadOnly(txtBName);
	    UsToolsSetTxtReadOnly(txtBookPrice);
	    UsToolsSetTxtReadOnly(txtBookAuthor);
	    UsToolsSetTxtReadOnly(txtBookALLPrice);
	    
            }       
        }	
        #endregion
        #region protected void UsLoadDefault()
 	    protected void UsLoadDefault()
        {
            string id = string.Empty;
            id = Request.QueryString["id"] ?? "";

            if (!string.IsNullOrEmpty(id))
            {
                // The value returned by UsToolsMath_IsInt, not the raw query string, is used for
                // the lookup and stored in ViewState.
                id = UsToolsMath_IsInt(id);
                detailEntity.iID = id;
                detailEntity =  detailService.GetEntityByEntity(detailEntity);

			    EntityToForm(this.Page, detailEntity);
			    
			    // A record whose sSDDetail is anything but "0" is shown but cannot be resubmitted
			    // from here, because the submit button is hidden.
			    if (detailEntity.sSDDetail != "0")
			    {
			        btnSubmit.Visible = false;
			    }
			    
			    // Set only when an id was given; btnSubmit_Click relies on it to tell an update
			    // from an add.
			    ViewState["id"] = id;
			}
        }
        #endregion
        #region protected void btnSubmit_Click(object sender, EventArgs e)
        protected void btnSubmit_Click(object sender, EventArgs e)
        {

            UsThreading();
            if (PageAuthentication(this.Page.Controls) == true)
            {
                string Update_ID = string.Empty;
                string showmsg = "";
                int isure = 0;

                // A postback builds a new page instance, so this entity holds only what
                // FormToEntity reads from the controls, not the record loaded on first view.
                detailEntity = (TB_ExtBookSubscribeDetail)FormToEntity(this.Page, detailEntity);

			    

                // Convert.ToString on a missing ViewState entry gives an empty string, so a page
                // opened without an id takes the add branch.
                Update_ID = Convert.ToString(ViewState["id"]);
                if (Update_ID == "")
			        {
				        //清空添加不需要的属性

				        showmsg = LangHelper.SkyLang("java.msg.29567");
				        
				        detailEntity.iID = null;
				        // New records always start with sSDDetail "0", the value that keeps the
				        // submit button visible when the record is reopened.
				        detailEntity.sSDDetail = "0";
				        isure = detailService.AddByEntity(detailEntity);
                        
			        }
			        else
			        {
				        showmsg = LangHelper.SkyLang("java.msg.29635");
				        
				        detailEntity.iID = Update_ID;
				        isure = detailService.UpdateByEntity(detailEntity);

			        }

			        showmsg = showmsg+pDefault.sTInfo;
			        if (isure == 0)
			        {
                        showmsg = showmsg + LangHelper.SkyLang("java.msg.53664");
			        }
			        else
			        {
                        showmsg = showmsg + LangHelper.SkyLang("java.msg.53682");
			        }
			        Log(FuncID.Delete, showmsg,detailEntity);
			        
			        // Maps the service result to the alert kind: 0 becomes 1, and any other result
			        // becomes 2.
			        if (isure == 0) { isure = 1; } else { isure = 2; }
                    UsToolMessageArtAlert(showmsg, isure);
                   
            }
        }
        #endregion
    }
}
