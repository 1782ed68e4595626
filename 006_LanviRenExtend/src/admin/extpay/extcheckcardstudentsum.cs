/*
 * Serves a check-card summary page that shows its results either as a repeater list or as a chart.
 * BindRepeater sends the department, student type and date range to GetListSum for one page and
 * binds the rows. Only while UsChart1 is visible does it also feed the same DataTable to
 * UsToolsInitSkyCharts. The List and Report link buttons switch which of the two controls is
 * visible and then rebind, so the chart is drawn only on demand. Page_Load sets the shared
 * pDefault settings on every request, with an empty add URL.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity.Extend;
using Us.BLL.Extend.extpay;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.BLL;
namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// 功能描述:Extend.Job->extcheckcardstudentsum
    /// 创建日期: 2016/1/25 08:21:39
    /// <summary>
    public class extcheckcardstudentsum : BasePageV5
    {
        /// <summary>
        ///  实例化BLL层
        /// </summary>
        TB_ExtCheckCardService usBLL = new TB_ExtCheckCardService();
        /// <summary>
        ///  实例化Entity层
        /// </summary>
        TB_ExtCheckCard usEntity = new TB_ExtCheckCard();
        protected Literal litregscript;
        protected HtmlForm Form1;
        protected extcheckcardstudentsumnav extcheckcardstudentsumnav;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyCID;
        protected DropDownList drpStudentType;
        protected TextBox txtBeginDate;
        protected TextBox txtEndDate;
        protected Button btnSearch;
        protected LinkButton LnkBList;
        protected LinkButton LnkBReport;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected UsChart UsChart1;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        /// <summary>
        /// 功能描述:加载事件
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:
        ///          object sender        [输入参数.当前事件的发送者]
        ///          EventArgs e          [输入参数.当前事件状态]
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region [Page Load]
            // 当前页参数设置
            pDefault.sTInfo = Resources.Resource.C_extend_job_tb_extcheckcard_status;
            // With sAddUrl empty, the add case in SkyLnkBAMD_Click never redirects, and sEditUrl
            // copies that empty value.
            pDefault.sAddUrl = "";
            pDefault.sTName = usEntity.GetType().Name;
            pDefault.sExcelTitle = Resources.Resource.job_excel_tb_extcheckcard4;
            pDefault.sExcelValue = Resources.Resource.job_excel_value_tb_extcheckcard4;
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                
                UsShowDefaultInfo();
                // These calls fill the date boxes and the department dropdown before the first
                // BindRepeater reads them.
                UsToolsSetStartEnd(txtBeginDate, txtEndDate);
                UsToolsInitDepartmentInfo(drpSkyDID);
                BindRepeater();
            }
            #endregion
        }
        /// <summary>
        /// 功能描述:重载重绑,可按自己的特点再进行实现
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:无
        /// </summary>
        protected override void BindRepeater()
        {
            #region [BindRepeater]
            // 初始化实体类变量.数据库中与实体类对应的属性.传参
            usEntity.sUserID = drpSkyDID.SelectedItem.Value;
            // Filters go into reused entity fields: department in sUserID, student type in sEName,
            // begin date in dCreateDate and end date in iID. Only the two text boxes pass through
            // UsToolsBadCharSQL.
            usEntity.sEName = drpStudentType.SelectedItem.Value;
            usEntity.dCreateDate = UsToolsBadCharSQL(txtBeginDate.Text.Trim());
            usEntity.iID = UsToolsBadCharSQL(txtEndDate.Text.Trim());
            // 分页设置
            PaginationPage usPage = new PaginationPage();
            // The summary is paged like the lists, so only the current page's rows come back.
            usPage.iPageIndex = Pager.CurrentPageIndex;
            usPage.iPageSize = Pager.PageSize;
            // 表头排序初始化设置
            // 1.表头转换数据
            // 2.首次显示排序方式
            SkySortInit(ref usPage);
            // Any non-zero return leaves the list, the pager, the stored SQL and the chart as they
            // were.
            int iMsgNo = usBLL.GetListSum(
                                             usEntity,
                                             ref usPage
                                             );
            // 是否有错误
            // 显示数据
            if (iMsgNo == 0)
            {
                Pager.RecordCount = usPage.iRecordCount;
                rptInfo.DataSource = usPage.dt;
                rptInfo.DataBind();
                // excel需要的sql
                ViewState[Resources.Resource.C_NAME_excel_SQL] = usPage.sSQL;
                 // The chart is built only when it is visible, so list view skips the chart work.
                 // The early return is the method's last step, so nothing else is skipped.
                 if(UsChart1.Visible==false){return;}
                 // The chart gets the same DataTable the repeater was bound to, so it reflects the
                 // page of rows currently loaded.
                 UsToolsInitSkyCharts(usPage.dt);
            }
            #endregion
        }
        /// <summary>
        /// 功能描述:统计图方法
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:
        ///          DataTable e          [输入参数.统计的数据]
        /// </summary>
        private void UsToolsInitSkyCharts(DataTable e)
        {
            #region [UsToolsInitSkyCharts]
            // The chart settings are an empty title plus the column-name and group name/value
            // configuration from resources; UsChart1.UsCharts draws from these settings.
            UsChartSet usSet = new UsChartSet();
            usSet.dt = e;
            usSet.sTitle = "";
            usSet.sConfigCName = Resources.Resource.tb_sky_configsqlcname4;
            usSet.sConfigGroupName = Resources.Resource.C_Extend_chart_extcheckcardstudentsum_name;
            usSet.sConfigGroupEN = Resources.Resource.C_Extend_chart_extcheckcardstudentsum_value;
            UsChart1.UsCharts(usSet);
            #endregion
        }
        /// <summary>
        /// 功能描述:查询
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:
        ///          object sender        [输入参数.当前事件的发送者]
        ///          EventArgs e          [输入参数.当前事件状态]
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            #region [btnSearch]
            // When UsIsMoveFirstPage is true, only the pager index is reset to 1 and this handler
            // binds nothing. Otherwise the summary is recomputed at the current page.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
            #endregion
        }
        /// <summary>
        /// 功能描述:增删改导
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:
        ///          object sender        [输入参数.当前事件的发送者]
        ///          EventArgs e          [输入参数.当前事件状态]
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            #region [增删改导]
            // One handler serves all link buttons, with IDs lowercased before matching; unmatched
            // IDs do nothing. This page adds list and report cases to the usual four.
            LinkButton lb = (LinkButton)sender;
            string eId = lb.ID.ToLower();
            int iCurrentPageIndex = Pager.CurrentPageIndex;
            switch (eId)
            {
                case "lnkbadd":
                    #region [增加]
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    #endregion
                    break;
                case "lnkbedit":
                    #region [修改]
                    #endregion
                    break;
                case "lnkbdelete":
                    #region [删除]
                    UsDeleteList();
                    #endregion
                    break;
                case "lnkbexcel":
                    #region [导出]
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    #endregion
                    break;
                case "lnkblist":
                    #region [显示列表]
                    // List view shows the repeater and hides the chart, then rebinds. Chart
                    // building is skipped because UsChart1 is now hidden.
                    rptInfo.Visible = true;
                    UsChart1.Visible = false;
                    BindRepeater();
                    #endregion
                    break;
                case "lnkbreport":
                    #region [显示报表]
                    // Report view hides the repeater, though it is still bound, and shows the
                    // chart. The rebind therefore also draws the chart from the same rows.
                    rptInfo.Visible = false;
                    UsChart1.Visible = true;
                    BindRepeater();
                    #endregion
                    break;
            }
            #endregion
        }
        /// <summary>
        /// 功能描述:事件_导航_页码改变
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:
        ///          object sender        [输入参数.当前事件的发送者]
        ///          EventArgs e          [输入参数.当前事件状态]
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            #region [Pager_PageChanged]
            // CurrentPageIndex already holds the new page when this event fires, and in report
            // view the chart is redrawn for that page.
            BindRepeater();
            #endregion
        }
        /// <summary>
        /// 功能描述:删除_无特殊说明
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:无
        /// </summary>
        protected void UsDeleteList()
        {
            #region [UsDeleteList]
            // Passes the table name and title to the two-argument overload below.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
            #endregion
        }
        /// <summary>
        /// 功能描述:删除_有特殊说明
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:
        ///          string sTName        [输入参数.表名]
        ///          string sLogInfo      [输入参数.摘要记录]
        /// </summary>
        protected void UsDeleteList(
                                            string sTName,
                                            string sLogInfo
                                            )
        {
            #region [UsDeleteList]
            // This overload only rebinds the summary with the current filters.
            BindRepeater();
            #endregion
        }
        /// <summary>
        /// 功能描述:下拉列表选中项改变
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:
        ///          object sender        [输入参数.当前事件的发送者]
        ///          EventArgs e          [输入参数.当前事件状态]
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region [drpSkyDID_SelectedIndexChanged]

            // Refills the class dropdown for the chosen department. BindRepeater on this page does
            // not read drpSkyCID, and this event does not rebind the summary.
            UsToolsInitClassByDeptID(
                drpSkyCID,
                drpSkyDID.SelectedItem.Value
                );

            #endregion
        }
    }
}
