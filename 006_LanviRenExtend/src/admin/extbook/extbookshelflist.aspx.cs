/*
 * Admin list page for book shelves, built like the purchase-order list. Each request fills the
 * shared pDefault settings, and the first load binds the first page. BindRepeater copies the
 * shelf-number, name and user text filters and the book-house drop-down into a TB_ExtBookShelf
 * query entity. It then pages through TB_ExtBookShelfService.GetList and binds rptInfo and Pager
 * from the result. Search, paging and delete lead back to BindRepeater, and SkyLnkBAMD_Click
 * routes the link buttons to add, delete or Excel export.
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
    /// extbookshelflist 列表页
    /// </summary>
    public partial class extbookshelflist : BasePageV5
    {
        /// <summary>
        /// Service and query entity for this page instance. BindRepeater overwrites every filter
        /// field of the entity on each call.
        /// </summary>
        TB_ExtBookShelfService TB_ExtBookShelfSer = new TB_ExtBookShelfService();
        TB_ExtBookShelf _TB_ExtBookShelf = new TB_ExtBookShelf();
        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //---页面标准按钮权限控制--------------------------------------------
            pDefault.sSize = "20";
            // These values are set on every request, before the IsPostBack check, so the postback
            // handlers below can read them. The four Excel titles match the four field names by
            // position.
            pDefault.sTInfo = "extbookshelf";
            pDefault.sAddUrl = "extbookshelfmanager.aspx";
            // ----列表中显示的列名称----------
            pDefault.sExcelTitle = "书架号,书架名称,书架负责人,书架放置位置";
            // ----列表中显示的数据库字段----------
            pDefault.sExcelValue = "SID,SName,SUser,BookHouse";
            //-----------------------------------
            pDefault.sTName = _TB_ExtBookShelf.GetType().Name;
            //默认编辑页面
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // Only the first load binds here. Later binds come from search, paging or delete.
                BindRepeater();
            }
        }

        /// <summary>
        /// 绑定Repeater、Pager(分页类)
        /// </summary>
        protected override void BindRepeater()
        {
            // Text filters are trimmed and passed through UsToolsBadCharSQL. The book-house value
            // is taken from the selected drop-down item, so drpBookHouse must hold at least one
            // item.
            _TB_ExtBookShelf.sSID = UsToolsBadCharSQL(txtSID.Text.Trim());
            _TB_ExtBookShelf.sSName = UsToolsBadCharSQL(txtSName.Text.Trim());
            _TB_ExtBookShelf.sSUser = UsToolsBadCharSQL(txtSUser.Text.Trim());
            _TB_ExtBookShelf.sBookHouse = drpBookHouse.SelectedItem.Value;
            PaginationPage _PaginationPage = new PaginationPage();
            _PaginationPage.iPageIndex = Pager.CurrentPageIndex;
            _PaginationPage.iPageSize = Pager.PageSize;
            // The page index and size come from the pager, and SkySortInit adds the sort settings.
            SkySortInit(ref _PaginationPage);

            int iReturn = TB_ExtBookShelfSer.GetList(_TB_ExtBookShelf, ref _PaginationPage);
            // A nonzero return leaves the repeater and pager as they were.
            if (iReturn == 0)
            {
                Pager.RecordCount = _PaginationPage.iRecordCount;
                rptInfo.DataSource = _PaginationPage.dt;
                rptInfo.DataBind();
                // Stores the query's SQL text in view state for later postbacks.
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
            // When UsIsMoveFirstPage is true, this handler only resets the pager to page 1.
            // Otherwise it rebinds right away with the new filters.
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
            // Lowercasing the control ID lets LnkBAdd, LnkBDelete and LnkBExcel match the
            // lowercase case labels.
            string sName = _LinkButton.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;
            switch (sName)
            {
                case "lnkbadd":
                    // Redirects to extbookshelfmanager.aspx when the add URL is set.
                    if (pDefault.sAddUrl != "") Response.Redirect(pDefault.sAddUrl);
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    // Exports the columns named in sExcelValue under the headings in sExcelTitle.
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
            // Passes "TB_ExtBookShelf" (the entity's type name) and "extbookshelf" as table name
            // and log text.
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
            // Rebinding after the delete refreshes the repeater rows and the pager's record count.
            BindRepeater();
        }
    }
}
