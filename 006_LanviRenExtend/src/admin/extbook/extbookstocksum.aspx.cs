/*
 * Shows book stock totals, filtered by ISBN and a second text box, either as a paged table or as a
 * chart. Page_Load sets read-only pDefault values with an empty add URL; on the first request it
 * shows the permission notice, calls SkyIsGoFunction with SkyRegisterModel.教材管理系统27, then binds.
 * BindRepeater queries GetListSum, fills the repeater and pager, and draws the chart from the same
 * rows when the chart is visible. The report and list links switch which of the two is visible and
 * rebind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extbook;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookstocksum : BasePageV5
    {
        /// <summary>
        /// The entity carries the search filter into GetListSum.
        /// </summary>
        TB_ExtBookStockService bll = new TB_ExtBookStockService();
        TB_ExtBookStock entity = new TB_ExtBookStock();

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = UserAuthority.sFuncOnlyRead;
            // Because this is empty, the lnkbadd case never redirects, and sEditUrl copies the
            // same empty value.
            pDefault.sAddUrl = "";
            pDefault.sTName = entity.GetType().Name;
            pDefault.sExcelTitle = UserAuthority.sFuncOnlyRead;
            pDefault.sExcelValue = UserAuthority.sFuncOnlyRead;
            pDefault.sEditUrl = pDefault.sAddUrl;

            //加载时调用///
            if (!Page.IsPostBack)
            {
                //提示是否有权限删除,修改,增加
                UsShowDefaultInfo();
                SkyIsGoFunction(SkyRegisterModel.教材管理系统27);
                //加载函数
                BindRepeater();
            }
        }
        /// <summary>
        /// 绑定数据列表
        /// </summary>
        protected override void BindRepeater()
        {
            entity.sISBN = UsToolsBadCharSQL(txtISBN.Text.Trim());
            // The second search box fills sIsDel; both texts are trimmed and cleaned by
            // UsToolsBadCharSQL.
            entity.sIsDel = UsToolsBadCharSQL(txtCName.Text.Trim());

            PaginationPage pOut = new PaginationPage();
            pOut.iPageIndex = Pager.CurrentPageIndex;
            pOut.iPageSize = Pager.PageSize;
            SkySortInit(ref pOut);
            // A non-zero result skips both the table and the chart update.
            int i = bll.GetListSum(entity, ref pOut);
            if (i == 0)
            {
                Pager.RecordCount = pOut.iRecordCount;
                rptInfo.DataSource = pOut.dt;
                rptInfo.DataBind();
                this.ViewState["uszd"] = pOut.sSQL;
                //图表/////////////////////////
                if (UsChart1.Visible)
                    UsChartOut(pOut.dt);
            }
        }
        /// <summary>
        /// 图表
        /// </summary>
        /// <param name="dt"></param>
        private void UsChartOut(DataTable dt)
        {
            // Title left blank. The axis and series labels come from the resource keys below.
            UsChartSet UCS = new UsChartSet();
            UCS.dt = dt;
            UCS.sTitle = "";
            UCS.sConfigCName = GetExtResources("C_ISBN");
            UCS.sConfigGroupName = GetExtResources("G_C_Count");
            UCS.sConfigGroupEN = GetExtResources("G_C_EN_Count");
            UsChart1.UsCharts(UCS);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //判断是否上移到第一页
            if (UsIsMoveFirstPage())
            {
                // This branch only resets the page index and does not call BindRepeater itself.
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        /// <summary>
        /// 批量处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton LnkTemp = (LinkButton)sender;
            string sQuest = LnkTemp.ID.ToLower();
            int PageIndex = Pager.CurrentPageIndex;
            switch (sQuest)
            {
                case "lnkbadd"://新增
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete"://删除
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                case "lnkbreport":
                    // Visibility is set before BindRepeater because BindRepeater checks
                    // UsChart1.Visible to decide whether to draw; lnkbreport shows the table and
                    // hides the chart.
                    rptInfo.Visible = true;
                    UsChart1.Visible = false;
                    BindRepeater();
                    break;
                case "lnkblist":
                    // lnkblist does the reverse: it hides the table and shows the chart, which is
                    // then drawn from the rebound data.
                    rptInfo.Visible = false;
                    UsChart1.Visible = true;
                    BindRepeater();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 改变页码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        /// <summary>
        /// 删除处理
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// 删除处理
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo">日志信息</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // This overload only rebinds the list; it does not call the base delete.
            BindRepeater();
        }
    }
}
