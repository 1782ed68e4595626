/*
 * Shows per-department work totals for the period chosen in drpDateID, either as a paged table or
 * as a chart. BindRepeater builds a TB_WorkScore filter from the department box, the user box and
 * the selected period, then calls GetListDept with the pager settings. On a result of 0 it binds
 * the table and, when UsChart1 is visible, draws the same DataTable through UsCharsB. The list and
 * report buttons switch visibility between the repeater and the chart and rebind. Excel export
 * puts the selected period's text before the caption.
 */
using Us.Entity;
using Us.FrameWork;
using Us.BLL.work;
using LanviRen;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Wuqi.Webdiyer;

namespace LanviRen.admin.work
{
    public partial class worksumdept : UserBasePage
    {
        TB_WorkScoreService TB_WorkScoreService = new TB_WorkScoreService();
        TB_WorkScore TB_WorkScore = new TB_WorkScore();

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "部门工作量统计";
            pDefault.sAddUrl = "";
            // GetType().Name gives "TB_WorkScore".
            pDefault.sTName = TB_WorkScore.GetType().Name;
            // Seven captions matching the seven columns in sExcelValue, in the same order.
            pDefault.sExcelTitle = "部门,完成工作计划数,工作计划设置数,完成目标数,剩余目标数,消费积分,总得分";
            pDefault.sExcelValue = "DeptFullName,PlanFinish,PlanCount,PPlanFinish,PPlanNoDo,CostScore,SumScore";
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (this.Page.IsPostBack == false)
            {
                base.UsShowDefaultInfo();
                // Fills the period list on the first load only; view state keeps its items on
                // postback.
                UsToolsInitDate(drpDateID, false);
                BindRepeater();
            }//End Postback
        }//End Page_Load事件

       protected override void BindRepeater()
        {
            // The text of the department-name box is stored in sDeptID.
            TB_WorkScore.sDeptID = this.UsToolsBadCharSQL(txtDeptName.Text.Trim());
            TB_WorkScore.sUserID = this.UsToolsBadCharSQL(txtUserID.Text.Trim());
            // SelectedItem is null when drpDateID has no items, so this line needs the list filled
            // by UsToolsInitDate.
            TB_WorkScore.sDateID = this.drpDateID.SelectedItem.Value.Trim();
            //必须的分页信息
            PaginationPage PaginationPage = new PaginationPage();
            PaginationPage.iPageIndex = Pager.CurrentPageIndex;
            PaginationPage.iPageSize = Pager.PageSize;
            SkySortInit(ref PaginationPage);
            //调用类里方法
            int iResult = TB_WorkScoreService.GetListDept(TB_WorkScore, ref PaginationPage);
            //获取结果赋值
            if (iResult == 0)
            {
                Pager.RecordCount = PaginationPage.iRecordCount;
                rptInfo.DataSource = PaginationPage.dt;
                rptInfo.DataBind();
                this.ViewState["sSQLList"] = PaginationPage.sSQL;
                // Only the visible view gets drawn. The list and report cases set visibility
                // before calling BindRepeater, so the chart is built from the rows just fetched.
                if (UsChart1.Visible) {
                    //绘制部门统计表
                    UsCharsB(PaginationPage.dt);
                }
            }
        }//End BindRepeater方法


        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //判断是否点击左侧分页 false 内容查询时返回首页   true 点击分页不返回首页
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                //数据绑定
                BindRepeater();
            }
        }//End btnSearch_Click事件

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton sdr = (LinkButton)sender;
            string LowerStr = sdr.ID.ToLower();
            //当前页码
            int m_pageindex = Pager.CurrentPageIndex;
            switch (LowerStr)
            {
                case "lnkbadd":
                    //执行新增操作
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);//页面转向
                    }

                    break;

                case "lnkbdelete":
                    //删除查询到的列表
                    UsDeleteList();

                    break;

                case "lnkbexcel":
                    //导出toExcel表
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, drpDateID.SelectedItem.Text + "-" + pDefault.sTInfo);
                    break;
                case "lnkblist":
                    // Visibility must change before BindRepeater, because BindRepeater decides by
                    // UsChart1.Visible whether to draw the chart.
                    UsChart1.Visible = false;
                    rptInfo.Visible = true;
                    BindRepeater();
                    break;
                // Shows the chart and hides the table; the rebind then feeds the current page's
                // rows to UsCharsB.
                case "lnkbreport":
                    UsChart1.Visible = true;
                    rptInfo.Visible = false;
                    BindRepeater();
                    break;
            }//End Switch
        }//End SkyLnkBAMD_Click事件

        /// <summary>
        /// The rebind also redraws the chart when it is visible, so the chart shows only the
        /// current page's departments.
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        #region   用来调用底层

        protected void UsDeleteList()
        {
               UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }//end UsDeleteList

        /// <summary>
        /// Deletes nothing here; it only refreshes the list and chart.
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            BindRepeater();
        }//end UsDeleteList

        #endregion


        /// <summary>
        /// 简单的扩展绘制图表
        /// </summary>
        private void UsCharsB(DataTable dt ) {
            // The chart uses the same rows as the table. DeptFullName labels the X axis, and three
            // captions are listed with three column names in the same order.
            UsChartSet UsChartSet = new UsChartSet();
            UsChartSet.dt = dt;
            UsChartSet.sTitle = "";
            UsChartSet.sConfigCName = "部门工作计划完成数,工作计划设置数,总得分";
            UsChartSet.sConfigGroupName = "DeptFullName";//X轴
            UsChartSet.sConfigGroupEN = "PlanFinish,PlanCount,SumScore";
            this.UsChart1.UsCharts(UsChartSet);
        }//End UsCharsB

    }
}
