using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL.Extend.exttrain;
using Us.Entity.Extend;
using Us.FrameWork;
namespace LanviRen.Extend.admin.exttrain {
	/// <summary>
	/// 类 extrewardcfdetailinfo 的摘要说明。
	/// </summary>
    public partial class extrewardcfdetailinfo : UserControlBasePageV5 {
        public string sPageID = "-1";
        TB_ExtRewardDetailService xTB_ExtRewardDetailService = new TB_ExtRewardDetailService();
        TB_ExtRewardDetail xTB_ExtRewardDetail = new TB_ExtRewardDetail();
        #region Web 窗体设计器生成的代码
        protected void Page_Load(object sender, EventArgs e) {
        }
        /// <summary>
        /// Setting sID (the workflow pages set it by that name) is what loads the panel, and reading it always gives an empty string. A
        /// null id leaves the controls untouched.
        /// </summary>
        public string sID {
            get { return ""; }
            set { UsLoadDefault(value);}
        }
        protected void UsLoadDefault(string id) {
            sPageID = id;
            if (sPageID != null) {
                xTB_ExtRewardDetail.iID = sPageID;
                xTB_ExtRewardDetail = xTB_ExtRewardDetailService.GetEntityByEntity(xTB_ExtRewardDetail);
                txtUserID.Text = xTB_ExtRewardDetail.sUserID;
                txtUserName.Text = xTB_ExtRewardDetail.sUserName;
                txtRDName.Text = xTB_ExtRewardDetail.sRDName;
                txtRDUser.Text = xTB_ExtRewardDetail.sRDUser;
                txtRDCompany.Text = xTB_ExtRewardDetail.sRDCompany;
                txtRDAddr.Text = xTB_ExtRewardDetail.sRDAddr;
                // Controls are made read-only first and the option lists filled next. Only then
                // are the two drop-down values set, since a value can be selected only once its
                // item exists.
                wPage.UsToolsSetTxtDrpReadOnly(Controls);
                wPage.GetOptionList(Controls);
                wPage.UsToolsDrpSetDefaultValue(drpRewardType, xTB_ExtRewardDetail.sRewardType);
                wPage.UsToolsDrpSetDefaultValue(drpRewardCType, xTB_ExtRewardDetail.sRewardCType);
            }
        }
        #endregion
    }
}
