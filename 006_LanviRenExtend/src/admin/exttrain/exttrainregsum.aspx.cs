/*
 * Shows summed registration data, either as a paged table or as a chart, filtered by training ID,
 * training name and a date range. BindRepeater copies the filters onto a TB_ExtTrainReg and gets
 * one page of rows from TB_ExtTrainRegService.GetListSum. It binds those rows to rptInfo and, when
 * the chart is visible, also draws them with UsChart1. The list and report link buttons switch
 * which of the two is visible and then rebind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.Entity;
using Us.Entity.Extend;
using Us.BLL.Extend.exttrain;
using Us.FrameWork;

namespace LanviRen.Extend.admin.exttrain
{
    public class exttrainregsum : BasePageV5
    {
        TB_ExtTrainRegService SkyService = new TB_ExtTrainRegService();
        TB_ExtTrainReg SearchModel = new TB_ExtTrainReg();

        protected Literal litregscript;
        protected HtmlForm Form1;
        protected TextBox txtTrainID;
        protected TextBox txtTrainName;
        protected TextBox txtBeginDate;
        protected TextBox txtEndDate;
        protected Button btnSearch;
        protected LinkButton LnkBList;
        protected LinkButton LnkBReport;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected UsChart UsChart1;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "ExtTrainReg";
            // With an empty add URL, the lnkbadd case never redirects.
            pDefault.sAddUrl = "";
            pDefault.sTName = SearchModel.GetType().Name;
            pDefault.sExcelTitle = "ExtTrainReg";
            pDefault.sExcelValue = "";
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {

            SearchModel.sTrainID = UsToolsBadCharSQL(txtTrainID.Text.Trim());
            SearchModel.sTrainName = UsToolsBadCharSQL(txtTrainName.Text.Trim());
            // The end-date text is carried on the model's iID field; both dates are only trimmed
            // and screened, not parsed.
            SearchModel.dCreateDate = UsToolsBadCharSQL(txtBeginDate.Text.Trim());
            SearchModel.iID = UsToolsBadCharSQL(txtEndDate.Text.Trim());
         

            PaginationPage pPage = new PaginationPage();
            pPage.iPageIndex = Pager.CurrentPageIndex;
            pPage.iPageSize = Pager.PageSize;
            SkySortInit(ref pPage);
            int iReturn = SkyService.GetListSum(SearchModel, ref pPage);
            if (iReturn == 0)
            {
                Pager.RecordCount = pPage.iRecordCount;
                rptInfo.DataSource = pPage.dt;
                rptInfo.DataBind();
                ViewState["sSQL"] = pPage.sSQL;

                // The chart is drawn only in report mode; in list mode the method stops after
                // binding the table.
                if (!UsChart1.Visible) return;
                UsChartSum(pPage.dt);
            }

        }

        private void UsChartSum(DataTable dtchart)
        {
            // The chart settings name the config entry and the group column used to build the
            // chart from this page's rows; the title is left blank.
            UsChartSet cSet = new UsChartSet();
            cSet.dt = dtchart;
            cSet.sTitle = "";
            cSet.sConfigCName = "check_reg";
            cSet.sConfigGroupName = "sGroupName";
            cSet.sConfigGroupEN = "ch_com_depart";
            UsChart1.UsCharts(cSet);
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, only the page index is reset to 1; otherwise the
            // current page is rebound with the new filters.
            if (UsIsMoveFirstPage())
                Pager.CurrentPageIndex = 1;
            else
                BindRepeater();
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            string lnkType = lnk.ID.ToLower();
            int iPager = Pager.CurrentPageIndex;
            switch (lnkType)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":

                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":

                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);

                    break;
                // List mode shows the table and hides the chart, then rebinds so that BindRepeater
                // skips the chart step.
                case "lnkblist":
                    rptInfo.Visible = true;
                    UsChart1.Visible = false;
                    BindRepeater();
                    break;
                case "lnkbreport":
                    // Report mode hides the table but still rebinds, because BindRepeater draws
                    // the chart from the same page of rows.
                    rptInfo.Visible = false;
                    UsChart1.Visible = true;
                    BindRepeater();
                    break;
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// Only rebinds the list with the current filters.
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            BindRepeater();

        }


    }
}
