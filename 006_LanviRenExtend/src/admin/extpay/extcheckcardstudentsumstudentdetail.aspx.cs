/*
 * Shows one person's card attendance detail for a date range, with filters taken from the query
 * string on first load. Page_Load sets the title and export settings on every request. On the
 * first request only, it fills the date boxes and department list, copies query-string values into
 * the controls through GetRequest, then calls BindRepeater. BindRepeater copies the control values
 * into fields of a TB_ExtCheckCard entity, looks up the user's name for the heading, and asks
 * TB_ExtCheckCardService for the rows. The resulting table is kept in Session so the Excel export
 * can reuse it, and the link buttons switch between list and chart before rebinding.
 */
using System;
using System.Data;
using System.Linq;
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

namespace LanviRen.Extend.admin.extpay
{
    public partial class extcheckcardstudentsumstudentdetail : BasePageV5
    {
        //声明数据层以及实体类对象[BEG]
        TB_ExtCheckCardService UsService = new TB_ExtCheckCardService();
        TB_ExtCheckCard UsEntity = new TB_ExtCheckCard();
        /// <summary>
        /// Filter values read from the query string by GetRequest; they start empty on every
        /// request because a new page object is created for each request.
        /// </summary>
        public string skydid = "", skycid = "", stype="",sdate="", edate = "";
        public string userid = "", username = "";
        /// <summary>
        /// Kept as a field rather than a local so the paging settings, and the table, SQL and
        /// record count filled in by GetListDetailStudent, stay on the page object.
        /// </summary>
        public PaginationPage pPage = new PaginationPage();
        //声明数据层以及实体类对象[End]

        /*页面加载部分[BEG]*/

        protected void Page_Load(object sender, System.EventArgs e)
        {
            //页面描述描述设置开始[BEG]
            pDefault.sTInfo = " 详情查询 ";         //页面描述
            // The pDefault values are set on every request, postbacks included, because the Add
            // and Excel handlers read them later.
            pDefault.sAddUrl = "";          //添加操作页面的URL，需要则赋值
            pDefault.sTName = UsEntity.GetType().Name;          //数据库表名
            pDefault.sExcelTitle = "考勤汇总";      //导出EXCEL第一行的标题
            pDefault.sExcelValue = "REID,CName,MonthCount,WeekCount,TheDayCount,LeadCount,OutSchool,UsValue,REID"; //EXCEL获取的字段数据
            //页面描述描述设置结束[E N D]

            pDefault.sEditUrl = pDefault.sAddUrl;
            // Setup and the first bind run only on the first request; on postbacks the controls
            // keep their state and the event handlers rebind.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsToolsSetStartEnd(txtBeginDate, txtEndDate);
                UsToolsInitDepartmentInfo(drpSkyDID);
                // GetRequest must follow UsToolsInitDepartmentInfo so the department list already
                // has items when a query-string value is selected in it, and must precede
                // BindRepeater so the first bind uses those values.
                GetRequest();
                BindRepeater();
            }
        }

        private void GetRequest()
        {
            // Each missing parameter becomes an empty string, so the checks below leave the
            // default control values in place.
            skydid = Request.Params["skydid"] ?? "";
            skycid = Request.Params["skycid"] ?? "";
            stype = Request.Params["stype"] ?? "";
            sdate = Request.Params["sdate"] ?? "";
            edate = Request.Params["edate"] ?? "";
            userid = Request.Params["userid"] ?? "";
            username = Request.Params["userid"] ?? "";
            if (!string.IsNullOrEmpty(skydid))
            {
                UsToolsDrpSetDefaultValue(drpSkyDID, skydid);
                // Runs the cascade handler directly so the class list is filled for this
                // department before skycid is selected from it below.
                drpSkyDID_SelectedIndexChanged(null, null);
            }
            if (!string.IsNullOrEmpty(skycid))
            {
                UsToolsDrpSetDefaultValue(drpSkyCID, skycid);
            }
            if (!string.IsNullOrEmpty(stype))
            {
                UsToolsDrpSetDefaultValue(drpStudentType, stype);
            }
            if (!string.IsNullOrEmpty(sdate))
            {
                txtBeginDate.Text = sdate;
            }
            if (!string.IsNullOrEmpty(edate))
            {
                txtEndDate.Text = edate;
            }
            if (!string.IsNullOrEmpty(userid))
            {
                txtUserID.Text = userid;
            }
        }

