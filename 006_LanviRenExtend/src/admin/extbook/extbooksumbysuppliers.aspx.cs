/*
 * Shows a per-supplier summary of book stock, either as a paged table or as a chart, and can
 * export it to Excel. Every rebind goes through BindRepeater. It copies the search boxes into the
 * shared m_BookSuppliers filter and asks TB_ExtBookStockService.GetListSumBySuppliers for one page
 * of rows. It then binds them to rptInfo and, when UsChart1 is visible, passes the same DataTable
 * to ChartCreat. Page_Load sets the pDefault page settings on every request but binds only on the
 * first load; after that the search button, the pager and the link buttons trigger each rebind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.BLL.Extend.extbook;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extbook
{
    public class extbooksumbysuppliers : BasePageV5
    {
        /// <summary>
        /// Created with each page instance and used only for the grouped supplier query in
        /// BindRepeater.
        /// </summary>
        TB_ExtBookStockService dbHandler = new TB_ExtBookStockService();
        /// <summary>
        /// Shared filter entity: Page_Load takes its type name for pDefault.sTName, and
        /// BindRepeater overwrites its search fields on every bind.
        /// </summary>
        protected TB_ExtBookSuppliers m_BookSuppliers = new TB_ExtBookSuppliers();

        protected Literal litregscript;
        protected HtmlForm Form1;
        protected extbooksum extbooksum;
        protected TextBox txtUserID;
        protected TextBox txtCName;
        protected TextBox txtCUser;
        protected TextBox txtCTel;
        protected TextBox txtCreateDate;
        protected Button btnSearch;
        protected LinkButton LnkBList;
        protected LinkButton LnkBReport;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected UsChart UsChart1;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The pDefault settings are reassigned on every request, postbacks included, so they
            // are in place before any event handler reads them.
            pDefault.sTInfo = "供应商报表";
            pDefault.sAddUrl = "";
            pDefault.sTName = m_BookSuppliers.GetType().Name;

            //导出
            pDefault.sExcelTitle = "序号^供应商CODE^名称^联系人^联系电话^图书种类小计^图书数量小计^纸质合计";
            // Caret-separated result-table column names to export, in the same order as the
            // headings in sExcelTitle.
            pDefault.sExcelValue = "No^sUserID^sCName^sCUser^sCTel^iKindsTotal^iCountTotal^iPaperTotal";

            // With sAddUrl empty, the add and edit targets are both empty, so the add case in
            // SkyLnkBAMD_Click does not redirect.
            pDefault.sEditUrl = pDefault.sAddUrl;

            #region 非回发数据绑定
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();  //前端默认
                this.BindRepeater();
            }
            #endregion
        }

        protected override void BindRepeater()
        {
            #region 参数

            // Each box is trimmed before it is used as a filter, so a box holding only spaces
            // gives an empty filter value.
            m_BookSuppliers.sUserID = this.UsToolsBadCharSQL(txtUserID.Text.Trim());
            m_BookSuppliers.sCName = this.UsToolsBadCharSQL(txtCName.Text.Trim());
            m_BookSuppliers.sCUser = this.UsToolsBadCharSQL(txtCUser.Text.Trim());
            m_BookSuppliers.sCTel = this.UsToolsBadCharSQL(txtCTel.Text.Trim());

            #endregion

            #region 赋值分页组件，绑定 repeater with pagination.
            PaginationPage pp = new PaginationPage();
            // The pager keeps its page index and size across postbacks; the service fills pp with
            // the page rows, the total count and the SQL it ran.
            pp.iPageIndex = this.Pager.CurrentPageIndex;
            pp.iPageSize = this.Pager.PageSize;
            this.SkySortInit(ref pp);  //排序的初始化

            int iresult = dbHandler.GetListSumBySuppliers(m_BookSuppliers, ref pp);

            // Only a result of 0 rebinds; any other value leaves the table, the pager count and
            // the chart as they were.
            if (iresult == 0)
            {
                Pager.RecordCount = pp.iRecordCount;
                rptInfo.DataSource = pp.dt;
                rptInfo.DataBind();
                this.ViewState["sSQL"] = pp.sSQL; //储存sql到ViewState

                // This return skips the chart when the table view is active. SkyLnkBAMD_Click sets
                // this visibility before it rebinds.
                if (!UsChart1.Visible)
                    return;
                //图表
                ChartCreat(pp.dt);
            }
            #endregion
        }

        /// <summary>
        /// 图表
        /// </summary>
        /// <param name="dt"></param>
        private void ChartCreat(DataTable dt)
        {
            UsChartSet usChartSet = new UsChartSet();

            #region 赋值
            usChartSet.dt = dt;
            usChartSet.sTitle = "";
            usChartSet.sConfigCName = "caption";
            // Chart groups are labelled from the sCName column and keyed by the sUserID column of
            // the same rows the table shows.
            usChartSet.sConfigGroupName = "sCName";
            usChartSet.sConfigGroupEN = "sUserID";
            #endregion

            UsChart1.UsCharts(usChartSet);
        }

        #region 查询及按钮单击事件
        /// <summary>
        /// 查询单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //查询时，重置为第一页--加入页码判断
            if (this.UsIsMoveFirstPage())
                Pager.CurrentPageIndex = 1; //么有前往操作，查询按钮按下时执行[第一页]按钮单击事件

            else
                this.BindRepeater();
        }

        /// <summary>
        /// 新增、编辑、删除等LinkButton单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton objLnkButton = (LinkButton)sender;
            // Lowercasing lets control IDs such as LnkBList match the lowercase case labels; an ID
            // that matches no case does nothing.
            string portalButton = objLnkButton.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;
            switch (portalButton)
            {
                case "lnkbadd":  //添加
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":  //编辑
                    break;
                case "lnkbdelete":  //删除
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":  //Excel导出
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                case "lnkblist":  //列表导出
                    // Visibility has to be set before BindRepeater, because BindRepeater checks
                    // UsChart1.Visible to decide whether to draw the chart.
                    rptInfo.Visible = true;
                    UsChart1.Visible = false;
                    this.BindRepeater();
                    break;
                case "lnkbreport":  //图表导出
                    rptInfo.Visible = false;
                    UsChart1.Visible = true;
                    this.BindRepeater();
                    break;
            }
        }

        /// <summary>
        /// 分页组件单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // Rebinds with the page index the pager now holds and the current contents of the
            // search boxes.
            this.BindRepeater();
        }

        protected void UsDeleteList()
        {
            this.UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // This overload only rebinds the current page with the current filters.
            this.BindRepeater();
        }
        #endregion
    }
}
