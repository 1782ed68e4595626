/*
 * Shows a paged, filterable reward detail list with Excel export, delete and add actions, for the
 * reward type given by BaseRewardType2. Page_Load sets the shared pDefault settings on every
 * request. On first load it fills the department and reward filters, calls SkyIsGoFunction with
 * the 奖惩管理系统31 model, and binds the first page. Unlike the bill list page, the workflow-state
 * filter keeps its markup default and there is no query-string user filter. Search, page change
 * and delete all rebuild the filter from the controls through BindRepeater.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.exttrain;
using LanviRen;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.Entity;
namespace LanviRen.Extend.admin.exttrain {
	/// <summary>
	/// 类 extrewardcfdetaillist 的摘要说明。
	/// </summary>
	public partial class extrewardcfdetaillist : BasePageRewardDetail {
		TB_ExtRewardDetailService xTB_ExtRewardDetailService = new TB_ExtRewardDetailService();
		TB_ExtRewardDetail xTB_ExtRewardDetail = new TB_ExtRewardDetail();
		#region Web 窗体设计器生成的代码
		protected void Page_Load(object sender, EventArgs e) {
            // These pDefault values are set before the IsPostBack check, so postback handlers such
            // as export and delete read them too.
            pDefault.sSize = zInitDefault.GetSize1();     // 用于绑定数据权限
            pDefault.sTInfo = zInitDefault.sTInfo4;
            pDefault.sAddUrl = zInitDefault.sAddRewardCliamUrl;
            pDefault.sExcelTitle = zInitDefault.sTInfo4ExecelTitle;
            pDefault.sExcelValue = zInitDefault.sTInfo4ExecelValue;

            pDefault.sTName = xTB_ExtRewardDetail.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;   // 编辑界面的url，通常同增加地址URL
            if (!Page.IsPostBack) {
                UsToolsInitDepartmentInfo( drpSkyDID);
				UsShowDefaultInfo();
                // 检索是否带有地免扣信息，若有应用之
                SkyIsGoFunction(SkyRegisterModel.奖惩管理系统31);
                // 初始化激励
                UsToolsInitExtReward(drpRID, true, BaseRewardType2);
                // 设置激励类型
                UsToolsDrpSetDefaultValue(drpRewardType, BaseRewardType2);
                BindRepeater();
            }
        }
        
        /// <summary>
        /// Rebuilds the filter entity from the controls on each call, so a page change uses
        /// whichever filters are currently shown. Free-text inputs go through UsToolsBadCharSQL.
        /// </summary>
        protected override void BindRepeater() {
			xTB_ExtRewardDetail.sRID = drpRID.SelectedItem.Value.ToString();
			xTB_ExtRewardDetail.sRDName = UsToolsBadCharSQL( txtRDName.Text.Trim());
			xTB_ExtRewardDetail.sRewardType = drpRewardType.SelectedItem.Value.ToString();
			xTB_ExtRewardDetail.sUserID = UsToolsBadCharSQL( txtUserID.Text.Trim());
			xTB_ExtRewardDetail.sUserName = UsToolsBadCharSQL( txtUserName.Text.Trim());
            xTB_ExtRewardDetail.sWFState = drpWFState.SelectedItem.Value.ToString();
			xTB_ExtRewardDetail.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
			xTB_ExtRewardDetail.sSkyCID = drpSkyCID.SelectedItem.Value.ToString();
            PaginationPage xPaginationPage = new PaginationPage();
            xPaginationPage.iPageIndex = Pager.CurrentPageIndex;
            xPaginationPage.iPageSize = Pager.PageSize;
            SkySortInit(ref xPaginationPage);
			int iCount = xTB_ExtRewardDetailService.GetList(xTB_ExtRewardDetail, ref xPaginationPage);
			// A return of 0 means success. Otherwise the repeater and the saved sSQL keep their
			// previous values.
			if ( iCount == 0) {
                Pager.RecordCount = xPaginationPage.iRecordCount;
				rptInfo.DataSource = xPaginationPage.dt;
				rptInfo.DataBind();
                ViewState["sSQL"] = xPaginationPage.sSQL;
			}
		}
        protected void btnSearch_Click(object sender, EventArgs e) {
            // When UsIsMoveFirstPage is true, only the page index is reset to 1 and no bind
            // happens here. Otherwise the list is rebound at once.
            if (UsIsMoveFirstPage()) {
                Pager.CurrentPageIndex = 1;
            } else {
                BindRepeater();
            }
        }

		#region   添加 或删除动作
        /// <summary>
        /// 添加 modify,删除 ，导出Excel 功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		protected void SkyLnkBAMD_Click(object sender, System.EventArgs e) {
            LinkButton aLinkButton = (LinkButton)sender;
            // Dispatches on the lowercased ID of the clicked LinkButton. lnkbedit and any
            // unmatched ID do nothing.
            string aCommandName = aLinkButton.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;
            switch (aCommandName) {
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbedit":
                    break;
                case "lnkbadd":
                    if (pDefault.sAddUrl != "") {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                default:
                    break;
            }
        }
		protected void Pager_PageChanged(object sender, EventArgs e) {
			BindRepeater();
		}
        #region 删除对象列表
        protected void UsDeleteList() {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// Deletes through the base helper under FuncID.extrewardcfolist, using the rows of
        /// rptInfo, then rebinds.
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo) {
            UsDeleteList(FuncID.extrewardcfolist, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion
        #endregion
		protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e) {
			// Keeps the class filter in step with the chosen department.
			UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
		}
		#endregion
	}
}