        protected override void BindRepeater()
        {   //绑定显示图模块 btn内容切换变色 

            // The entity's fields carry the filters to GetListDetailStudent: sIsDel holds the
            // department, sKeyID the class, sUserID the user, sEName the student type, dCreateDate
            // the start date and iID the end date, all as control text.
            UsEntity.sIsDel = UsToolsBadCharSQL(drpSkyDID.SelectedItem.Value);
            UsEntity.sKeyID = drpSkyCID.SelectedItem.Value;
            UsEntity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            UsEntity.sEName = drpStudentType.SelectedItem.Value;
            UsEntity.dCreateDate = txtBeginDate.Text.Trim();
            UsEntity.iID = txtEndDate.Text.Trim();
            // Single quotes in the user ID are doubled so the value stays inside the SQL string
            // literal; for example ab'c becomes ab''c.
            sSQL = " select username from sysuser where userid = '" + (UsEntity.sUserID ?? "").Replace("'", "''") + "' ";
            username = UsService.dbTools.ExecuteSQLScalar(sSQL);
            labInfo.Text = username + " 详情查询 ";
            Pager.PageSize = 10000; //重置一个很大的值，让它全部显示出来
            pPage.iPageIndex = Pager.CurrentPageIndex;
            pPage.iPageSize = Pager.PageSize;
            SkySortInit(ref pPage);

            int iResult = UsService.GetListDetailStudent(UsEntity, ref pPage);
            // Zero from the service counts as success; any other value leaves the previous list,
            // record count, ViewState SQL and Session table unchanged.
            if (iResult == 0)
            {
                Pager.RecordCount = pPage.iRecordCount;
                rptInfo.DataSource = pPage.dt;
                rptInfo.DataBind();
                ViewState[SkyConst.SSQL] = pPage.sSQL;  //用于列表导出EXCEL
                Session["dt"] = pPage.dt; //用于统计导出图
                if (!UsChart1.Visible)
                {
                }
                else
                {   //用于表格图交换
                    UsChart1UsChartsInit(pPage.dt);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UsChart1UsChartsInit(DataTable dt)
        {
        }

       /*页面加载部分[E N D]*/

        //页面搜索响应事件[BEG]

        //搜索事件响应
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, only the pager index is reset to the first page
            // here; otherwise the list is rebound at the current page.
            if (UsIsMoveFirstPage())
                Pager.CurrentPageIndex = 1;
            else
                BindRepeater();
        }

        //页面搜索响应事件[E N D]

        //页面功能按钮[BEG]

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {

            LinkButton lbtn = (LinkButton)sender;
            // The button's lowercased ID selects the action, so button IDs must match the SkyConst
            // values or the literal cases below; the cast throws if sender is not a LinkButton.
            string CommandName =  lbtn.ID.ToLower();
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
                        // Export reuses the table saved by the last successful bind in this
                        // session; without one it returns and produces no output.
                        if (Session["dt"] == null)
                        {
                            return;
                        }
                        System.Data.DataTable dt = new System.Data.DataTable();
                        dt = (DataTable)Session["dt"];
                        // The subtitle row joins the heading, which holds the looked-up user name,
                        // with the two date boxes as they currently read.
                        string sInfo = labInfo.Text + "     起始时间:" + txtBeginDate.Text + "     结束时间:" + txtEndDate.Text;
                        UsExcelDataTable(dt, pDefault.sExcelTitle, pDefault.sExcelValue, sInfo);
                        break;
                    }
                case "lnkblist":
                    {   //显示列表并查询
                        rptInfo.Visible = true;
                        UsChart1.Visible = false;
                        // Visibility is set before rebinding because BindRepeater checks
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

        //页面功能按钮[E N D]

        //页面下拉二级联动改变事件响应
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {   //第二个下拉根据部门、年级情况改变
            // Refills the class list for the selected department; GetRequest also calls this with
            // null arguments, which the handler does not use.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }

        //页面下拉二级联动改变事件响应[E N D]

    }
}
