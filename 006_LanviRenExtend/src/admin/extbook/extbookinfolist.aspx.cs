/*
 * Lists book records with filters, paging, delete and Excel export. Page_Load fills the base
 * page's pDefault settings on every request and binds the repeater on first load. BindRepeater
 * copies the filter controls into an entity, runs the service's paged query and binds the result.
 * The search, pager and link-button handlers all end in BindRepeater or in a base-page action
 * keyed to the settings made in Page_Load.
 */
using System;
using System.Web.UI.WebControls;
using Us.FrameWork;
namespace LanviRen.Extend.admin.extbook
{
    //记录信息列表，信息包含图书信息以及页面特定信息
    public class extbookinfolist : BasePageV5
    {
        /// <summary>
        /// Query probe entity; BindRepeater overwrites its filter fields on each bind.
        /// </summary>
        Us.BLL.Extend.extbook.TB_ExtBookInfoService iTB_ExtBookInfoService;
        Us.Entity.Extend.TB_ExtBookInfo mTB_ExtBookInfo;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected TextBox txtISBN;
        protected TextBox txtBName;
        protected DropDownList drpBookPress;
        protected DropDownList drpBookHouse;
        protected TextBox txtSID;
        protected TextBox txtTypeID;
        protected DropDownList drpBookType;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        public extbookinfolist()
        {
            iTB_ExtBookInfoService = new Us.BLL.Extend.extbook.TB_ExtBookInfoService();
            mTB_ExtBookInfo = new Us.Entity.Extend.TB_ExtBookInfo();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "100%";
            pDefault.sTInfo = "书籍列表";
            pDefault.sAddUrl = "extbookinfomanager.aspx";
            // Titles and the value field names on the next line pair up by position, 13 each, so
            // "CaseNumber" exports sBName2 and "B" exports sIsDel.
            pDefault.sExcelTitle = "ISBN|CaseNumber|TypeID|SortID|BName|Price|Place|Press|BookCase|Used|B|Unused|C";
            pDefault.sExcelValue = "sISBN|sBName2|sTypeID|sSID|sBName|sBookPrice|sPlace|sBookPress|sBookCase|sUsed|sIsDel|sUnused|sBookInfo";
            pDefault.sTName = mTB_ExtBookInfo.GetType().Name;
            // Copied before the query string is appended below, so the edit URL carries no
            // parameters.
            pDefault.sEditUrl = pDefault.sAddUrl;
            string sType = Request.Params[skysession.sType] ?? "";
            string sTValue = Request.Params["sTValue"] ?? "";
            // The incoming type and value are forwarded, e.g. type "5" and value "x" give
            // extbookinfomanager.aspx?…=5&…=x.
            pDefault.sAddUrl += "?"+skysession.sType+"=" + sType + "&"+skysession.sTValue+"=" + sTValue;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // Prefills the type filter from the query string so the first bind is already
                // filtered by it.
                txtTypeID.Text = sType;
                BindRepeater();
            }
        }
        protected override void BindRepeater()
        {
            // Text box filters pass through UsToolsBadCharSQL; dropdown values are taken as
            // selected.
            mTB_ExtBookInfo.sISBN = UsToolsBadCharSQL(txtISBN.Text.Trim());
            mTB_ExtBookInfo.sBName = UsToolsBadCharSQL(txtBName.Text.Trim());
            mTB_ExtBookInfo.sBookPress = drpBookPress.SelectedItem.Value.ToString();
            mTB_ExtBookInfo.sSID = UsToolsBadCharSQL(txtSID.Text.Trim());
            mTB_ExtBookInfo.sTypeID = UsToolsBadCharSQL(txtTypeID.Text.Trim());
            mTB_ExtBookInfo.sBookType = drpBookType.SelectedItem.Value.ToString();
            mTB_ExtBookInfo.sBookHouse = drpBookHouse.SelectedItem.Value.ToString();
            PaginationPage page = new PaginationPage();
            page.iPageIndex = Pager.CurrentPageIndex;
            page.iPageSize = Pager.PageSize;
            // The page object goes through SkySortInit by reference before the query runs.
            SkySortInit(ref page);
            int ir = iTB_ExtBookInfoService.GetList(mTB_ExtBookInfo, ref page);
            // Only a zero return binds; otherwise the repeater keeps its previous data.
            if (ir == 0)
            {
                Pager.RecordCount = page.iRecordCount;
                rptInfo.DataSource = page.dt;
                rptInfo.DataBind();
                // The generated query text is kept in ViewState across postbacks.
                this.ViewState["sql"] = page.sSQL;
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When the base page asks to restart paging, only the page index is reset; otherwise
            // the current page is rebound.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton iLinkButton = (LinkButton)sender;
            // Lowercased ID is compared with the UsTools action names; the edit case does nothing.
            string sLinkButtonID = iLinkButton.ID.ToLower();
            int iCurrentPageIndex = Pager.CurrentPageIndex;
            switch (sLinkButtonID)
            {
                case UsTools.sAdd:
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case UsTools.sEdit:
                    break;
                case UsTools.sDelete:
                    UsDeleteList();
                    break;
                case UsTools.sExcel:
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }
        protected void Pager_PageChanged(object sender, EventArgs e)
        { 
            BindRepeater();
        }
 
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The repeater is handed to the base delete and the list is rebound afterwards so
            // removed rows disappear.
            base.UsDeleteList(FuncID.TB_ExtBookInfo删除, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
    }
}
