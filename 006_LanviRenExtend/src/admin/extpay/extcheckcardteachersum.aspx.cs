/*
 * Lists card attendance totals per teacher with paging, and can show a chart of the same rows.
 * Page_Load sets the title and Excel settings on every request. On the first request it also fills
 * the date range and department list and binds. BindRepeater copies the department, type and date
 * controls into a TB_ExtCheckCard entity, and asks TB_ExtCheckCardService.GetListSumTeacher for
 * the current page. It then binds the result and saves its SQL in ViewState for export. The link
 * buttons switch between list and chart, export, or rebind.
 */
#region 命名空间引用

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Runtime.CompilerServices;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;

using System.Data.OleDb;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Aspose.Words;
using Us.BLL;
using Wuqi.Webdiyer;
#endregion

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// extcheckcardteachersum列表页面
    /// </summary>
    public partial class extcheckcardteachersum : BasePageV5
    {
        #region 声明数据层以及实体类对象[BEG]
        TB_ExtCheckCardService UsService = new TB_ExtCheckCardService();
        TB_ExtCheckCard UsEntity = new TB_ExtCheckCard();
        #endregion

        #region 页面加载部分[BEG]
        /// <summary>
        /// 页面加载
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            #region 页面描述描述设置开始[BEG]
            // Assigned on every request, postbacks included, because the Add and Excel handlers
            // read these settings later.
            pDefault.sTInfo = "考勤统计(按教师)";         //页面描述
            pDefault.sAddUrl = "";          //添加操作页面的URL，需要则赋值
            pDefault.sTName = UsEntity.GetType().Name;          //数据库表名
            pDefault.sExcelTitle = "员工卡考勤一览表";      //导出EXCEL第一行的标题
            pDefault.sExcelValue = "REID,CName,MonthCount,WeekCount,TheDayCount,LeadCount,OutSchool,UsValue,REID"; //EXCEL获取的字段数据
            #endregion 页面描述描述设置结束[E N D]

            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsToolsSetStartEnd(txtBeginDate, txtEndDate);
                UsToolsInitDepartmentInfo(drpSkyDID);
                BindRepeater();
            }
        }

        /// <summary>
        /// 绑定数据,根据搜索输入的条件判断职务和班级数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BindRepeater()
        {
            //绑定显示图模块 btn内容切换变色 
            //基础参数
            UsEntity.sUserID = drpSkyDID.SelectedItem.Value;
            // As on the detail page, entity fields carry the filters: sUserID above holds the
            // department, sEName the type, dCreateDate the start date and iID the end date.
            UsEntity.sEName = drpStudentType.SelectedItem.Value;
            UsEntity.dCreateDate = txtBeginDate.Text.Trim();
            UsEntity.iID = txtEndDate.Text.Trim();
            // A new PaginationPage is made on each call, so nothing from an earlier bind carries
            // over; it uses the pager's own page size.
            PaginationPage UsPage = new PaginationPage();
            UsPage.iPageIndex = Pager.CurrentPageIndex;         //必须有
            UsPage.iPageSize = Pager.PageSize;
            SkySortInit(ref UsPage);
            int iResult = UsService.GetListSumTeacher(UsEntity, ref UsPage);
            // Zero from the service counts as success; any other value leaves the previous list,
            // record count and ViewState SQL in place.
            if (iResult == 0)
            {
                Pager.RecordCount = UsPage.iRecordCount;
                rptInfo.DataSource = UsPage.dt;
                rptInfo.DataBind();
                ViewState[SkyConst.SSQL] = UsPage.sSQL;  //用于列表导出EXCEL
                if (!UsChart1.Visible)
                {
                }
                else
                {   //用于表格图交换
                    // The chart is built only while it is visible, so list view skips the chart
                    // setup.
                    UsChart1UsChartsInit(UsPage.dt);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UsChart1UsChartsInit(DataTable dt)
        {
            // The chart is fed the same table that was bound to the list, with its column and
            // group settings given as comma-separated names such as MonthCount, WeekCount and
            // TheDayCount.
            UsChartSet zUsChartSet = new UsChartSet();
            zUsChartSet.dt = dt;
            zUsChartSet.sTitle = "";
            zUsChartSet.sConfigCName ="cname,totalcount,usevalue";
            zUsChartSet.sConfigGroupName = "bars,line,usonetwothree";
            zUsChartSet.sConfigGroupEN = "MonthCount,WeekCount,TheDayCount";
            UsChart1.UsCharts(zUsChartSet);
        }

        #endregion

        #region 页面搜索响应事件[BEG]

        /// <summary>
        /// 搜索事件响应
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, only the pager index is reset to the first page
            // here; otherwise the list is rebound at the current page.
            if (UsIsMoveFirstPage())
                Pager.CurrentPageIndex = 1;
            else
                BindRepeater();
        }
        #endregion

        #region 页面功能按钮[BEG]

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {

            LinkButton lbtn = (LinkButton)sender;
            // The button's lowercased ID selects the action below; the cast throws if sender is
            // not a LinkButton.
            string CommandName = lbtn.ID.ToLower();
            int CurrentPage = Pager.CurrentPageIndex;

            switch (CommandName)
            {
                case SkyConst.Add:
                    {   //增加功能页面转向
                        if (pDefault.sAddUrl != "")
                            Response.Redirect(pDefault.sAddUrl);
                        break;
                    }
                case SkyConst.Edit:
                    {
                        break;
                    }
                case SkyConst.Delete:
                    {
                        UsDeleteList();
                        break;
                    }
                case SkyConst.Excel:
                    {   //导出EXCEL,需要在第一个TR上面写服务端获取不到的表格属性

                        // Unlike the detail page, export passes no table here, only the title, the
                        // field list and the page description.
                        UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                        break;
                    }
                case "lnkblist":
                    {   //显示列表并查询
                        rptInfo.Visible = true;
                        UsChart1.Visible = false;
                        // Visibility is set before rebinding because BindRepeater reads
                        // UsChart1.Visible to decide whether to build the chart.
                        BindRepeater();
                        break;
                    }
                case "lnkbreport":
                    {   //显示图并查询
                        rptInfo.Visible = false;
                        UsChart1.Visible = true;
                        BindRepeater();
                        break;
                    }
                default:
                    break;
            }

        }

        /// <summary>
        /// Each page change rebinds, and BindRepeater copies the new CurrentPageIndex into the page
        /// request.
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            BindRepeater();
        }

        #endregion

        #region 页面下拉二级联动改变事件响应

        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {   //第二个下拉根据部门、年级情况改变
            // Refills the class list for the chosen department; BindRepeater on this page does not
            // read that list.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);

        }
        #endregion
    }
}
