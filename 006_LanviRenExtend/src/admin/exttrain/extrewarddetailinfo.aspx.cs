/*
 * Loads one reward-detail record into the read-only fields of a user control. Setting PageId
 * triggers the load, while reading PageId always returns an empty string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Us.BLL;
using Us.BLL.Extend.exttrain;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.FrameWork.WebTools;

namespace LanviRen.Extend.admin.exttrain
{
    public partial class extrewarddetailinfo : UserControlBasePageV5
    {
        public string sPageID;
        TB_ExtRewardDetailService entBLL = null;
        TB_ExtRewardDetail entity = null;

        public extrewarddetailinfo()
            : base()
        {
            sPageID = StringTable.StringLookup.GetLocal(394);
            entBLL = new TB_ExtRewardDetailService();
            entity = new TB_ExtRewardDetail();
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public string PageId
        {
            get
            {
                return "";
            }
            set
            {
                UsLoadDefault(value);
            }
        }


        /// <summary>
        /// A null id skips loading and leaves the controls unchanged. Otherwise the id is stored in
        /// sPageID and sent as the lookup key, and the returned entity replaces the field.
        /// </summary>
        protected void UsLoadDefault(string id)
        {
            sPageID = id;
            if (sPageID != null)
            {
                entity.iID = sPageID;
                entity = entBLL.GetEntityByEntity(entity);


                txtUserID.Text = entity.sUserID;
                txtUserName.Text = entity.sUserName;

                txtRDName.Text = entity.sRDName;
                txtRDUser.Text = entity.sRDUser;
                txtRDCompany.Text = entity.sRDCompany;
                txtRDAddr.Text = entity.sRDAddr;

                // Fields are made read-only and the option lists are loaded before the two
                // dropdowns are set, so those dropdowns already hold their options when the stored
                // values are applied.
                wPage.UsToolsSetTxtDrpReadOnly(Controls);
                wPage.GetOptionList(Controls);
                wPage.UsToolsDrpSetDefaultValue(drpRewardType, entity.sRewardType);
                wPage.UsToolsDrpSetDefaultValue(drpRewardCType, entity.sRewardCType);
            }
        }

    }
}
