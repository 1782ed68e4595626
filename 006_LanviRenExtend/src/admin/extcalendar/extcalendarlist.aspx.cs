/*
 * Admin list page for extended calendar entries: the filter boxes fill a TB_ExtCalendar entity,
 * and TB_ExtCalendarService.GetList queries one page of it at a time into the repeater. Page_Load
 * fills pDefault on every request so that postback handlers find their URLs and titles, but it
 * binds only on the first load. Search, paging and delete all re-run BindRepeater.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL.Extend.extcalendar;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extcalendar
{
    public partial class extcalendarlist : BasePageV5
    {
        TB_ExtCalendarService bll = new TB_ExtCalendarService();
        TB_ExtCalendar entity = new TB_ExtCalendar();
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = StringTable.StringLookup.LXDs8KWgdV(80770);
            pDefault.sTInfo = StringTable.StringLookup.LXDs8KWgdV(206616);
            pDefault.sAddUrl = StringTable.StringLookup.LXDs8KWgdV(206628);
            pDefault.sExcelTitle = StringTable.StringLookup.LXDs8KWgdV(206716);
            pDefault.sExcelValue = StringTable.StringLookup.LXDs8KWgdV(206770);
            pDefault.sTName = entity.GetType().Name; 
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.BindRepeater();
            }
        }

        protected override void BindRepeater()  //-----------------------用主表绑的，也可以传DT的方式
        {
            // Text filters pass through UsToolsBadCharSQL before they are placed on the entity.
            entity.sCTitle = this.UsToolsBadCharSQL(txtCTitle.Text.Trim());
            entity.sCInfo = this.UsToolsBadCharSQL(txtCInfo.Text.Trim());
            entity.sCalType = drpCalType.SelectedItem.Value.ToString();
            // A date box keeps its text only when it parses, so an invalid date clears that filter
            // instead of failing.
            entity.dCreateDate = this.UsDateFilterText(txtBeginDate.Text.Trim());
            entity.iID = this.UsDateFilterText(txtEndDate.Text.Trim());
            Us.FrameWork.PaginationPage pageEN = new Us.FrameWork.PaginationPage();

            pageEN.iPageIndex = this.Pager.CurrentPageIndex;
            pageEN.iPageSize = this.Pager.PageSize;
            // The page index, size and sort order travel to GetList on pageEN, which returns the
            // rows, the total count and sSQL on the same object.
            this.SkySortInit(ref pageEN);

            int iT = bll.GetList(entity, ref pageEN);
            // Only a 0 result binds the page and stores sSQL in ViewState for later requests; any
            // other result leaves the repeater and pager as they were.
            if (iT == 0)
            {
                this.Pager.RecordCount = pageEN.iRecordCount;
                this.rptInfo.DataSource = pageEN.dt;
                this.rptInfo.DataBind();
                this.ViewState[StringTable.StringLookup.LXDs8KWgdV(452)] = pageEN.sSQL;
            }
        }

        private string UsDateFilterText(string sDate)
        {
            DateTime dT;
            return DateTime.TryParse(sDate, out dT) ? sDate : "";
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.BindRepeater();
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkT = (LinkButton)sender;
            // Dispatches on the lowercased ID of the clicked LinkButton, compared with fixed
            // lookup strings; an unmatched ID does nothing.
            string idT = lnkT.ID.ToLower();
            int iPageIndex = this.Pager.CurrentPageIndex;

            if (idT == StringTable.StringLookup.LXDs8KWgdV(80260))
            {
                // Redirects only when an add URL is configured.
                if (pDefault.sAddUrl != "")
                {
                    Response.Redirect(pDefault.sAddUrl);
                }
            }
            else if (idT == StringTable.StringLookup.LXDs8KWgdV(80302)) //-----------del
            {
                this.UsDeleteList();
            }
            else if (idT == StringTable.StringLookup.LXDs8KWgdV(80326)) //-----------excel
            {
                this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
            }
        }
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }
        //自定义方法
        protected void UsDeleteList()
        {
            this.UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Passes FuncID.Edit and rptInfo to the base deletion, then rebinds so the list
            // reflects the removed rows.
            this.UsDeleteList(FuncID.Edit, sTName, sLogInfo, this.rptInfo);
            this.BindRepeater();
        }
    }
}
