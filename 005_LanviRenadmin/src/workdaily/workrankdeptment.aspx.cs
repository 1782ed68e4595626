/*
 * Ranks departments by how many staff submitted summaries in the chosen period and user group,
 * shown as a paged list or a pie chart. Page_Load refreshes the shared pDefault settings on every
 * request. On first load only, it fills the period list, sets the sort to sUserCount descending
 * and binds. Search, paging and the link buttons lead to BindRepeater. BindRepeater sends the
 * period and group in the reused model to GetListRankDepartment and binds the returned page to the
 * repeater, and to the chart while it is visible.
 */
namespace LanviRen.admin.workdaily
{
    using System;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Us.BLL.work;
    using Us.Entity;
    using Us.FrameWork;
    using Wuqi.Webdiyer;

    public class workrankdeptment : UserBasePage
    {
        private TB_WorkDailyService bllTB_WorkDaily = new TB_WorkDailyService();
        private TB_WorkDaily modelTB_WorkDaily = new TB_WorkDaily();
        protected HtmlForm Form1;
        protected DropDownList drpDateID;
        protected DropDownList drpUserGroup;
        protected Button btnSearch;
        protected LinkButton LnkBList;
        protected LinkButton LnkBReport;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected UsChart UsChart1;
        protected AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "工作人员岗位总结查看";
            pDefault.sAddUrl = "";
            pDefault.sTName = this.modelTB_WorkDaily.GetType().Name;
            pDefault.sExcelTitle = "从账号|姓名|部门|岗位|日期|状态|版本|";
            pDefault.sExcelValue = "sAddrBy|sCreateBy|sWorkName|sPostName|sDate1|sEvalStatus|sCreateDate|";
            // Only this later pair reaches the export: department and submitted count, matched by
            // position to sDeptmentN and sUserCount.
            pDefault.sExcelTitle = "部门|总结人数(提交人数)|";
            pDefault.sExcelValue = "sDeptmentN|sUserCount|";
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!this.Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                base.UsToolsInitDate(this.drpDateID, false);
                // Departments with the highest counts come first on the first load; the sort keys
                // are set only here, so postbacks keep whatever ViewState carries.
                this.ViewState[entity.sortKeyID] = "sUserCount";
                this.ViewState[entity.sortOrder] = "desc";
                this.BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            this.modelTB_WorkDaily.sDateID = this.drpDateID.SelectedItem.Value.Trim();
            // The selected user-group value is passed to the service in sWorkID.
            this.modelTB_WorkDaily.sWorkID = this.drpUserGroup.SelectedItem.Value.ToString();
            PaginationPage pMd = new PaginationPage();
            pMd.iPageIndex = this.Pager.CurrentPageIndex;
            pMd.iPageSize = this.Pager.PageSize;
            base.SkySortInit(ref pMd);
            // Only a return of 0 updates the pager, repeater, saved SQL and chart; any other value
            // rebinds nothing.
            int iTemp = this.bllTB_WorkDaily.GetListRankDepartment(this.modelTB_WorkDaily, ref pMd);
            if (iTemp == 0)
            {
                this.Pager.RecordCount = pMd.iRecordCount;
                this.rptInfo.DataSource = pMd.dt;
                this.rptInfo.DataBind();
                this.ViewState["uclas_viewpagesql"] = pMd.sSQL;
                // The chart is built only in report view, from the same page of rows the list
                // uses.
                if (this.UsChart1.Visible)
                {
                    //初始化图表信息
                    UsChartSet en = new UsChartSet();
                    en.dt = pMd.dt;
                    en.sTitle = "";
                    en.sConfigCName = "pie";
                    en.sConfigGroupName = "饼图$部门$次数";
                    // The $-separated parts pair by position with sConfigGroupName: byPie with 饼图,
                    // column sDeptmentN with 部门, column sUserCount with 次数.
                    en.sConfigGroupEN = "byPie$sDeptmentN$sUserCount";
                    this.UsChart1.UsCharts(en);
                }
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true only the pager is reset to page 1, and no bind is
            // called in this branch.
            if (this.UsIsMoveFirstPage())
            {
                this.Pager.CurrentPageIndex = 1;
            }
            else
            {
                this.BindRepeater();
            }
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton) sender;
            // The lowercased ID selects the case, so LnkBExcel matches "lnkbexcel"; unmatched IDs
            // do nothing.
            string cmdName = lnk.ID.ToLower();
            int iPageInt = this.Pager.CurrentPageIndex;

            switch (cmdName)
            {
                case "lnkbadd":
                    // Page_Load sets sAddUrl to empty, so this returns without redirecting.
                    if (pDefault.sAddUrl != "")
                    {
                        base.Response.Redirect(pDefault.sAddUrl);
                    }
                    return;

                case "lnkbdel":
                    this.UsDeleteList();
                    return;

                case "lnkbexcel":
                    // The title is the period text, two &nbsp;, then 工作人员岗位总结查看 from sTInfo.
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, this.drpDateID.SelectedItem.Text + "&nbsp;&nbsp;" + pDefault.sTInfo);
                    return;

                case "lnkblist":
                    this.rptInfo.Visible = true;
                    // Each view link shows one of list and chart and hides the other, then rebinds
                    // so the newly visible control gets data.
                    this.UsChart1.Visible = false;
                    this.BindRepeater();
                    return;

                case "lnkbreport":
                    this.rptInfo.Visible = false;
                    this.UsChart1.Visible = true;
                    this.BindRepeater();
                    return;
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }

        protected void UsDeleteList()
        {
            this.UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            this.BindRepeater();
        }
    }
}
