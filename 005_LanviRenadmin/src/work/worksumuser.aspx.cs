/*
 * Lists work scores filtered by department, user ID, user name and month, showing them as a paged
 * repeater or as a chart, with Excel export. Page_Load sets the pDefault settings on every
 * request. On the first load only, it also fills the month dropdown and binds the list. Search,
 * page changes, view switches and the delete action all lead to BindRepeater. BindRepeater
 * rebuilds the filter entity from the controls, queries GetListUser through a PaginationPage, and
 * feeds the rows to the repeater and, when it is visible, to the chart.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;

namespace LanviRen.admin.work
{
    public partial class worksumuser : UserBasePage
    {
        private Us.BLL.work.TB_WorkScoreService Us_BLL_work_TB_WorkScoreService = new Us.BLL.work.TB_WorkScoreService();
        /// <summary>
        /// Filter holder reused by every BindRepeater call; its type name also becomes
        /// pDefault.sTName.
        /// </summary>
        private Us.Entity.TB_WorkScore entity = new Us.Entity.TB_WorkScore();

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "工作总结";
            pDefault.sAddUrl = "";
            pDefault.sTName = entity.GetType().Name;
            // The later sExcelTitle/sExcelValue pair replaces this one, so the export uses the
            // MemberSex/MemberSexCount columns.
            pDefault.sExcelTitle = "年龄|年龄,个数|个数";
            pDefault.sExcelValue = "iAgeID|iAgeCount";
            pDefault.sExcelTitle = "性别|性别,个数|个数";
            pDefault.sExcelValue = "MemberSex|MemberSexCount";

            // sAddUrl is empty here, so the edit URL is empty too.
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // This fills drpDateID before BindRepeater reads its SelectedItem. Binding without
                // a selected item would fail.
                UsToolsInitDate(drpDateID,false);
                BindRepeater();
            }
        }
        protected override void BindRepeater()
        {
            // The department filter comes from the department-name text box, and sUpdateBy takes
            // the user-name box.
            entity.sDeptID = UsToolsBadCharSQL(txtDeptName.Text.Trim());
            entity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            entity.sUpdateBy = UsToolsBadCharSQL(txtUserName.Text.Trim());
            entity.sDateID = drpDateID.SelectedItem.Value.Trim();
           PaginationPage PageObj = new PaginationPage();
            PageObj.iPageIndex = Pager.CurrentPageIndex;
            PageObj.iPageSize = Pager.PageSize;
            SkySortInit(ref PageObj);
            // Any result other than 0 leaves the repeater, pager and chart unchanged.
            int isCan = Us_BLL_work_TB_WorkScoreService.GetListUser(entity, ref PageObj);
            if (isCan == 0)
            {
                Pager.RecordCount = PageObj.iRecordCount;
                rptInfo.DataSource = PageObj.dt;
                rptInfo.DataBind();

                // The generated SQL is kept in view state so later postbacks can reach the query
                // behind the current page.
                ViewState["sSQL"] = PageObj.sSQL;
                // In report view the chart is hidden, so the chart build is skipped.
                if (!UsChart1.Visible) return ;
                UsInitChart(PageObj.dt);

            }

        }       
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //1点击搜索按钮时，假如当前显示页，不是第一页，则显示第一页。
            if (UsIsMoveFirstPage())
            {
                // Only the other branch calls BindRepeater directly.
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton btn = (LinkButton)sender;
            // Lower-casing the control ID lets IDs such as LnkBExcel match the lower-case case
            // labels.
            string sCmd = btn.ID.ToLower();
            int page = Pager.CurrentPageIndex;

            switch (sCmd)
            {
                case "lnkbadd":  //新增操作
                    if (pDefault.sAddUrl != "")
                        Response.Redirect(pDefault.sAddUrl);
                    break;
                case "lnkblist": //列表显示
                    break;
                case "lnkbdelete":  //删除操作(自动判断)
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    // The export title is the selected month text plus "月" plus sTInfo. For
                    // example, selected text "3" gives "3月工作总结".
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, this.drpDateID.SelectedItem.Text + "月" + pDefault.sTInfo);
                    break;
                case "lnkbreport":
                    rptInfo.Visible = true;
                    UsChart1.Visible = false;
                    BindRepeater();
                    break;
                case "lnkbchart":
                    // Report and chart views toggle each other's visibility before rebinding, so
                    // BindRepeater's chart check sees the new state.
                    rptInfo.Visible = false;
                    UsChart1.Visible = true;
                    BindRepeater();
                    break;
                default:
                    break;
            }
        }
        //--------------------------下面是与数据相关程序  OK  --------------------------------------
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        //----------------------- 通用部分 -------------------
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// Rebinds with the current filters. The table name and log text are accepted but not used.
        /// </summary>
        protected void UsDeleteList(String sTName, String sLogInfo)
        {
            BindRepeater();
        }


        private void UsInitChart(DataTable dt)
        {
            UsChartSet UsChartSet = new UsChartSet();
            UsChartSet.dt = dt; //对应真实数据集
            UsChartSet.sTitle = "";
            // The two column names are separated by "|"; the chart reads the label from sName and
            // the number from value.
            UsChartSet.sConfigCName = "sName | value";  //始终是相关两个列名，与CN对应
            UsChartSet.sConfigGroupName = "教师评价"; //对应表外的分组名称
            UsChartSet.sConfigGroupEN = "TeaPJ"; //对应表外的分组类型，即EN

            UsChart1.UsCharts(UsChartSet);
        }        
    }
}
