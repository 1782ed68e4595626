/*
 * Admin page listing the lines of an extraction batch in a paged repeater, filtered by batch id,
 * ISBN, book name and a status dropdown. Page_Load fills the shared pDefault settings (titles,
 * Excel columns, URLs, table name) and, on first load only, seeds the filters from the query
 * string before binding. BindRepeater copies the filters into the ExtBookOut entity, asks
 * ExtBookOutS.GetList for one page and applies the result only on success. Paging and delete
 * rebind through BindRepeater, and the add link redirects to the URL set in Page_Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.BLL.Extend.extbook;
using Wuqi.Webdiyer;

namespace LanviRen.Extend.admin.extbook
{
    public class extbookoutmaindetaillist : BasePageV5
    {
        /// <summary>
        /// One entity is reused as the filter for every GetList call, and each bind overwrites its
        /// fields.
        /// </summary>
        TB_ExtBookOutService ExtBookOutS = new TB_ExtBookOutService();
        TB_ExtBookOut        ExtBookOut  = new TB_ExtBookOut();

        protected HtmlForm     Form1;
        protected TextBox      txtBSID;
        protected TextBox      txtISBN;
        protected TextBox      txtBName;
        protected DropDownList drpSDDetail;
        protected Button       btnSearch;
        protected LinkButton   LnkBAdd;
        protected LinkButton   LnkBEdit;
        protected LinkButton   LnkBDelete;
        protected LinkButton   LnkBExcel;
        protected Repeater     rptInfo;
        protected AspNetPager  Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize          = "600,500";
            pDefault.sTInfo         = "提取单数据 - 查看（呆滞图书提取单）";
            pDefault.sAddUrl        = "extbookoutmaindetaillist.aspx";    //添加URL
            // Title and value lists line up by position, with 14 comma-separated entries each, so
            // a column added to one needs an entry at the same place in the other.
            pDefault.sExcelTitle    = "序号,批次号,ISBN书号,书名,定价,成本总价,品种数,数量,状态,建档时间,建档人,修改时间,修改人,日志";
            pDefault.sExcelValue    = "dId,sBSID,sISBN,sBName,nBPrice,nPTotalPrice,nBCount,nBHowMany,sSDDetailName,dCrtTime,sCrtUser,dModTime,sModUser,sLogInfo";
            // Resolves to the runtime type name of the entity, which the delete helper receives as
            // its table name.
            pDefault.sTName         = ExtBookOut.GetType().Name;

            // The edit URL is copied before sAddUrl is overwritten below, so editing keeps
            // pointing at this list page while adding goes to the line manager of the batch.
            pDefault.sEditUrl       = pDefault.sAddUrl;

            // A missing bsid1 becomes an empty string, giving "extbookoutmainDetailmanager.aspx?sBSID="
            // with no value.
            string sBSID1 = Request.Params["bsid1"] == null ? "" : Request.Params["bsid1"].ToString();
            pDefault.sAddUrl = "extbookoutmainDetailmanager.aspx?sBSID=" + sBSID1;
            // Query-string filters apply only on first load, so on postback the boxes keep
            // whatever the user typed.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                this.txtBSID.Text               = sBSID1;
                this.txtISBN.Text               = Request.Params["bsid7"] == null ? "" : Request.Params["bsid7"].ToString();

                string stype8 = Request.Params["type8"] == null ? "" : Request.Params["type8"].ToString();
                if (!string.IsNullOrEmpty(stype8))
                {
                    // An empty type8 leaves the dropdown on its default selection.
                    UsToolsDrpSetDefaultValue(drpSDDetail, stype8);
                }
                BindRepeater();
            }
        }
        #region 绑定数据
        protected override void BindRepeater()
        {
            // Text filters are trimmed and passed through UsToolsBadCharSQL before reaching the
            // query entity.
            ExtBookOut.sBSID                = UsToolsBadCharSQL(this.txtBSID.Text.Trim());
            ExtBookOut.sISBN                = UsToolsBadCharSQL(this.txtISBN.Text.Trim());
            ExtBookOut.sBName               = UsToolsBadCharSQL(this.txtBName.Text.Trim());
            // Needs drpSDDetail to hold at least one item, since SelectedItem is null otherwise.
            ExtBookOut.sSDDetail            = drpSDDetail.SelectedItem.Value.ToString();
            PaginationPage pg = new PaginationPage();
            pg.iPageIndex                   = Pager.CurrentPageIndex;
            pg.iPageSize                    = Pager.PageSize;
            // SkySortInit adjusts pg by reference before the query, so its sort settings reach
            // GetList.
            SkySortInit(ref pg);
            int      iRet                   = ExtBookOutS.GetList(ExtBookOut, ref pg);
            // A nonzero return leaves the pager count, repeater rows and ViewState sort as they
            // were.
            if (iRet == 0)
            {
                this.Pager.RecordCount      = pg.iRecordCount;
                this.rptInfo.DataSource     = pg.dt;
                this.rptInfo.DataBind();
                this.ViewState["nsort"]     = pg.sSQL;
            }
        }
        #endregion
        #region 关键字 - 数据查询
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // On this branch only the page index is reset, and no direct call to BindRepeater is
            // made here.
            if (UsIsMoveFirstPage())
            {
                this.Pager.CurrentPageIndex = 1;        //从第一页开始
            }
            else
            {
                BindRepeater();
            }
        }
        #endregion
        #region 添加 - 编辑 - 删除 - Excel
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkb         = (LinkButton)sender;
            // Dispatches on the lowercased control ID, so "LnkBAdd" matches "lnkbadd", and
            // unmatched IDs do nothing.
            string     sAMD         = lnkb.ID.ToLower();
            int        iCurrPage    = this.Pager.CurrentPageIndex;                // 当前页面
            switch (sAMD)
            {
                case "lnkbadd":
                    // Page_Load runs before this handler and has set sAddUrl to the line manager
                    // URL carrying the batch id.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    // Edit does nothing on this page.
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }
        protected void Pager_PageChanged(object src, EventArgs e)
        {
            BindRepeater();
        }
        #region 统一 - 删除列表选择 - 记录
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The base helper receives FuncID.NoExist and the repeater, and the rebind afterwards
            // refreshes the list so that removed rows drop out.
            UsDeleteList(FuncID.NoExist, sTName, sLogInfo, this.rptInfo);
            BindRepeater();
        }
        #endregion
        #endregion

    }
}
