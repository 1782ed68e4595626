/*
 * Admin page that ranks work-daily records by post. On the first request it fills the date and
 * post dropdowns, sorts by WORKNUM descending and binds the first page. BindRepeater copies the
 * filter controls into the shared myTB_WorkDaily entity and asks the service for one page of
 * ranked rows. It then fills the repeater, the pager and, if visible, the chart. The search
 * button, pager and link buttons all go back through BindRepeater, which also stores the generated
 * SQL in ViewState.
 */
using System;
using Us.FrameWork;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL;
using Us.Entity;
using Us.BLL.work;

namespace LanviRen.admin.workdaily
{
    public class workrankpost : UserBasePage
    {
        #region 定义变量==================
        /// <summary>
        /// Service and entity are created once per page instance in the constructor and reused by
        /// every BindRepeater call.
        /// </summary>
        Us.BLL.work.TB_WorkDailyService myTB_WorkDailyService;
        Us.Entity.TB_WorkDaily myTB_WorkDaily;
        #endregion 定义变量==================

        #region 页面控件
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected DropDownList drpDateID;
        protected DropDownList drpUserGroup;
        protected TextBox txtDeptName;
        protected TextBox txtDeptID;
        protected DropDownList drpPostID;
        protected Button btnSearch;
        protected LinkButton LnkBList;
        protected LinkButton LnkBReport;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Us.FrameWork.UsChart UsChart1;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        #endregion

        #region SkyUserFrame 页面加载 Page_Load======================================================================
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // This caption is also appended to the Excel file name and passed to the delete
            // overload as the log text.
            pDefault.sTInfo = "职位工作记录排名";
            pDefault.sAddUrl = "";

            #region 定义一些变量
            //表名,用于后续默认选项中
            pDefault.sTName = myTB_WorkDaily.GetType().Name;
            //导出EXCEL名字,表头   
            pDefault.sExcelTitle = "NAME;CONTENT;FIND;PERTIME;TIMEBKN;ALARM;FEEDBACK;TYPE";
            pDefault.sExcelValue = "NAME;CONTENT;FIND;PERTIME;TIMEBKN;ALARM;FEEDBACK;TYPE";
            // This later assignment replaces the English header set two lines above. Each header
            // matches, by position, the column key of the same index in sExcelValue.
            pDefault.sExcelTitle = "姓名;工作内容;原因;应耗时(分钟);实耗时(分钟);超时警示;反馈时限;职位类型";
            pDefault.sExcelValue = "NAME;CONTENT;FIND;PERTIME;TIMEBKN;ALARM;FEEDBACK;TYPE";

            pDefault.sEditUrl = pDefault.sAddUrl + "";
            #endregion

            // Postbacks skip this setup so user selections and ViewState sort keys survive.
            if (!this.Page.IsPostBack)
            {
                //1、显示管理员基本信息
                UsShowDefaultInfo();

                //2、初始化
                UsToolsInitDate(drpDateID, false);

                UsToolsDDLI_UserPostSelect(drpPostID);

                //3、初始化排序字段
                this.ViewState[Us.Entity.entity.sortKeyID] = "WORKNUM";
                // Both sort keys are stored before the first BindRepeater, so that call already
                // runs with them set.
                this.ViewState[Us.Entity.entity.sortOrder] = "DESC";
                //绑定脚本
                txtDeptName.Attributes.Add("OnClick", "SelectSimpleUser(1);");

                //4、数据绑定
                BindRepeater();
            }
        }
        #endregion

        #region 绑定数据方法BindRepeater========================================================================
        /// <summary>
        /// Reads SelectedItem on three dropdowns, so each must have at least one item before this
        /// runs.
        /// </summary>
        protected override void BindRepeater()
        {
            //TB_Field 传入数据
            myTB_WorkDaily.sDateID = drpDateID.SelectedItem.Value.Trim();
            myTB_WorkDaily.sWorkID = drpUserGroup.SelectedItem.Value.ToString();
            myTB_WorkDaily.sWorkName = drpPostID.SelectedItem.Value.ToString();
            myTB_WorkDaily.sFUserID = txtDeptID.Text.Trim();//查询人ID，非查询对象

            Us.FrameWork.PaginationPage myPaginationPage = new Us.FrameWork.PaginationPage();
            // Pagination takes the pager's current index and size, so changing pages only needs a
            // rebind.
            myPaginationPage.iPageIndex = Pager.CurrentPageIndex;
            myPaginationPage.iPageSize = Pager.PageSize;

            SkySortInit(ref myPaginationPage);

            // Data is bound only when the service returns 0. Any other return leaves the repeater,
            // pager, chart and stored SQL as they were.
            int iCount = myTB_WorkDailyService.GetListRankPost(myTB_WorkDaily, ref myPaginationPage);
            if (iCount == 0)
            {
                // The record count comes back through the ref object and drives the pager's page
                // count.
                Pager.RecordCount = myPaginationPage.iRecordCount;
                rptInfo.DataSource = myPaginationPage.dt;
                rptInfo.DataBind();
                this.ViewState["sSQL"] = myPaginationPage.sSQL;

                // The chart is rebuilt only while it is visible, so list view avoids building
                // chart data.
                if (UsChart1.Visible == false) { }
                else
                {
                    ChartDataCreate(myPaginationPage.dt);
                }

            }
        }
        #endregion

