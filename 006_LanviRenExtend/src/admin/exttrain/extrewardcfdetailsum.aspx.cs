/*
 * Shows a paged, summed list of reward-detail rows filtered by two text boxes, and can show the
 * same data as a repeater table or as a chart. Page_Load sets the pDefault settings on every
 * request and binds only on first load. After that, the search button, the pager and the toolbar
 * link buttons all lead back to BindRepeater, which asks the service for one page through a
 * PaginationPage passed by reference.
 */
using System;
using System.Data;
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
    public partial class extrewardcfdetailsum : BasePageRewardDetail
    {
        /// <summary>
        /// Both objects are created once per page instance in the constructor; BindRepeater
        /// overwrites the entity's filter fields before each query.
        /// </summary>
        TB_ExtRewardDetailService entBLL = null;
        TB_ExtRewardDetail entity = null;

        public extrewardcfdetailsum()
            : base()
        {
            entBLL = new TB_ExtRewardDetailService();
            entity = new TB_ExtRewardDetail();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // These are assigned on every request, postbacks included, because the toolbar
            // handlers read them from pDefault.
            pDefault.sTInfo = StringTable.StringLookup.GetLocal(102400);
            pDefault.sAddUrl = "";
            pDefault.sTName = entity.GetType().Name;
            pDefault.sExcelTitle = StringTable.StringLookup.GetLocal(102416);
            pDefault.sExcelValue = StringTable.StringLookup.GetLocal(102476);
            // The add URL is empty on this page, so the redirect in SkyLnkBAMD_Click does not run.
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!IsPostBack)
            {
                UsShowDefaultInfo();
                SkyIsGoFunction((SkyRegisterModel)31);
                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            // Both text filters are trimmed and passed through UsToolsBadCharSQL before they reach
            // the query.
            entity.sSkyDID = UsToolsBadCharSQL(txtTrainID.Text.Trim());
            entity.sIsDel = UsToolsBadCharSQL(txtTrainName.Text.Trim());
            PaginationPage pp = new PaginationPage();
            pp.iPageIndex = Pager.CurrentPageIndex;
            pp.iPageSize = Pager.PageSize;
            SkySortInit(ref pp);
            // The service fills pp with the row count, the DataTable and the SQL text; only a
            // return of 0 updates the pager and repeater.
            int rResult = entBLL.GetListSum(entity, ref pp);
            if (rResult == 0)
            {
                Pager.RecordCount = pp.iRecordCount;
                rptInfo.DataSource = pp.dt;
                rptInfo.DataBind();
                // The query's SQL text is kept in ViewState under a looked-up key, so it survives
                // postbacks.
                ViewState[StringTable.StringLookup.GetLocal(452)] = pp.sSQL;
                // The chart is drawn only while it is visible, so table view does no chart work.
                if (UsChart1.Visible)
                {
                    UsCharts(pp.dt);
                }
            }
        }

        private void UsCharts(DataTable dt)
        {
            UsChartSet cSet = new UsChartSet();
            cSet.dt = dt;
            cSet.sTitle = "";
            cSet.sConfigCName = StringTable.StringLookup.GetLocal(13156);
            cSet.sConfigGroupName = StringTable.StringLookup.GetLocal(102538);
            cSet.sConfigGroupEN = StringTable.StringLookup.GetLocal(102572);
            UsChart1.UsCharts(cSet);
        }

        #region 工具栏按钮
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage returns true, this handler only resets the pager to page 1
            // and does not call BindRepeater itself.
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
            // Branches on the clicked button's lowercased ID, compared with looked-up strings; an
            // ID that matches none of them does nothing.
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
            else if (sBID == StringTable.StringLookup.GetLocal(89074))
            {
                // These last two branches switch between table view and chart view and then
                // rebind, so the control that has just become visible gets fresh data.
                rptInfo.Visible = true;
                UsChart1.Visible = false;
                BindRepeater();
            }
            else if (sBID == StringTable.StringLookup.GetLocal(89094))
            {
                rptInfo.Visible = false;
                UsChart1.Visible = true;
                BindRepeater();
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

        /// <summary>
        /// On this page the call only rebinds the current page.
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            BindRepeater();
        }
        #endregion
    }
}
