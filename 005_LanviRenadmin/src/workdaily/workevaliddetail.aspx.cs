/*
 * Lists one person's scores on each evaluation indicator for a period and post, with an Excel
 * export whose title reflects the filters. Page_Load resets pDefault and the sort on every
 * request. On first load it also fills the period, post and evaluation lists and adds a
 * double-click user picker, but runs no query. Search, paging and the link buttons lead to
 * BindRepeater. BindRepeater refuses to query without an account in txtUserID and otherwise
 * fetches up to one large page from GetListRankPost. Changing the post rebuilds the evaluation
 * list and clears the chosen user and the shown results.
 */
namespace LanviRen.admin.workdaily
{
    using System;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Us.BLL.tools;
    using Us.BLL.work;
    using Us.Entity;
    using Us.FrameWork;
    using Wuqi.Webdiyer;

    public class workevaliddetail : UserBasePage
    {
        private TB_WorkDailyService workdailysvr = new TB_WorkDailyService();
        protected HtmlForm Form1;
        protected DropDownList drpDateID;
        protected DropDownList drpPostID;
        protected TextBox txtUserName;
        protected TextBox txtUserID;
        protected DropDownList drpEvalID;       
        protected Button btnSearch;
        protected AspNetPager Pager;
        protected Repeater rptInfo;
        protected Literal usloadscript;
        private TB_WorkDaily modelTB_WorkDaily = new TB_WorkDaily();
        public string sDate1 = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "工作考核查看";
            pDefault.sAddUrl = "";
            pDefault.sTName = this.modelTB_WorkDaily.GetType().Name;
            pDefault.sExcelTitle = "从账号|姓名|部门|岗位|日期|状态|版本|";
            pDefault.sExcelValue = "sAddrBy|sCreateBy|sWorkName|sPostName|sDate1|sEvalStatus|sCreateDate|";
            pDefault.sExcelTitle = "部门|姓名|从账号|指标|1-5分|评分说明|";
            // This later pair overrides the first, so the export columns are department, name,
            // account, indicator, score 1–5 and note, matched by position to sDeptmentN through
            // sContent.
            pDefault.sExcelValue = "sDeptmentN|sUsername|sEvalName|contentN|iValueN|sContent|";
            pDefault.sEditUrl = pDefault.sAddUrl;
            this.sDate1 = DateTools.UsToolsGetDayMonth(-30);
            // These two lines run on every request, and only the initial load overrides them
            // below. So after any postback ViewState holds iID descending when the event handlers
            // run.
            this.ViewState[entity.sortKeyID] = "iID";
            this.ViewState[entity.sortOrder] = "desc";
            if (!this.Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                base.UsToolsInitDate(this.drpDateID, false);
                base.UsToolsDDLI_UserPost(this.drpPostID);
                // The evaluation list depends on the selected post, so it must be filled after
                // UsToolsDDLI_UserPost has populated drpPostID.
                base.UsToolsInitEvaluationDetailV3(this.drpEvalID, this.drpPostID.SelectedItem.Value);
                this.ViewState[entity.sortKeyID] = "sPossages";
                this.ViewState[entity.sortOrder] = "desc";
                // The client IDs are hard-coded with the ctl00_ContentPlaceHolder1_ prefix and
                // must match the IDs txtUserID and txtUserName actually render with.
                this.txtUserName.Attributes.Add("ondblclick", "openSearchUser('ctl00_ContentPlaceHolder1_txtUserID','ctl00_ContentPlaceHolder1_txtUserName','');");
            }
        }

