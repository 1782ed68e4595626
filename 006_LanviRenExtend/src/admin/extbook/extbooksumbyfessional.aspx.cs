/*
 * Admin page that shows inbound, outbound and remaining counts per major, as a paged repeater or
 * as a chart, with Excel export. It is filtered by two text boxes and a dropdown filled by
 * UsToolsInitDepartmentInfo. On the first request Page_Load calls SkyIsGoFunction, fills the
 * dropdown, then binds; pDefault is set on every request. Every handler that changes the view ends
 * in BindRepeater, which calls GetListSumByFessional, and UsChart1.Visible decides whether a chart
 * is drawn from the same rows.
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
    /// 按专业分类统计 
    /// </summary>
    public partial class extbooksumbyfessional : BasePageV5
    {
        #region 对象实体 
        /// <summary>
        /// The model's filter fields are overwritten at the start of every bind, so stale filters
        /// never reach the service.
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
            pDefault.sTInfo = "按专业分类统计";
            pDefault.sAddUrl = "";
            pDefault.sTName = tb_extbookstockModel.GetType().Name; ;
            // Six header entries line up by position with six value columns for UsExcelDataTable;
            // add or remove columns in both lists together.
            pDefault.sExcelTitle = "按专业分类统计,专业号,类型,入库量,出库量,余量";
            pDefault.sExcelValue = "rowno,cnameddcls,type,rkcount,ckcount,sycount";
            pDefault.sEditUrl = pDefault.sAddUrl;
            //首次加载
            if (!IsPostBack)
            {
                UsShowDefaultInfo();
                SkyIsGoFunction(SkyRegisterModel.教材管理系统27);
                // Filling the dropdown must come before BindRepeater, which dereferences
                // drpSkyDID.SelectedItem; an empty list leaves it null and the bind throws.
                UsToolsInitDepartmentInfo(drpSkyDID);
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
            // Text box values are trimmed and filtered through UsToolsBadCharSQL into iID and
            // sIsDel; the dropdown value goes into sISBN unchanged.
            tb_extbookstockModel.iID = UsToolsBadCharSQL(txtTrainID.Text.Trim());
            tb_extbookstockModel.sIsDel = UsToolsBadCharSQL(txtTrainName.Text.Trim());
            tb_extbookstockModel.sISBN = drpSkyDID.SelectedItem.Value;
            //分页
            PaginationPage ppg = new PaginationPage();
            ppg.iPageIndex = Pager.CurrentPageIndex;
            ppg.iPageSize = Pager.PageSize;
            // SkySortInit adds sort settings to the PaginationPage once the page index and size
            // have been copied from the pager.
            SkySortInit(ref ppg);

            // Binding happens only when this returns 0; any other value leaves the repeater, pager
            // count and chart unchanged for this request.
            int iRet = tb_extbookstockBll.GetListSumByFessional(tb_extbookstockModel, ref ppg);
            if (iRet == 0)
            {
                Pager.RecordCount = ppg.iRecordCount;
                rptInfo.DataSource = ppg.dt;
                rptInfo.DataBind();
                // The query text is stored in ViewState under sSQL so it is available on later
                // postbacks.
                ViewState["sSQL"] = ppg.sSQL;
                //判断是否返回统计图件
                if (UsChart1.Visible == false)
                {
                    // List mode returns here, with only the repeater bound.
                    return;
                }
                //报表统计
                UsChartSet tb_enchartmodel = new UsChartSet();
                tb_enchartmodel.dt = ppg.dt;
                tb_enchartmodel.sTitle = "";
                tb_enchartmodel.sConfigCName = "按专业分类统计";
                tb_enchartmodel.sConfigGroupName = "专业号,入库量,出库量";
                // Labels and columns pair by position: 专业号→cnameddcls, 入库量→rkcount, 出库量→ckcount;
                // type and sycount are left out of the chart.
                tb_enchartmodel.sConfigGroupEN = "cnameddcls,rkcount,ckcount";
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
            // A true result only resets the pager to page 1 and skips binding here; a false result
            // rebinds at once with the new filters.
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
            // The cast means only LinkButtons can use this handler; the lowercased ID picks the
            // branch.
            LinkButton lnkbtn = (LinkButton)sender;
            string sID = lnkbtn.ID.ToLower();
            int iOldPageIndex = Pager.CurrentPageIndex;
            switch (sID)
            {
                case "lnkbadd":
                    // With sAddUrl set to an empty string in Page_Load, no redirect occurs.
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
                    rptInfo.Visible = true;
                    UsChart1.Visible = false;
                    BindRepeater();
                    break;
                case "lnkbreport":
                    // The chart is shown before BindRepeater is called, since BindRepeater charts
                    // the rows only while UsChart1.Visible is true.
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
            // Rebinds the newly selected page with the current text box and dropdown values.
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
            // Both arguments are ignored; only a rebind of the current page happens.
            BindRepeater();
        }
        #endregion
    } 
}
