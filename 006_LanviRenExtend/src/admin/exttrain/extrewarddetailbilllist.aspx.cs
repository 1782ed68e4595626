/*
 * Lists reward-detail rows for billing with the same filters as the auditing view, but queried
 * through GetList with no creator restriction. First load fills the dropdowns and presets the
 * workflow state. It can also lock the user-ID filter to a value from the query string before the
 * first bind. isAdmin is worked out again on every request from the logged-in user's role.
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
    public partial class extrewarddetailbilllist : BasePageRewardDetail
    {
        TB_ExtRewardDetailService entBLL = null;
        TB_ExtRewardDetail entity = null;

        /// <summary>
        /// Set in Page_Load on each request; it is true only when the user's role ID equals a
        /// looked-up string.
        /// </summary>
        public bool isAdmin = false;

        public extrewarddetailbilllist()
            : base()
        {
            entBLL = new TB_ExtRewardDetailService();
            entity = new TB_ExtRewardDetail();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = StringTable.StringLookup.GetLocal(338);
            pDefault.sTInfo = StringTable.StringLookup.GetLocal(102596);
            pDefault.sAddUrl = StringTable.StringLookup.GetLocal(84556);
            pDefault.sExcelTitle = StringTable.StringLookup.GetLocal(102738);
            pDefault.sExcelValue = StringTable.StringLookup.GetLocal(101762);
            pDefault.sTName = entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            isAdmin = (LoginUserInfo.sRoleID == StringTable.StringLookup.GetLocal(21508) ? true : false);


            if (!IsPostBack)
            {
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsShowDefaultInfo();
                UsToolsInitExtReward(drpRID, true, BaseRewardType);
                UsToolsDrpSetDefaultValue(drpRewardType, BaseRewardType);
                // The workflow-state dropdown starts on a looked-up preset value, so the first
                // bind is already filtered by it.
                UsToolsDrpSetDefaultValue(drpWFState, StringTable.StringLookup.GetLocal(9974));
                #region  检查当前是否使用参数
                // A missing query-string key gives null, which ?? turns into an empty string, so
                // the user ID box stays editable. If a value is present, it fills the box and
                // disables it, which fixes the user-ID filter for the first bind.
                string sParam = Request.QueryString[StringTable.StringLookup.GetLocal(101950)] ?? "";
                if (!string.IsNullOrEmpty(sParam))
                {
                    txtUserID.Text = sParam;
                    txtUserID.Enabled = false;
                }

                #endregion
                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            // Each dropdown must have a selected item, since SelectedItem is read without a null
            // check.
            entity.sRID = drpRID.SelectedItem.Value.ToString();
            // Text filters are trimmed and passed through UsToolsBadCharSQL; dropdown values are
            // used as selected.
            entity.sRDName = UsToolsBadCharSQL(txtRDName.Text.Trim());
            entity.sRewardType = drpRewardType.SelectedItem.Value.ToString();
            entity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            entity.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            entity.sWFState = drpWFState.SelectedItem.Value.ToString();

            entity.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
            entity.sSkyCID = drpSkyCID.SelectedItem.Value.ToString();

            PaginationPage pp = new PaginationPage();
            pp.iPageIndex = Pager.CurrentPageIndex;
            pp.iPageSize = Pager.PageSize;
            SkySortInit(ref pp);
            // Unlike the auditing list, no creator or deletion-flag filter is set before this
            // call. Only a return of 0 updates the pager, the repeater and the SQL saved in
            // ViewState.
            int rResult = entBLL.GetList(entity, ref pp);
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
            // When UsIsMoveFirstPage returns true, the handler only resets the pager to page 1 and
            // does not bind here.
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
            // Dispatches on the lowercased button ID. The add branch redirects only when the
            // looked-up add URL is not empty.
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
            // Deletes through the base helper under EXTTRAIN0107, using the rows in rptInfo, then
            // rebinds so the page reflects the deletion.
            UsDeleteList(FuncID.EXTTRAIN0107, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion


        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the class dropdown from the department now selected, ready for the next
            // search.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }

    }
}