        protected override void BindRepeater()
        {
            this.modelTB_WorkDaily.sDateID = this.drpDateID.SelectedItem.Value.Trim();
            // The post value travels in sWorkName, and the cleaned account in sEvalAddr.
            this.modelTB_WorkDaily.sWorkName = this.drpPostID.SelectedItem.Value.ToString();
            this.modelTB_WorkDaily.sEvalAddr = base.UsToolsBadCharSQL(this.txtUserID.Text.Trim());
            // An empty account stops the query: only a message is shown, and the repeater, pager
            // and script keep their previous state.
            if (string.IsNullOrEmpty(this.modelTB_WorkDaily.sEvalAddr))
            {
                base.UsToolMessage("检查姓名所填写账号不能为空！请重新查询！");
            }
            else
            {
                PaginationPage pMd = new PaginationPage();
                pMd.iPageIndex = this.Pager.CurrentPageIndex;
                pMd.iPageSize = this.Pager.PageSize;
                // The fixed size 0x2710 (10000) replaces the pager's size, so one call returns up
                // to 10000 rows whatever Pager.PageSize is.
                pMd.iPageSize = 0x2710;
                base.SkySortInit(ref pMd);
                // GetListRankPost fills pMd by reference; only a return of 0 updates the pager,
                // repeater and saved SQL.
                int iTemp = this.workdailysvr.GetListRankPost(this.modelTB_WorkDaily, ref pMd);
                if (iTemp == 0)
                {
                    this.Pager.RecordCount = pMd.iRecordCount;
                    this.rptInfo.DataSource = pMd.dt;
                    this.rptInfo.DataBind();
                    this.ViewState["uclas_viewpagesql"] = pMd.sSQL;
                }
                // The menu script is written whenever the account check passes, whatever
                // GetListRankPost returned.
                this.usloadscript.Text = "<script>CSMenu('ctl00_ContentPlaceHolder1_rptInfo_ctl{0}_menu','ctl00_ContentPlaceHolder1_rptInfo_ctl{0}_btnGet');</script>";
                // This shows the repeater again after the report link or a post change hid it,
                // whenever a query was attempted.
                this.rptInfo.Visible = true;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true only the pager index is reset here, and BindRepeater
            // is not called in this branch.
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
            string cmdName = lnk.ID.ToLower();
            int iPageInt = this.Pager.CurrentPageIndex;

            string sTitle;
            string sTemp;
            switch (cmdName)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        base.Response.Redirect(pDefault.sAddUrl);
                    }
                    return;

                case "lnkbdel":
                    this.UsDeleteList();
                    return;

                case "lnkbexcel":
                    // Example: with an evaluation and a post chosen and no name typed, the title
                    // is the period text, evaluation text, post text and sTInfo, joined by two
                    // &nbsp; each.
                    sTitle = this.drpDateID.SelectedItem.Text;
                    sTemp = "";
                    sTemp = this.drpEvalID.SelectedItem.Value;
                    if (!string.IsNullOrEmpty(sTemp))
                    {
                        sTitle = sTitle + "&nbsp;&nbsp;" + this.drpEvalID.SelectedItem.Text;
                    }
                    sTemp = this.txtUserName.Text.Trim();
                    if (!string.IsNullOrEmpty(sTemp))
                    {
                        sTitle = sTitle + "&nbsp;&nbsp;" + sTemp;
                    }
                    sTemp = this.drpPostID.SelectedItem.Value;
                    if (!string.IsNullOrEmpty(sTemp))
                    {
                        sTitle = sTitle + "&nbsp;&nbsp;" + this.drpPostID.SelectedItem.Text;
                    }
                    sTitle = sTitle + "&nbsp;&nbsp;" + pDefault.sTInfo;
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, sTitle);
                    return;

                case "lnkblist":
                    this.rptInfo.Visible = true;
                    this.BindRepeater();
                    return;

                case "lnkbreport":
                    // BindRepeater makes the repeater visible again whenever an account is filled,
                    // so this view stays hidden only when the account check fails.
                    this.rptInfo.Visible = false;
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

        /// <summary>
        /// A new post makes the old evaluation list, user and results stale. So the list is rebuilt
        /// for that post and the account is cleared, and the next BindRepeater shows the
        /// empty-account message until a user is picked again.
        /// </summary>
        protected void drpPostID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            base.UsToolsInitEvaluationDetailV3(this.drpEvalID, this.drpPostID.SelectedItem.Value);
            this.txtUserName.Text = "";
            this.txtUserID.Text = "";
            this.usloadscript.Text = "";
            this.rptInfo.Visible = false;
        }
    }
}
