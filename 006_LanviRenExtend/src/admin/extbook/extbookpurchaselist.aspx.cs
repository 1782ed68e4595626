/*
 * Admin list page for purchase orders. Each request fills the shared pDefault settings, and the
 * first load also binds the first page of results. BindRepeater turns the filter controls into a
 * TB_ExtBookPurchase query entity, asks TB_ExtBookPurchaseService.GetList for one page, and binds
 * the repeater and pager from the returned PaginationPage. Paging and deleting end in
 * BindRepeater, and so does searching, unless the search only resets the pager to page one.
 * SkyLnkBAMD_Click routes the shared link buttons by control ID to add, delete or Excel export.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.BLL.Extend.extbook;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extbook
{
    /// <summary>
    /// extbookpurchaselist 列表页
    /// </summary>
    public partial class extbookpurchaselist : BasePageV5
    {
        /// <summary>
        /// One service and one query entity per page instance. BindRepeater refills the entity's
        /// filter fields on every call, so no filter from an earlier request carries over.
        /// </summary>
        TB_ExtBookPurchaseService TB_ExtBookPurchaseSer = new TB_ExtBookPurchaseService();
        TB_ExtBookPurchase _TB_ExtBookPurchase = new TB_ExtBookPurchase();
        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //---页面标准按钮权限控制--------------------------------------------
            pDefault.sSize = "20";
            // These settings are assigned before the IsPostBack check, so postback handlers such
            // as SkyLnkBAMD_Click find sAddUrl, the Excel lists and sTName filled in. The Excel
            // title and field lists are matched by position: seven titles to seven fields.
            pDefault.sTInfo = "extbookpurchase";
            pDefault.sAddUrl = "extbookpurchasemanager.aspx";
            // ----列表中显示的列名称----------
            pDefault.sExcelTitle = "采购单编号,采购单名称,采购日期,采购总价,采购册数,采购人,供应商";
            // ----列表中显示的数据库字段----------
            pDefault.sExcelValue = "BPID,BPName,BPDate,BPAllPrice,BPBCount,UserID,SDDetail";
            //-----------------------------------
            pDefault.sTName = _TB_ExtBookPurchase.GetType().Name;
            //默认编辑页面
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                BindRepeater();
                // Adds a browser confirm dialog to LnkBAdd1. Returning false from onclick stops
                // the postback when the user cancels.
                LnkBAdd1.Attributes.Add("onclick", "return confirm('确认?')");
            }
        }

        /// <summary>
        /// 绑定Repeater、Pager(分页类)
        /// </summary>
        protected override void BindRepeater()
        {
            // Text filters are trimmed and passed through UsToolsBadCharSQL. The two drop-down
            // values are copied as they are, so both lists must hold at least one item, or
            // SelectedItem is null.
            _TB_ExtBookPurchase.sBPID = UsToolsBadCharSQL(txtBPID.Text.Trim());
            _TB_ExtBookPurchase.sBPName = UsToolsBadCharSQL(txtBPName.Text.Trim());
            _TB_ExtBookPurchase.sBPDate = UsToolsBadCharSQL(txtBPDate.Text.Trim());
            _TB_ExtBookPurchase.sUserID = drpUserID.SelectedItem.Value.ToString();
            _TB_ExtBookPurchase.sSDDetail = drpSDDetail.SelectedItem.Value.ToString();
            PaginationPage _PaginationPage = new PaginationPage();
            _PaginationPage.iPageIndex = Pager.CurrentPageIndex;
            _PaginationPage.iPageSize = Pager.PageSize;
            // The page index and size come from the pager. SkySortInit then adds the sort settings
            // before the query runs.
            SkySortInit(ref _PaginationPage);

            int iReturn = TB_ExtBookPurchaseSer.GetList(_TB_ExtBookPurchase, ref _PaginationPage);
            // GetList returns 0 on success. On any other value, the repeater and pager keep what
            // they showed before.
            if (iReturn == 0)
            {
                Pager.RecordCount = _PaginationPage.iRecordCount;
                rptInfo.DataSource = _PaginationPage.dt;
                rptInfo.DataBind();
                // Keeps the SQL text of the current query in view state under "vState_GetSQL" for
                // later postbacks.
                this.ViewState["vState_GetSQL"] = _PaginationPage.sSQL;
            }
        }

        /// <summary>
        /// 查询按钮事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage returns true, this handler only moves the pager back to page
            // 1 and does not call BindRepeater itself. Otherwise it rebinds the current page with
            // the new filters.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        /// <summary>
        /// 成员 SkyLnkBAMD_Click 事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton _LinkButton = (LinkButton)sender;
            // The switch keys on the lowercased control ID, so LnkBAdd, LnkBDelete and LnkBExcel
            // all map to lowercase case labels.
            string sName = _LinkButton.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;
            switch (sName)
            {
                case "lnkbadd":
                    // Redirects only when an add URL is set. Here that is
                    // extbookpurchasemanager.aspx.
                    if (pDefault.sAddUrl != "") Response.Redirect(pDefault.sAddUrl);
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    // Exports using the parallel title and field lists set in Page_Load, with
                    // sTInfo as the export name.
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }

        /// <summary>
        /// pager Change 事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        /// <summary>
        /// 删除列表
        /// </summary>
        protected void UsDeleteList()
        {
            // sTName is the entity's type name, "TB_ExtBookPurchase", and sTInfo is
            // "extbookpurchase".
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        /// <summary>
        /// 删除列表
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo">提示概要</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            //删除选中list
            UsDeleteList(Us.FrameWork.FuncID.extbookpurchaselist, sTName, sLogInfo, rptInfo);
            // Rebinds after deleting, so the repeater and record count no longer include the
            // removed rows.
            BindRepeater();
        }
    }
}
