/*
 * Lists reward detail records as a paged, filterable grid with Excel export, delete and add
 * actions, for the reward type given by BaseRewardType2. Page_Load fills the shared pDefault
 * settings on every request, so the export and delete handlers can read them. On first load it
 * fills the filter dropdowns and may lock the user filter to a user id taken from the query
 * string. It then binds the list. Searching, paging and deleting all end in BindRepeater, which
 * rebuilds the filter entity from the controls each time.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.exttrain;
using LanviRen;
using Us.Entity.Extend;
using Us.FrameWork;
namespace LanviRen.Extend.admin.exttrain {
	/// <summary>
	/// 类 extrewardcfdetailbilllist 的摘要说明。
	/// </summary>
	public partial class extrewardcfdetailbilllist : BasePageRewardDetail {
		TB_ExtRewardDetailService xTB_ExtRewardDetailService = new TB_ExtRewardDetailService();
		TB_ExtRewardDetail xTB_ExtRewardDetail = new TB_ExtRewardDetail();
		/// <summary>
		/// Computed on every request from the logged-in role, and true only when the role id equals
		/// the super-admin role id.
		/// </summary>
		public bool isAdmin = false;
		#region Web 窗体设计器生成的代码
		protected void Page_Load(object sender, EventArgs e) {
            pDefault.sSize = zInitDefault.GetSize1();     // 用于绑定数据权限
            pDefault.sTInfo = zInitDefault.sTInfo4;
            pDefault.sAddUrl = zInitDefault.sAddRewardCliamUrl;
            pDefault.sExcelTitle = zInitDefault.sTInfo4ExecelTitle;
            pDefault.sExcelValue = zInitDefault.sTInfo4ExecelValue;

            pDefault.sTName = xTB_ExtRewardDetail.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;   // 编辑界面的url，通常同增加地址URL
            isAdmin = (LoginUserInfo.sRoleID == zInitDefault.RoleID4SuperAdmin);
            if (!Page.IsPostBack) {
                UsToolsInitDepartmentInfo( drpSkyDID);
				UsShowDefaultInfo();
                // 初始化激励
                UsToolsInitExtReward(drpRID, true, BaseRewardType2);
                // 设置激励类型
                UsToolsDrpSetDefaultValue(drpRewardType, BaseRewardType2);
                // Unlike the plain list page, this page starts the workflow-state filter at
                // BasePageV2.wfState.
                UsToolsDrpSetDefaultValue(drpWFState, BasePageV2.wfState);
                string sUserID = Request.QueryString["sUserID"] == null ? "" : Request.QueryString["sUserID"].ToString();
                // A non-empty sUserID in the query string fills the user id filter and disables
                // the box, so the first bind is limited to that user.
                if (!string.IsNullOrEmpty(sUserID)) {
                    txtUserID.Text = sUserID;
                    txtUserID.Enabled = false;
                }
                BindRepeater();
            }
        }
        /// <summary>
        /// Copies every filter control into the shared entity and passes the free-text fields
        /// through UsToolsBadCharSQL. It then asks the service for one page, with the sort order
        /// set by SkySortInit.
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
			// GetList returns 0 on success, which is also how the manager page reads the service
			// result. On any other result the repeater keeps its previous rows and the stored sSQL
			// is not replaced.
			if ( iCount == 0) {
                Pager.RecordCount = xPaginationPage.iRecordCount;
				rptInfo.DataSource = xPaginationPage.dt;
				rptInfo.DataBind();
                ViewState["sSQL"] = xPaginationPage.sSQL;
			}
		}
        protected void btnSearch_Click(object sender, EventArgs e) {
            // When UsIsMoveFirstPage is true, this handler only resets the page index to 1 and
            // does not bind. Otherwise the list is rebound at the current page.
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
            // The action is chosen by the clicked LinkButton's lowercased ID, so lnkbExcel matches
            // lnkbexcel. The sender must be a LinkButton or the cast throws. lnkbedit and any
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
                    // Redirects only when an add URL is set.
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
        /// Deletes the rows selected in rptInfo under FuncID.extrewardcfolist, then rebinds so the
        /// deleted rows leave the list.
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo) {
            UsDeleteList(FuncID.extrewardcfolist, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion
        #endregion
		protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e) {
			// Refills the class filter with the classes of the selected department.
			UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
		}
		#endregion
	}
}
