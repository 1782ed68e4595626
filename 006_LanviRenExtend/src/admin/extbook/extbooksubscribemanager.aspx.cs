/*
 * Adds, edits or shows one book subscription. First load fills the department dropdown, sets the
 * date to today and the user to the logged-in name. UsLoadDefault then either loads the record
 * named by the id query value or draws a new number. An action of modify disables the inputs and
 * hides submit. The department dropdown drives drpSkyPID and drpSkyCID through
 * drpSkyDID_SelectedIndexChanged, and btnSubmit_Click adds or updates depending on the id kept in
 * ViewState.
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
    public class extbooksubscribemanager : BasePageV5
    {
        TB_ExtBookSubscribeService subscribeService = new TB_ExtBookSubscribeService();
 	    TB_ExtBookSubscribe subscribeEntity = new TB_ExtBookSubscribe();
 	    
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox txtBSID;
        protected global::System.Web.UI.WebControls.TextBox txtBSName;
        protected global::System.Web.UI.WebControls.DropDownList drpBSType;
        protected global::System.Web.UI.WebControls.TextBox txtBSDate;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyPID;
        protected global::System.Web.UI.WebControls.DropDownList drpSkyCID;
        protected global::System.Web.UI.WebControls.TextBox txtBSUser;
        protected global::System.Web.UI.WebControls.TextBox txtBSUserTel;
        protected global::System.Web.UI.WebControls.TextBox txtFlowID;
        protected global::System.Web.UI.WebControls.TextBox txtBSInfo;

        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;

        /// <summary>
        /// Public fields are reset with each new page instance, so sBSID is copied to ViewState to
        /// be restored on postbacks.
        /// </summary>
        public string sBSID = "";
        public string sAction = "";

        #region protected void Page_Load(object sender, EventArgs e)
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = LangHelper.SkyLang("java.msg.217308");
            if (!this.Page.IsPostBack)
            {
                UsShowDefaultInfo();

                // Must run before UsLoadDefault, which reads drpSkyDID.SelectedItem through the
                // department change handler.
                UsToolsInitDepartmentInfo(drpSkyDID);

                // Eight-digit year, month, day text; a loaded record overwrites it.
                txtBSDate.Text = DateTime.Now.ToString("yyyyMMdd");

                txtBSUser.Text = LoginUserInfo.sUserName;

                SkyIsGoFunction(SkyRegisterModel.教材管理系统27);

                UsLoadDefault();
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
                id = UsToolsMath_IsInt(id);
                subscribeEntity.iID = id;
                subscribeEntity = subscribeService.GetEntityByEntity(subscribeEntity);

			    // Two passes are needed. The first sets the department so the dependent dropdowns
			    // can be filled for it. The second then selects the stored values in drpSkyPID and
			    // drpSkyCID, which had no matching items before.
			    EntityToForm(this.Page, subscribeEntity);

			    drpSkyDID_SelectedIndexChanged(null,null);

			    EntityToForm(this.Page, subscribeEntity);

			    ViewState["id"] = id;
			}
			else
			{
			    // Without an id, a fresh identifier comes from SkyAutoIDGetSet for the add path.
			    txtBSID.Text = SkyAutoIDGetSet("TB_ExtBookSubscribe,Sn");
			}

			sBSID = txtBSID.Text;
			ViewState["sBSID"] = sBSID;
			
			sAction = Request.Params["action"] ?? "";
			// ToLower makes the check case-insensitive, so action=Modify also disables the inputs
			// and hides submit.
			if (sAction.ToLower() == "modify")
			{
			    UsToolsSetTxtDrpEnable(this.Page.Controls);
			    btnSubmit.Visible = false;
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

                subscribeEntity = (TB_ExtBookSubscribe)FormToEntity(this.Page, subscribeEntity);

			    

                Update_ID = Convert.ToString(ViewState["id"]);
                // Convert.ToString turns a missing ViewState entry into "", so only pages loaded
                // with an id update; all others add.
                if (Update_ID == "")
			        {
				        //清空添加不需要的属性

				        showmsg = LangHelper.SkyLang("java.msg.29567");
				        
				        subscribeEntity.iID = null;
				        // A new subscription always starts with both sWFState and sBSState at "0".
				        subscribeEntity.sWFState = "0";
				        subscribeEntity.sBSState = "0";
				        isure = subscribeService.AddByEntity(subscribeEntity);
                        
			        }
			        else
			        {
				        showmsg = LangHelper.SkyLang("java.msg.29635");
				        
				        subscribeEntity.iID = Update_ID;
				        isure = subscribeService.UpdateByEntity(subscribeEntity);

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
			        Log(FuncID.Delete, showmsg,subscribeEntity);
			        
			        // A 0 from the service becomes alert kind 1; any other result becomes kind 2.
			        if (isure == 0) { isure = 1; } else { isure = 2; }
                    UsToolMessageArtAlert(showmsg, isure);
                   
            }
        }
        #endregion

        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During the call from UsLoadDefault this key is not set yet, so sBSID is left as is.
            // On later postbacks it restores the stored value.
            if (ViewState["sBSID"] != null)
            {
                sBSID = ViewState["sBSID"].ToString();
            }
            // sender and e are not used, which is why UsLoadDefault can call this handler with
            // nulls.
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
    }
}
