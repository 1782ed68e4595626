/*
 * Shows one course's attendance rules in a paged, sortable repeater. The rules are filtered by
 * title, type and the SkyDepartCourseID query parameter. Page_Load fills pDefault with the
 * caption, table name, add and edit URLs and dialog size that the base page's helpers read, and
 * binds only on the first request. Paging, deleting and most searches rebuild the list through
 * BindRepeater, which rereads every filter control on each call. The link-button handler picks
 * add, delete or Excel export from the clicked button's ID.
 */
namespace LanviRen.Extend.admin.extcourse
{
    using System;
    using System.Web.UI.WebControls;
    using Us.BLL.Extend.extcourse;
    using Us.FrameWork;
    using Us.Entity.Extend;

    public class courseattendancelist : BasePageV5
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected TextBox txtSATtile;
        protected DropDownList drpSAType;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        /// <summary>
        /// Created once per page instance; model is reused as the search filter and overwritten on
        /// every bind.
        /// </summary>
        private SkyCourseAttendanceService myClass;
        private SkyCourseAttendance model;

        public courseattendancelist()
        {
            this.myClass = new SkyCourseAttendanceService();
            this.model = new SkyCourseAttendance();
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            pDefault.sTInfo = "课程考勤规则设置";
            // The course ID is passed as sid so the editor opens on the same course; a missing
            // parameter leaves "sid=" with no value.
            pDefault.sAddUrl = @"courseattendancemanager.aspx?sid=" + Request.Params["SkyDepartCourseID"];
            pDefault.sTName = "SkyCourseAttendance";
            pDefault.sEditUrl = @"courseattendancemanager.aspx";
            pDefault.sSize = "700,500";
            if (!this.Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            // A missing query parameter filters as an empty string instead of null.
            this.model.sSkyDepartCourseID = Request.Params["SkyDepartCourseID"] ?? "";
            this.model.sSATtile = this.txtSATtile.Text.Trim();
            // SelectedItem is null when the dropdown has no items, so this line needs drpSAType to
            // be filled.
            this.model.sSAType = this.drpSAType.SelectedItem.Value.ToString();

            PaginationPage page = new PaginationPage();
            page.iPageIndex = this.Pager.CurrentPageIndex;
            page.iPageSize = this.Pager.PageSize;
            // The base page receives page by reference, so any sort settings it adds reach
            // GetList.
            base.SkySortInit(ref page);
            int iResult = this.myClass.GetList(this.model, ref page);
            // Only result code 0 binds; any other code leaves the repeater, pager count and stored
            // SQL as they were.
            if (iResult == 0)
            {
                this.Pager.RecordCount = page.iRecordCount;
                this.rptInfo.DataSource = page.dt;
                this.rptInfo.DataBind();
                this.ViewState["SearchSQL"] = page.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When the base page asks to go to the first page, the pager is reset to 1 instead of
            // binding here; otherwise the current page is rebound with the new filters.
            if (base.UsIsMoveFirstPage())
            {
                this.Pager.CurrentPageIndex = 1;
            }
            else
            {
                this.BindRepeater();
            }
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkC = (LinkButton)sender;
            // Lower-casing lets the case labels match LnkBAdd, LnkBDelete and LnkBExcel; LnkBEdit
            // and any other ID match no case and do nothing.
            string sHiddenValue = lnkC.ID.ToLower();
            int iPageIndex = this.Pager.CurrentPageIndex;
            switch (sHiddenValue)
            {
                case "lnkbadd":
                    if (this.pDefault.sAddUrl != "")
                    {
                        this.Response.Redirect(this.pDefault.sAddUrl);
                    }
                    break;
                case "lnkbdelete":
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
                    // pDefault goes by reference before its sExcelTitle and sExcelValue are read,
                    // so this call has to come first.
                    base.UsPageDefaultExcel(ref this.pDefault);
                    this.UsExcelDataTable(this.pDefault.sExcelTitle, this.pDefault.sExcelValue, this.pDefault.sTInfo);
                    break;
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }

        protected void UsDeleteList()
        {
            this.UsDeleteList(this.pDefault.sTName, this.pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Rebinding after the base delete makes the list show the rows that remain.
            base.UsDeleteList(FuncID.Plan_CourseAttendance, sTName, sLogInfo, this.rptInfo);
            this.BindRepeater();
        }
    }
}
