/*
 * Two statistics pages show registration counts, one grouped by training category and one by
 * enrollment major, and both follow the same flow; an empty navigation user control is also
 * defined. On first load, each page runs SkyIsGoFunction for its module, fills the department
 * dropdown and binds. BindRepeater copies the department choice and four search boxes into a
 * TB_ExtStudentRegistration and fetches one page through its own summary method. It then binds the
 * repeater and, while UsChart1 is visible, draws a chart from the same rows. The list and report
 * links switch which of the repeater and chart is visible and rebind; search and paging also
 * rebind, and Excel export uses the caret lists from Page_Load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using Us.Entity;
using Us.Entity.Extend;
using Us.BLL.Extend;
using System.Timers;
using Us.FrameWork;
using Us.BLL.Extend.extreg;
using Us.FrameWork.WebTools;
using Us.BLL.Extend.extexam;

namespace LanviRen.Extend.admin.extreg
{
    /// <summary>
    /// 培训类别报名统计
    /// </summary>
    public class extstudentregistrationsumclass : BasePageV5
    {
        #region 定义
        /// <summary>
        /// Filter entity whose properties are overwritten on each bind; Page_Load also takes its
        /// type name for pDefault.sTName.
        /// </summary>
        TB_ExtStudentRegistrationService cTB_ExtStudentRegistrationService = new TB_ExtStudentRegistrationService();
        TB_ExtStudentRegistration cTB_ExtStudentRegistration = new TB_ExtStudentRegistration();
        #endregion

        #region 控件
        protected System.Web.UI.WebControls.Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        /// <summary>
        /// Typed as the navigation control defined at the end of this file.
        /// </summary>
        protected extstudentregistrationsumnav extstudentregistrationsumnav;
        protected System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected System.Web.UI.WebControls.TextBox txtTrainID;
        protected System.Web.UI.WebControls.TextBox txtTrainName;
        protected System.Web.UI.WebControls.TextBox txtBeginDate;
        protected System.Web.UI.WebControls.TextBox txtEndDate;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.LinkButton LnkBList;
        protected System.Web.UI.WebControls.LinkButton LnkBReport;
        protected System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected System.Web.UI.WebControls.Repeater rptInfo;
        protected Us.FrameWork.UsChart UsChart1;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        #endregion

        #region 继承
        /// <summary>
        /// 窗口初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 参数
            pDefault.sTInfo = "培训类别报名统计";
            // With an empty add URL, the add case in SkyLnkBAMD_Click never redirects, because it
            // only redirects when sAddUrl is not "".
            pDefault.sAddUrl = "";
            pDefault.sTName = cTB_ExtStudentRegistration.GetType().Name;
            // The six titles pair by position with the six field names in sExcelValue, where
            // counts is the registration number; both go together to UsExcelDataTable.
            pDefault.sExcelTitle = "机构ID^机构名称^项目编号^项目名称^班级培训类别^报名数量";
            pDefault.sExcelValue = "sSkyDID^dName^sSkyPID^sName^sClassMolde^counts";
            pDefault.sEditUrl = pDefault.sAddUrl;
            #endregion

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // The module check runs before the dropdown is filled and before the first bind.
                SkyIsGoFunction(SkyRegisterModel.招生入学系统28);
                // BindRepeater reads drpSkyDID.SelectedItem, so the department list must be filled
                // first; a list with no items would leave SelectedItem null.
                UsToolsInitDepartmentInfo(drpSkyDID);
                BindRepeater();
            }
        }
        /// <summary>
        /// 绑定显示
        /// </summary>
        protected override void BindRepeater()
        {
            #region 条件
            // Each value goes through UsToolsBadCharSQL; the name box and the two date boxes
            // travel in sIsDel, dCreateDate and iID, because the entity and pagination are all
            // that GetListSumClass receives.
            cTB_ExtStudentRegistration.sSkyDID = UsToolsBadCharSQL(drpSkyDID.SelectedItem.Value);
            cTB_ExtStudentRegistration.sSkyCID = UsToolsBadCharSQL(txtTrainID.Text.Trim());
            cTB_ExtStudentRegistration.sIsDel = UsToolsBadCharSQL(txtTrainName.Text.Trim());
            cTB_ExtStudentRegistration.dCreateDate = UsToolsBadCharSQL(txtBeginDate.Text.Trim());
            cTB_ExtStudentRegistration.iID = UsToolsBadCharSQL(txtEndDate.Text.Trim());
            #endregion

            PaginationPage cPaginationPage = new PaginationPage(); // 分页
            cPaginationPage.iPageIndex = Pager.CurrentPageIndex;
            cPaginationPage.iPageSize = Pager.PageSize;
            // A default order of department descending is set first, so SkySortInit, which gets
            // the pagination by ref, sees it and can keep or change it.
            cPaginationPage.sOrder = "sSkyDID desc";
            SkySortInit(ref cPaginationPage);
            int iFlag = cTB_ExtStudentRegistrationService.GetListSumClass(cTB_ExtStudentRegistration, ref cPaginationPage);
            if (iFlag == 0)
            {
                Pager.RecordCount = cPaginationPage.iRecordCount;
                rptInfo.DataSource = cPaginationPage.dt;
                rptInfo.DataBind();
                ViewState["sSQL"] = cPaginationPage.sSQL; // 保存SQL,刪除時有用

                // The chart is drawn only while UsChart1 is visible, from the same DataTable just
                // bound to the repeater; the report link makes it visible before calling this
                // method.
                if (UsChart1.Visible)
                {
                    #region 图表分析
                    ShowChart(cPaginationPage.dt);
                    #endregion
                }
            }
        }
        #endregion

        #region 统计
        /// <summary>
        /// 图表分析
        /// </summary>
        /// <param name="dtSource"></param>
        void ShowChart(DataTable dtSource)
        {
            #region 图表设置
            // sConfigCName names the two value columns, and sConfigGroupName pairs its three
            // display names by position with the three fields in sConfigGroupEN: department ID,
            // department name and training category.
            Us.FrameWork.UsChartSet cUsChartSet = new Us.FrameWork.UsChartSet();
            cUsChartSet.dt = dtSource;
            cUsChartSet.sTitle = "";
            cUsChartSet.sConfigCName = "培训类别^报名数量";
            cUsChartSet.sConfigGroupName = "机构ID^机构名称^培训类别";
            cUsChartSet.sConfigGroupEN = "sSkyDID^dName^sClassMolde"; 
            UsChart1.UsCharts(cUsChartSet);

            #endregion
        }
        #endregion

        #region 用户事件
        /// <summary>
        /// 查询事件
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            #region  if 查询条件检查 if
            // When this returns true, only the pager is reset to page 1; otherwise the list is
            // rebound at once.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1; // 显示时为首页
            }
            else
            {
                #region 初始化
                BindRepeater();
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// 功能分离处理
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton cLinkButton = ((LinkButton)sender);
            // The case comes from the sender's ID in lower case, so LnkBList gives "lnkblist";
            // this page declares only the list, report and Excel link buttons.
            string sCommandName = cLinkButton.ID.ToLower();
            int iCurrentPageIndex = Pager.CurrentPageIndex;
            switch (sCommandName)
            {
                case "lnkbadd":
                    #region 添加
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl); // 转向编辑窗体
                    }
                    break;
                #endregion
                case "lnkbedit":
                    #region 修改
                    // 用户自定义功能
                    break;
                #endregion
                case "lnkbdelete":
                    #region 删除
                    UsDeleteList();
                    break;
                #endregion
                case "lnkbexcel":
                    #region Excel
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                #endregion
                case "lnkblist":
                    #region 显示   
                    // Visibility is switched before BindRepeater so its chart check sees the new
                    // state; the list view shows the repeater and skips the chart.
                    this.rptInfo.Visible = true;
                    this.UsChart1.Visible = false;
                    #region 初始化
                    BindRepeater();          
                    #endregion
                    break;
                #endregion
                case "lnkbreport":
                    #region 统计
                    // The report view hides the repeater and shows the chart; the rebind still
                    // fills the hidden repeater and then draws the chart from the same rows.
                    this.rptInfo.Visible = false;
                    this.UsChart1.Visible = true;
                    #region 初始化
                    BindRepeater();            
                    #endregion
                    break;
                #endregion
            }
        }
        /// <summary>
        /// 分页事件
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            #region 初始化
            // Rebinds with the pager's new index and the current filter boxes.
            BindRepeater();
            #endregion
        }
        #endregion

        #region 定义函数
        /// <summary>
        /// 删除记录
        /// </summary>
        protected void UsDeleteList()
        {
            #region 记录删除
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
            #endregion
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {

            #region 初始化
            BindRepeater();
            #endregion
        }
        #endregion
    }
    /// <summary>
    /// 招生专业报名统计
    /// </summary>
    public class extstudentregistrationsumfessional : BasePageV5
    {
        #region 定义
        /// <summary>
        /// Same fields as the training category page; only the labels, export columns, summary
        /// call, ID filter property and chart grouping differ.
        /// </summary>
        TB_ExtStudentRegistrationService cTB_ExtStudentRegistrationService = new TB_ExtStudentRegistrationService();
        TB_ExtStudentRegistration cTB_ExtStudentRegistration = new TB_ExtStudentRegistration();
        #endregion

        #region 控件
        protected System.Web.UI.WebControls.Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected extstudentregistrationsumnav extstudentregistrationsumnav;
        protected System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected System.Web.UI.WebControls.TextBox txtTrainID;
        protected System.Web.UI.WebControls.TextBox txtTrainName;
        protected System.Web.UI.WebControls.TextBox txtBeginDate;
        protected System.Web.UI.WebControls.TextBox txtEndDate;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.LinkButton LnkBList;
        protected System.Web.UI.WebControls.LinkButton LnkBReport;
        protected System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected System.Web.UI.WebControls.Repeater rptInfo;
        protected Us.FrameWork.UsChart UsChart1;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        #endregion

        #region 继承
        /// <summary>
        /// 窗口初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 参数
            pDefault.sTInfo = "招生专业报名统计";
            pDefault.sAddUrl = "";
            pDefault.sTName = cTB_ExtStudentRegistration.GetType().Name;
            // The five titles pair by position with five field names and have no class category
            // column.
            pDefault.sExcelTitle = "机构ID^机构名称^项目编号^项目名称^报名数量";
            pDefault.sExcelValue = "sSkyDID^dName^sSkyPID^sName^counts";
            pDefault.sEditUrl = pDefault.sAddUrl;
            #endregion

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                SkyIsGoFunction(SkyRegisterModel.招生入学系统28);
                UsToolsInitDepartmentInfo(drpSkyDID);
                BindRepeater();
            }
        }
        /// <summary>
        /// 绑定显示
        /// </summary>
        protected override void BindRepeater()
        {
            #region 条件
            cTB_ExtStudentRegistration.sSkyDID = UsToolsBadCharSQL(drpSkyDID.SelectedItem.Value);
            // Unlike the training category page, the ID box goes into sSkyPID rather than sSkyCID;
            // the other boxes are carried the same way.
            cTB_ExtStudentRegistration.sSkyPID = UsToolsBadCharSQL(txtTrainID.Text.Trim());
            cTB_ExtStudentRegistration.sIsDel = UsToolsBadCharSQL(txtTrainName.Text.Trim());
            cTB_ExtStudentRegistration.dCreateDate = UsToolsBadCharSQL(txtBeginDate.Text.Trim());
            cTB_ExtStudentRegistration.iID = UsToolsBadCharSQL(txtEndDate.Text.Trim());
            #endregion

            PaginationPage cPaginationPage = new PaginationPage(); // 分页
            cPaginationPage.iPageIndex = Pager.CurrentPageIndex;
            cPaginationPage.iPageSize = Pager.PageSize;
            cPaginationPage.sOrder = "sSkyDID desc";
            SkySortInit(ref cPaginationPage);
            // A nonzero result from GetListSumfessional leaves the pager, repeater, saved SQL and
            // chart untouched.
            int iFlag = cTB_ExtStudentRegistrationService.GetListSumfessional(cTB_ExtStudentRegistration, ref cPaginationPage);
            if (iFlag == 0)
            {
                Pager.RecordCount = cPaginationPage.iRecordCount;
                rptInfo.DataSource = cPaginationPage.dt;
                rptInfo.DataBind();
                ViewState["sSQL"] = cPaginationPage.sSQL; // 保存SQL,刪除時有用

                if (UsChart1.Visible)
                {
                    #region 图表分析
                    ShowChart(cPaginationPage.dt);
                    #endregion
                }
            }
        }
        #endregion

        #region 统计
        /// <summary>
        /// 图表分析
        /// </summary>
        /// <param name="dtSource"></param>
        void ShowChart(DataTable dtSource)
        {
            #region 图表设置
            Us.FrameWork.UsChartSet cUsChartSet = new Us.FrameWork.UsChartSet();
            cUsChartSet.dt = dtSource;
            cUsChartSet.sTitle = "";
            // Groups the chart by department ID, department name and project name (sName) instead
            // of training category.
            cUsChartSet.sConfigCName = "项目名称^报名数量";
            cUsChartSet.sConfigGroupName = "机构ID^机构名称^项目名称";
            cUsChartSet.sConfigGroupEN = "sSkyDID^dName^sName"; 
            UsChart1.UsCharts(cUsChartSet);

            #endregion
        }
        #endregion

        #region 用户事件
        /// <summary>
        /// 查询事件
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            #region  if 查询条件检查 if
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1; // 显示时为首页
            }
            else
            {
                #region 初始化
                BindRepeater();
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// 功能分离处理
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton cLinkButton = ((LinkButton)sender);
            string sCommandName = cLinkButton.ID.ToLower();
            int iCurrentPageIndex = Pager.CurrentPageIndex;
            switch (sCommandName)
            {
                case "lnkbadd":
                    #region 添加
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl); // 转向编辑窗体
                    }
                    break;
                #endregion
                case "lnkbedit":
                    #region 修改
                    // 用户自定义功能
                    break;
                #endregion
                case "lnkbdelete":
                    #region 删除
                    UsDeleteList();
                    break;
                #endregion
                case "lnkbexcel":
                    #region Excel
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                #endregion
                case "lnkblist":
                    #region 显示   
                    // Set before BindRepeater so its UsChart1.Visible check skips the chart in
                    // list view.
                    this.rptInfo.Visible = true;
                    this.UsChart1.Visible = false;
                    #region 初始化
                    BindRepeater();          
                    #endregion
                    break;
                #endregion
                case "lnkbreport":
                    #region 统计
                    // Set before BindRepeater so its UsChart1.Visible check draws the chart from
                    // the rows just fetched.
                    this.rptInfo.Visible = false;
                    this.UsChart1.Visible = true;
                    #region 初始化
                    BindRepeater();            
                    #endregion
                    break;
                #endregion
            }
        }
        /// <summary>
        /// 分页事件
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            #region 初始化
            // Rebinds with the pager's new index and the current filter boxes.
            BindRepeater();
            #endregion
        }
        #endregion

        #region 定义函数
        /// <summary>
        /// 删除记录
        /// </summary>
        protected void UsDeleteList()
        {
            #region 记录删除
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
            #endregion
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {

            #region 初始化
            BindRepeater();
            #endregion
        }
        #endregion
    }
    /// <summary>
    /// 核心导航
    /// </summary>
    public class extstudentregistrationsumnav : System.Web.UI.UserControl
    {
        /// <summary>
        /// Empty load handler; both statistics pages declare a field of this control's type.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