        #region 控件事件=================================================
        #region 查询 btnSearch_Click
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            // When UsIsMoveFirstPage is true, only the page index is reset here and BindRepeater
            // is not called directly.
            if (UsIsMoveFirstPage() == true)
            {
                //页面回首
                this.Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        #endregion

        #region 页面功能按钮ID控制： SkyLnkBAMD_Click 添加 删除 导出 列表 图表
        protected void SkyLnkBAMD_Click(object sender, System.EventArgs e)
        {
            LinkButton obj = (LinkButton)sender;
            // The sender's ID is lower-cased, so a control ID such as LnkBList matches the
            // lowercase case label.
            string idString = obj.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;

            switch (idString)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                // Builds the export file name from the active filters. For date text D, group G,
                // dept name N and post P, the name is D_G_N_P_职位工作记录排名, and any empty filter is
                // left out.
                case "lnkbexcel":
                    {
                        string sTitle = drpDateID.SelectedItem.Text;
                        string sValue = "";

                        sValue = drpUserGroup.SelectedItem.Value;
                        if (!string.IsNullOrEmpty(sValue))
                        {
                            sTitle = sTitle + "_" + drpUserGroup.SelectedItem.Text;
                        }

                        sValue = txtDeptName.Text.Trim(); ;
                        // The department name is taken as typed, while group and post use their
                        // display text only when a value is selected.
                        if (!string.IsNullOrEmpty(sValue))
                        {
                            sTitle = sTitle + "_" + sValue;
                        }

                        sValue = drpPostID.SelectedItem.Value;
                        if (!string.IsNullOrEmpty(sValue))
                        {
                            sTitle = sTitle + "_" + drpPostID.SelectedItem.Text;
                        }

                        sTitle = sTitle + "_" + pDefault.sTInfo;
                        UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, sTitle);

                        break;
                    }
                case "lnkblist":
                    // List and chart views are exclusive: each button shows one and hides the
                    // other, then rebinds so the visible one gets fresh data.
                    rptInfo.Visible = true;
                    UsChart1.Visible = false;
                    BindRepeater();
                    break;
                case "lnkbreport":
                    rptInfo.Visible = false;
                    UsChart1.Visible = true;
                    BindRepeater();
                    break;
            }
        }
        #endregion

        #region 翻页控件 Pager_PageChanged
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion
        #endregion

        #region 以下代码无需修改
        #region 删除操作 UsDeleteList
        protected void UsDeleteList()
        {
            // Passes the page's table name and caption to the two-argument overload.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Deletion here amounts to reloading the current page of rankings.
            BindRepeater();
        }
        #endregion

        #region 柱形图 ChartDataCreate
        private void ChartDataCreate(System.Data.DataTable dt)
        {
            Us.FrameWork.UsChartSet myUsChartSet = new Us.FrameWork.UsChartSet();
            myUsChartSet.dt = dt;

            myUsChartSet.sTitle = "";
            // The three config strings are semicolon-separated and pair up by position. For
            // example, DEPTNAME is labelled 排名用户 in group 系统数据.
            myUsChartSet.sConfigCName = "排名用户;排名名称;";
            myUsChartSet.sConfigGroupName = "系统数据;数据权限;";
            myUsChartSet.sConfigGroupEN = "DEPTNAME;WORKNAME;";
            UsChart1.UsCharts(myUsChartSet);
        }
        #endregion


        #region 构造器和初始化设置
        public workrankpost()
        {
            // Must run before Page_Load, which dereferences myTB_WorkDaily.
            myTB_WorkDailyService = new TB_WorkDailyService();
            myTB_WorkDaily = new TB_WorkDaily();
        }
        #endregion
        #endregion
    }
}
