/*
 * Admin page that shows inbound, outbound and remaining counts per book, filtered by ISBN and name
 * text. It can show them as a paged repeater or as a chart, and can export them to Excel.
 * Page_Load fills the shared pDefault settings on every request and binds only on the first
 * request. Search, page change, the list/report toggle and the delete stub all end in
 * BindRepeater, which queries TB_ExtBookStockService with the current text boxes and pager state.
 * UsChart1.Visible decides whether BindRepeater also draws a chart from the same page of rows.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extbook;
using Us.Entity.Extend;
using Us.Entity;
using Us.FrameWork.WebTools;
using Wuqi.Webdiyer;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extbook
{
    /// <summary>
    /// 按图书关键字统计 
    /// </summary>
    public partial class extbooksumbybook : BasePageV5
    {
        #region 对象实体 
        /// <summary>
        /// The service and model live for one page instance; BindRepeater overwrites the model's
        /// filter fields before every query, so the current text box contents are always used.
        /// </summary>
        TB_ExtBookStockService tb_extbookstockBll = new TB_ExtBookStockService();
        TB_ExtBookStock tb_extbookstockModel = new TB_ExtBookStock();
        #endregion

        #region 初始化 
        /// <summary>
        /// 初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //初始化默认
            pDefault.sTInfo = "按图书关键字统计";
            pDefault.sAddUrl = "";
            pDefault.sTName = tb_extbookstockModel.GetType().Name;
            // Both lists hold seven comma-separated entries in the same order and go to
            // UsExcelDataTable together, so adding or removing a column means editing both.
            pDefault.sExcelTitle = "按图书关键字统计,ISBN,名称,作者,入库量,出库量,余量";
            pDefault.sExcelValue = "rowno,ISBN,cname,cauth,rkcount,ckcount,sycount";
            pDefault.sEditUrl = pDefault.sAddUrl;
            //首次加载
            if (!IsPostBack)
            {
                // Runs only when the request is not a postback; on postbacks the event handlers
                // below do the rebinding.
                UsShowDefaultInfo();
                BindRepeater();
            }
        }
        #endregion

        #region 绑定数据 
        /// <summary>
        /// 绑定数据 
        /// </summary>
        protected override void BindRepeater()
        {
            // Filters are read from the text boxes at bind time, trimmed, and passed through
            // UsToolsBadCharSQL; the name box's text goes into sIsDel.
            tb_extbookstockModel.sISBN = UsToolsBadCharSQL(txtISBN.Text.Trim());
            tb_extbookstockModel.sIsDel = UsToolsBadCharSQL(txtCName.Text.Trim());
            
            //分页
            PaginationPage ppg = new PaginationPage();
            ppg.iPageIndex = Pager.CurrentPageIndex;
            ppg.iPageSize = Pager.PageSize;
            // The page index and size come from the pager, and SkySortInit then adds sort settings
            // to the same PaginationPage before the query runs.
            SkySortInit(ref ppg);

            // Only a return of 0 rebinds; any other value leaves the repeater, the pager's record
            // count and the chart as they were for this request.
            int iRet = tb_extbookstockBll.GetListSumByBook(tb_extbookstockModel, ref ppg);
            if (iRet == 0)
            {
                Pager.RecordCount = ppg.iRecordCount;
                rptInfo.DataSource = ppg.dt;
                rptInfo.DataBind();
                // The query text is kept in ViewState under sSQL so it is carried across
                // postbacks.
                ViewState["sSQL"] = ppg.sSQL;
                //判断是否返回统计图件
                if (UsChart1.Visible == false)
                {
                    // In list mode the method stops here, after the repeater is bound.
                    return;
                }
                //报表统计
                UsChartSet tb_enchartmodel = new UsChartSet();
                tb_enchartmodel.dt = ppg.dt;
                tb_enchartmodel.sTitle = "";
                tb_enchartmodel.sConfigCName = "按图书关键字统计";
                // Labels and column names pair by position: ISBN→ISBN, 入库量→rkcount, 出库量→ckcount;
                // sycount is shown in the list but not charted.
                tb_enchartmodel.sConfigGroupName = "ISBN,入库量,出库量";
                tb_enchartmodel.sConfigGroupEN = "ISBN,rkcount,ckcount";
                UsChart1.UsCharts(tb_enchartmodel);
            }
        }
        #endregion

        #region 检索
        /// <summary>
        /// 按条件检索
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            Boolean bMove = UsIsMoveFirstPage();
            // A true result only resets the pager to page 1 and BindRepeater is not called in this
            // branch; otherwise the grid is rebound directly with the new filters.
            if (bMove == true)
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        #endregion

        #region 顶部按钮
        /// <summary>
        /// 顶部按钮
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // The cast allows only LinkButtons to be wired here; the lowercased ID picks the
            // action, for example LnkBReport becomes lnkbreport.
            LinkButton lnkbtn = (LinkButton)sender;
            string sID = lnkbtn.ID.ToLower();
            int iOldPageIndex = Pager.CurrentPageIndex;
            switch (sID)
            {
                case "lnkbadd":
                    // Page_Load sets sAddUrl to an empty string, so this redirect happens only if
                    // that setting is changed.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbiports":
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                case "lnkblist":
                    // Visibility is set before BindRepeater because BindRepeater reads
                    // UsChart1.Visible to decide whether to build the chart.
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

        #region 分页切换
        /// <summary>
        /// 分页切换
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // Rebinds using the pager's new CurrentPageIndex and whatever the text boxes hold now.
            BindRepeater();
        }
        #endregion

        #region 删除记录(已停用)
        /// <summary>
        /// 删除记录
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Ignores both arguments and only rebinds the current page.
            BindRepeater();

        }
        #endregion
    }
}
