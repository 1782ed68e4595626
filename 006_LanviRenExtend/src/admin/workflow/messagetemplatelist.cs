/*
 * Shows message templates in a paged repeater, filtered by code and name, with toolbar actions to
 * add, delete and export to Excel. Page_Load fills the shared pDefault settings on every request,
 * and on the first request it shows the defaults and binds the list. BindRepeater copies the
 * trimmed filter boxes into ent, asks entService for one page, and rebinds only when the service
 * returns 0. Page changes and deletes both end in BindRepeater, so whatever is in the filter boxes
 * applies to them too.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using System.Web.Services;
using Us.Entity;
using Us.BLL;
using Us.BLL.Extend;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;
using Wuqi.Webdiyer;

namespace LanviRen.Extend.admin.workflow
{
    public class messagetemplatelist : BasePageV5
    {
        /// <summary>
        /// ent is reused as the search filter in BindRepeater, and its class name becomes the table
        /// name that delete uses.
        /// </summary>
        TB_MessageTemplateService entService = new TB_MessageTemplateService();
        TB_MessageTemplate ent = new TB_MessageTemplate();

        protected HtmlForm Form1;
        protected TextBox txtMTID;
        protected TextBox txtMTName;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            // These settings are assigned on every request, postbacks included, so the toolbar
            // handlers below can read them.
            pDefault.sSize = "10";

            pDefault.sTInfo = "信息列表";
            pDefault.sAddUrl = "messagetemplatemanager.aspx?type=Add";

            // Titles and field names are listed in the same order, so "编码" goes with sMTID. Add
            // or remove entries in both strings together.
            pDefault.sExcelTitle = "编码|名称|";
            pDefault.sExcelValue = "sMTID|sMTName|";

            // Evaluates to "TB_MessageTemplate", the name passed on to base.UsDeleteList.
            pDefault.sTName = ent.GetType().Name;
            // Edit points at the add URL, but the lnkbedit case in SkyLnkBAMD_Click does nothing
            // with it.
            pDefault.sEditUrl = pDefault.sAddUrl;
            // Only the first request binds here; on later requests, search, paging and delete
            // rebind through their handlers.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                BindRepeater();
            }

        }
        protected override void BindRepeater()
        {
            // Filter text is trimmed and passed through UsToolsBadCharSQL before it is set on the
            // entity.
            ent.sMTID = UsToolsBadCharSQL(txtMTID.Text.Trim());
            ent.sMTName = UsToolsBadCharSQL(txtMTName.Text.Trim());
            
            PaginationPage pPage = new PaginationPage();
            // The pager's current index and size choose the page, and SkySortInit then adds the
            // sort settings to pPage.
            pPage.iPageIndex = Pager.CurrentPageIndex;
            pPage.iPageSize = Pager.PageSize;
            SkySortInit(ref pPage);
            // GetList fills pPage by ref with the record count, table and SQL. Only a return of 0
            // rebinds, so any other value leaves the repeater and pager showing their previous
            // data.
            long l = entService.GetList(ent, ref pPage);
            if (l == 0)
            {
                Pager.RecordCount = pPage.iRecordCount;
                rptInfo.DataSource = pPage.dt;
                rptInfo.DataBind();
                // The SQL for this query goes into ViewState under a shared key so it is still
                // there on the next postback.
                ViewState[SkyKeyVal.sSkyBindRepeaterSQL] = pPage.sSQL;

            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, this only resets the pager to page 1 and does not
            // call BindRepeater itself. Otherwise the list is rebound at the current page with the
            // new filters.
            if (this.UsIsMoveFirstPage()) { Pager.CurrentPageIndex = 1; }
            else
            {
                BindRepeater();
            }

        }
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // The ID is lower-cased, so the control "LnkBAdd" matches the case "lnkbadd". A sender
            // that isn't a LinkButton throws InvalidCastException.
            LinkButton lnk = (LinkButton)sender;//LinkButton
            String sTag = lnk.ID.ToLower();//修改\删除\添加
            int iCurrentPageIndex = Pager.CurrentPageIndex;
            switch (sTag)
            {
                case "lnkbadd":
                    // The redirect needs a non-empty add URL, and Page_Load always sets one.
                    if (pDefault.sAddUrl != "") { Response.Redirect(pDefault.sAddUrl); }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    // Delete runs through the overload chain below and then rebinds the list.
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
                    // The export takes its columns from the paired title and value strings and
                    // uses sTInfo as its caption.
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }


        }

        /// <summary>
        /// Rebinds at the new page index using whatever is currently in the filter boxes.
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        /// <summary>
        /// Takes the table name and the log text from the pDefault values set in Page_Load.
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The base class deletes using rptInfo and logs with sLogInfo. The list is then
            // rebound so it reflects the delete.
            base.UsDeleteList(FuncID.NoLimit, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
    }
}
