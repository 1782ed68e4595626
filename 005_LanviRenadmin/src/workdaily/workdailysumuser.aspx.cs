/*
 * Shows, for the selected period, how many staff in each department wrote a summary, as a paged
 * list or as a pie chart. Page_Load rewrites the shared pDefault settings on every request, and on
 * first load it fills the period list and binds the first page. The search button, the pager and
 * the link buttons all end in BindRepeater. BindRepeater copies the filter boxes into the reused
 * modelTB_WorkDaily, asks GetListUser for one page, and sends the rows to the repeater and, while
 * it is visible, the chart. The link buttons set the Visible flags before they rebind, and those
 * flags decide which view renders.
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

    public class workdailysumuser : UserBasePage
    {
        private TB_WorkDailyService bllTB_WorkDaily = new TB_WorkDailyService();
        /// <summary>
        /// One entity instance holds the filters for every GetListUser call on this page, and its
        /// type name becomes pDefault.sTName.
        /// </summary>
        private TB_WorkDaily modelTB_WorkDaily = new TB_WorkDaily();
        protected HtmlForm Form1;
        protected DropDownList drpDateID;
        protected TextBox txtDeptName;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected TextBox txtPostID;
        protected TextBox txtBeginDate;
        protected TextBox txtEndDate;
        protected Button btnSearch;
        protected LinkButton LnkBList;
        protected LinkButton LnkBReport;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected UsChart UsChart1;
        protected AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "工作人员月度总结查看";
            pDefault.sAddUrl = "";
            pDefault.sTName = this.modelTB_WorkDaily.GetType().Name;
            pDefault.sExcelTitle = "从账号|姓名|部门|岗位|日期|状态|版本|";
            pDefault.sExcelValue = "sAddrBy|sCreateBy|sWorkName|sPostName|sDate1|sEvalStatus|sCreateDate|";
            // Only this later pair takes effect, because event handlers read pDefault after
            // Page_Load: the export has two columns, matched by position (部门 to sDeptmentN, 总结人数
            // to sUserCount).
            pDefault.sExcelTitle = "部门|总结人数(提交人数)|";
            pDefault.sExcelValue = "sDeptmentN|sUserCount|";
            pDefault.sEditUrl = pDefault.sAddUrl;
            // The settings above are rewritten on every request, but the date list and first bind
            // happen only on the initial load; postbacks rebind from their handlers.
            if (!this.Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                base.UsToolsInitDate(this.drpDateID, false);
                this.BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            // Each filter is trimmed and passed through UsToolsBadCharSQL, then stored in the
            // entity field named here: post text in sWorkState, department in sIsDel, user name in
            // sUpdateBy, range ends in dCreateDate and dUpdateDate.
            this.modelTB_WorkDaily.sWorkState = base.UsToolsBadCharSQL(this.txtPostID.Text.Trim());
            this.modelTB_WorkDaily.sIsDel = base.UsToolsBadCharSQL(this.txtDeptName.Text.Trim());
            this.modelTB_WorkDaily.sUpdateBy = base.UsToolsBadCharSQL(this.txtUserName.Text.Trim());
            this.modelTB_WorkDaily.dCreateDate = base.UsToolsBadCharSQL(this.txtBeginDate.Text.Trim());
            this.modelTB_WorkDaily.dUpdateDate = base.UsToolsBadCharSQL(this.txtEndDate.Text.Trim());
            this.modelTB_WorkDaily.sDateID = this.drpDateID.SelectedItem.Value.Trim();
            // iID comes from UsGetKPDeptAndUserIDStr, not from a control on this page.
            this.modelTB_WorkDaily.iID = base.UsGetKPDeptAndUserIDStr("iID");
            PaginationPage pMd = new PaginationPage();
            pMd.iPageIndex = this.Pager.CurrentPageIndex;
            pMd.iPageSize = this.Pager.PageSize;
            base.SkySortInit(ref pMd);
            // GetListUser fills pMd by reference with rows, total count and SQL text; only a
            // return of 0 rebinds anything.
            int iTemp = this.bllTB_WorkDaily.GetListUser(this.modelTB_WorkDaily, ref pMd);
            if (iTemp == 0)
            {
                // The total across all pages lets the pager work out its page count with
                // Pager.PageSize.
                this.Pager.RecordCount = pMd.iRecordCount;
                this.rptInfo.DataSource = pMd.dt;
                this.rptInfo.DataBind();
                this.ViewState["uclas_viewpagesql"] = pMd.sSQL;
                // The chart is only built in report view, and it uses the same page of rows the
                // list would show.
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
                    UsChart1.UsCharts(en);
                }
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true this branch only resets the pager to page 1 and calls
            // no bind itself.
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
            // Dispatch uses the lowercased control ID, so LnkBReport matches "lnkbreport"; any
            // other ID falls through and does nothing.
            string cmdName = lnk.ID.ToLower();
            int iPageInt = this.Pager.CurrentPageIndex;

            switch (cmdName)
            {
                case "lnkbadd":
                    // With the empty sAddUrl set in Page_Load, this returns without redirecting.
                    if (pDefault.sAddUrl != "")
                    {
                        base.Response.Redirect(pDefault.sAddUrl);
                    }
                    return;

                case "lnkbdel":
                    this.UsDeleteList();
                    return;

                case "lnkbexcel":
                    // The export title is the period text, two non-breaking spaces, then sTInfo.
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, this.drpDateID.SelectedItem.Text + "&nbsp;&nbsp;" + pDefault.sTInfo);
                    return;

                case "lnkblist":
                    this.rptInfo.Visible = true;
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
