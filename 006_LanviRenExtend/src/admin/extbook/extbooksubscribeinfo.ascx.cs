/*
 * A user control that shows one book subscription record in locked inputs. Nothing happens on
 * load. Assigning RecordId loads the record through UsLoadDefault, which uses helpers on the
 * hosting page held in wPage.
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
    public class extbooksubscribeinfo : UserControlBasePageV5
    {
        public string sPageID = "";
        TB_ExtBookSubscribeService subscribeService = new TB_ExtBookSubscribeService();
 	    TB_ExtBookSubscribe subscribeEntity = new TB_ExtBookSubscribe();
 	
 	    protected global::System.Web.UI.WebControls.TextBox txtBSID;
        protected global::System.Web.UI.WebControls.TextBox txtBSName;
        protected global::System.Web.UI.WebControls.DropDownList drpBSType;
        protected global::System.Web.UI.WebControls.TextBox txtBSDate;
        protected global::System.Web.UI.WebControls.TextBox txtBSUser;
        protected global::System.Web.UI.WebControls.TextBox txtBSUserTel;

        #region protected void Page_Load(object sender, EventArgs e)

        protected void Page_Load(object sender, EventArgs e)
        {
 
        }
        #endregion

        public string RecordId
        {
            get { return ""; }

            set
            {
                UsLoadDefault(value);
            }
        }
        #region protected void UsLoadDefault(string id)
 	    protected void UsLoadDefault(string id)
        {
			sPageID = id;

			// Only a null id leaves the controls untouched; an empty string still goes to the
			// lookup.
			if (sPageID != null)
			{
			    subscribeEntity.iID = sPageID; 

			    subscribeEntity = subscribeService.GetEntityByEntity(subscribeEntity);

// Dropdown options are filled before EntityToForm writes the values, because a DropDownList can
// only select a value among its items. The inputs are locked in between.
wPage.GetOptionList(this.Controls);
wPage.UsToolsSetTxtDrpReadOnly(this.Controls);
wPage.EntityToForm(this.Controls, subscribeEntity);
			}
        }
        #endregion
    }
}
