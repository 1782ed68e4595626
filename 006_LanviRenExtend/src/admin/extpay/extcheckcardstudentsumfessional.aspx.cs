/*
 * Web form code that shows check-card summary rows from TB_ExtCheckCardService.GetListSumFessional
 * as a paged list or a chart. The rows are filtered by department, student type, a text key and a
 * date range. BindRepeater is the one place that copies the filters from the controls into the
 * shared TB_ExtCheckCard entity and runs the query. The first load, search, paging, the list and
 * report links, and the delete link all lead to it. When the chart is visible, GetJsInfo charts
 * the same rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LanviRen.Extend;
using Us.FrameWork;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extpay
{
    public class extcheckcardstudentsumfessional : LanviRen.Extend.BasePageV5
    {
        private Us.BLL.Extend.extpay.TB_ExtCheckCardService bTB_ExtCheckCard = new Us.BLL.Extend.extpay.TB_ExtCheckCardService();
        /// <summary>
        /// Reused across calls on one page instance; each BindRepeater call overwrites its filter
        /// fields.
        /// </summary>
        private Us.Entity.Extend.TB_ExtCheckCard eTB_ExtCheckCard = new Us.Entity.Extend.TB_ExtCheckCard();

        protected System.Web.UI.WebControls.Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected extcheckcardstudentsumnav extcheckcardstudentsumnav;
        protected System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected System.Web.UI.WebControls.TextBox txtSkyPID;
        protected System.Web.UI.WebControls.DropDownList drpSkyCID;
        protected System.Web.UI.WebControls.DropDownList drpStudentType;
        protected System.Web.UI.WebControls.TextBox txtBeginDate;
        protected System.Web.UI.WebControls.TextBox txtEndDate;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.LinkButton LnkBList;
        protected System.Web.UI.WebControls.LinkButton LnkBReport;
        protected System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected System.Web.UI.WebControls.Repeater rptInfo;
        protected Us.FrameWork.UsChart UsChart1;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        /// <summary>
        /// pDefault is assigned on every request because postback handlers such as the Excel export
        /// read it. Only the first load fills the dates and departments and makes the first bind.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ///---开始通用部分
            pDefault.sTInfo = UsParam.sStudentSumfessional;//信息的名称，用于提示
            pDefault.sAddUrl = "";//新增的链接地址
            pDefault.sTName = eTB_ExtCheckCard.GetType().Name;//删除用的，传递参数传递类名
            pDefault.sExcelTitle = UsParam.sStudentTitle;
            pDefault.sExcelValue = UsParam.sStudentValue;
            pDefault.sEditUrl = pDefault.sAddUrl;//编辑地址与新增地址相同

            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();//显示默认的版权提示信息
                this.UsToolsSetStartEnd(txtBeginDate, txtEndDate);
                this.UsToolsInitDepartmentInfo(drpSkyDID);
                this.BindRepeater();
            }
        }


        /// <summary>
        /// A nonzero result code from GetListSumFessional leaves the pager, repeater and chart
        /// unchanged; code 0 binds the rows and, when visible, the chart.
        /// </summary>
        protected override void BindRepeater()
        {
            //统计人数
            eTB_ExtCheckCard.sUserID = base.UsToolsBadCharSQL(this.drpSkyDID.SelectedItem.Value);
            // Department goes in sUserID, the txtSkyPID text in sKeyID, the begin date in
            // dCreateDate and the end date in iID, all passed through UsToolsBadCharSQL.
            eTB_ExtCheckCard.sEName = base.UsToolsBadCharSQL(this.drpStudentType.SelectedItem.Value);
            eTB_ExtCheckCard.sKeyID = base.UsToolsBadCharSQL(this.txtSkyPID.Text.Trim());
            eTB_ExtCheckCard.dCreateDate = base.UsToolsBadCharSQL(this.txtBeginDate.Text.Trim());
            eTB_ExtCheckCard.iID = base.UsToolsBadCharSQL(this.txtEndDate.Text.Trim());
            PaginationPage info = new PaginationPage();
            info.iPageIndex = this.Pager.CurrentPageIndex;
            // Page index and size come from the pager, and the total comes back in
            // info.iRecordCount for the pager to use.
            info.iPageSize = this.Pager.PageSize;
            this.SkySortInit(ref info);
            int i = bTB_ExtCheckCard.GetListSumFessional(eTB_ExtCheckCard, ref info);
            if (i == 0)
            {
                this.Pager.RecordCount = info.iRecordCount;
                this.rptInfo.DataSource = info.dt;
                this.rptInfo.DataBind();
                // SQL text from info is kept in view state under iSQL for later postbacks.
                this.ViewState["iSQL"] = info.sSQL;

                //2014-08-29增加图形统计
                if (!this.UsChart1.Visible)
                {
                    return;
                }
                DataTable dt = info.dt;
                GetJsInfo(dt);
            }
        }


        /// <summary>
        /// Draws UsChart1 from the bound rows, labelled with UsParam.sStudentFes and the student
        /// total/count group names.
        /// </summary>
        private void GetJsInfo(DataTable dt)
        {
            Us.FrameWork.UsChartSet sCharts = new Us.FrameWork.UsChartSet();
            sCharts.dt = dt;
            sCharts.sTitle = "";
            sCharts.sConfigCName = UsParam.sStudentFes;
            sCharts.sConfigGroupName = UsParam.sStudentsTotal;
            sCharts.sConfigGroupEN = UsParam.sStudentsCount;
            this.UsChart1.UsCharts(sCharts);
        }


        /// <summary>
        /// 查询处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // True from UsIsMoveFirstPage resets the pager to page 1 without a rebind in this
            // handler; false rebinds at the current page.
            if (this.UsIsMoveFirstPage())
            {
                this.Pager.CurrentPageIndex = 1;
            }
            else
            {
                this.BindRepeater();
            }
        }

        /// <summary>
        /// 关联连接按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton thisLink = (LinkButton)sender;
            string sAction = thisLink.ID.ToLower();//小写
            int iPageIndex = Pager.CurrentPageIndex;
            // Switch keys are lower-cased control IDs, so LnkBList, LnkBReport and LnkBExcel match
            // lnkblist, lnkbreport and lnkbexcel.
            switch (sAction)
            {
                case "lnkbadd":
                    // Page_Load empties sAddUrl on every request, so this redirect is not reached.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":

                    break;
                case "lnkbdel":
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
                    // The export uses the title and column settings from UsParam that Page_Load
                    // stored in pDefault.
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                case "lnkblist":
                    this.rptInfo.Visible = true;
                    this.UsChart1.Visible = false;
                    this.BindRepeater();
                    break;
                // The chart is made visible before the rebind so BindRepeater draws it; the list
                // link does the reverse.
                case "lnkbreport":
                    this.rptInfo.Visible = false;
                    this.UsChart1.Visible = true;
                    this.BindRepeater();
                    break;

                default: break;
            }

        }

        /// <summary>
        /// 分页改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }


        /// <summary>
        /// 重新绑定列表
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        /// <summary>
        /// 重新绑定列表
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo">表注释</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Only rebinds the list; no record is deleted.
            BindRepeater();
        }



        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the class dropdown with the classes of the selected department.
            this.UsToolsInitClassByDeptID(drpSkyCID, this.drpSkyDID.SelectedItem.Value);
        }
    }
}
