/*
 * Lists reward-detail rows for workflow auditing, filtered by dropdowns and text boxes and limited
 * to rows created by the logged-in user. First load fills the department, reward and reward-type
 * dropdowns before the first bind, because BindRepeater reads the selected item of every dropdown.
 * Search, paging and delete all end in BindRepeater, which rebuilds the filter entity and asks
 * GetListWF for one page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Us.BLL;
using Us.BLL.Extend.exttrain;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.exttrain
{
    public partial class extrewarddetailauditinglist : BasePageRewardDetail
    {
        TB_ExtRewardDetailService entBLL = null;
        TB_ExtRewardDetail entity = null;

        public extrewarddetailauditinglist()
            : base()
        {
            entBLL = new TB_ExtRewardDetailService();
            entity = new TB_ExtRewardDetail();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // These are set on every request, postbacks included, since the delete and export
            // handlers read pDefault.
            pDefault.sSize = StringTable.StringLookup.GetLocal(338);
            pDefault.sTInfo = StringTable.StringLookup.GetLocal(102596);
            pDefault.sAddUrl = StringTable.StringLookup.GetLocal(84556);
            pDefault.sExcelTitle = StringTable.StringLookup.GetLocal(102608);
            pDefault.sExcelValue = StringTable.StringLookup.GetLocal(101396);
            pDefault.sTName = entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!IsPostBack)
            {
                // The dropdowns are filled before the BindRepeater call at the end of this block.
                // BindRepeater reads SelectedItem from each of them without a null check, so each
                // one needs a selected item by then.
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsShowDefaultInfo();
                UsToolsInitExtReward(drpRID, true, BaseRewardType);
                UsToolsDrpSetDefaultValue(drpRewardType, BaseRewardType);
                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            // Dropdown values are used exactly as selected, while text box values are trimmed and
            // passed through UsToolsBadCharSQL.
            entity.sRID = drpRID.SelectedItem.Value.ToString();
            entity.sRDName = UsToolsBadCharSQL(txtRDName.Text.Trim());
            entity.sRewardType = drpRewardType.SelectedItem.Value.ToString();
            entity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            entity.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            entity.sWFState = drpWFState.SelectedItem.Value.ToString();

            entity.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
            entity.sSkyCID = drpSkyCID.SelectedItem.Value.ToString();
            entity.sIsDel = drpYesNo.SelectedItem.Value.ToString();

            // The logged-in user's ID is sent as sCreateBy on every query from this page.
            entity.sCreateBy = LoginUserInfo.sUserID;
            PaginationPage pp = new PaginationPage();
            pp.iPageIndex = Pager.CurrentPageIndex;
            pp.iPageSize = Pager.PageSize;
            SkySortInit(ref pp);
            // Only a return of 0 updates the pager count, the repeater rows and the SQL saved in
            // ViewState; any other value leaves the page as it was.
            int rResult = entBLL.GetListWF(entity, ref pp);
            if (rResult == 0)
            {
                Pager.RecordCount = pp.iRecordCount;
                rptInfo.DataSource = pp.dt;
                rptInfo.DataBind();
                ViewState[StringTable.StringLookup.GetLocal(452)] = pp.sSQL;
            }
        }

        #region 工具栏按钮
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // If UsIsMoveFirstPage returns true, the handler resets the pager to page 1 and does
            // not call BindRepeater here.
            if (UsIsMoveFirstPage())
                Pager.CurrentPageIndex = 1;
            else
                BindRepeater();
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton b = (LinkButton)sender;
            String sBID = b.ID.ToLower();
            Int32 iPageIndex = Pager.CurrentPageIndex;
            // Compares the clicked button's lowercased ID with looked-up strings. The first branch
            // redirects only when pDefault.sAddUrl is not empty.
            if (sBID == StringTable.StringLookup.GetLocal(80260))
            {
                if (pDefault.sAddUrl != "")
                {
                    Response.Redirect(pDefault.sAddUrl);
                }
            }
            else if (sBID == StringTable.StringLookup.GetLocal(80278))
            {
            }
            else if (sBID == StringTable.StringLookup.GetLocal(80302))
            {
                UsDeleteList();
            }
            else if (sBID == StringTable.StringLookup.GetLocal(80326))
            {
                UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
            }
        }
        #endregion

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        #region 工具栏处理
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Rows are deleted through the base helper under function code EXTTRAIN0107, with the
            // repeater passed in. The list is then rebound so the page reflects the deletion.
            UsDeleteList(FuncID.EXTTRAIN0107, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion


        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills drpSkyCID from the department now selected; the list itself is not rebound
            // until the next search.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }

    }
}
