/*
 * Lists plan courseware with paging, filtering, add, delete and Excel export. Page_Load fills the
 * pDefault settings on every request because the click handlers read them, and on the first
 * request it also fills the dropdowns and binds the list. BindRepeater copies the filter controls
 * into model, asks the service for one page and binds the result; search, paging and delete all go
 * through it.
 */
namespace LanviRen.Extend.admin.extjpcourse
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Web.UI.WebControls;
    using Wuqi.Webdiyer;

    /// <summary>
    /// 计划设置:课程列表(列表管理)
    /// </summary>
    public class extjpcoursewarelist : BasePageV5
    {
        private Us.BLL.Extend.extjpcourse.TB_ExtJPCourseWareService bllTB_ExtJPCourseWare = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseWareService();
        private Us.Entity.Extend.TB_ExtJPCourseWare model = new Us.Entity.Extend.TB_ExtJPCourseWare();
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected TextBox txtEECID;
        protected TextBox txtEECName;
        protected DropDownList drpEECState;
        protected DropDownList drpEECType;
        protected DropDownList drpWareType;
        protected DropDownList drpSkyDID;
        protected DropDownList drpCourseID;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected AspNetPager Pager;
        public string sPCourseID = "";
        public string sPCourseName = "";

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Page_Load(object sender, EventArgs e)
        {
            this.pDefault.sSize = "900|420";
            // sTInfo is also passed as the log text to UsDeleteList and to the Excel export.
            this.pDefault.sTInfo = "计划课程|0|6";
            this.pDefault.sAddUrl = "extjpcoursewaremanager.aspx";
            // Titles and field names pair up by position, seven of each: 课程名称 goes with EECName
            // and 课程类别 with WareType, so a new column must go into both strings at the same place.
            this.pDefault.sExcelTitle = "课程名称|课程编号|是否启用|课程类型|计划|地市|课程类别";
            this.pDefault.sExcelValue = "EECName|EECID|EECState|EECType|SkyDname|SkyKVName|WareType";
            // The runtime type name of model, TB_ExtJPCourseWare, is the table name that
            // UsDeleteList receives.
            this.pDefault.sTName = this.model.GetType().Name;
            // Copied before the query string is added below, so sEditUrl keeps the bare manager
            // page.
            this.pDefault.sEditUrl = this.pDefault.sAddUrl;
            this.sPCourseID = base.Request.Params["PCourseID"] ?? "";
            this.sPCourseName = base.Request.Params["PCourseName"] ?? "";
            // With PCourseID=5 and PCourseName=Math this gives
            // extjpcoursewaremanager.aspx?PID=5&PName=Math. These settings run on every
            // request, postbacks included, because the click handlers read them.
            this.pDefault.sAddUrl = "extjpcoursewaremanager.aspx?PID=" + this.sPCourseID + "&PName=" + this.sPCourseName;
            if (!base.Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                base.SkyIsGoFunction(Us.Entity.SkyRegisterModel.精品课程系统17);
                base.UsToolsInitDepartmentInfo(this.drpSkyDID);
                this.UsToolsInitExtJPCourse(this.drpCourseID, true);
                // When the page is opened for one plan, the course dropdown is locked on that
                // value, so every search stays within that plan.
                if (!string.IsNullOrEmpty(this.sPCourseID))
                {
                    this.drpCourseID.Enabled = false;
                    base.UsToolsDrpSetDefaultValue(this.drpCourseID, this.sPCourseID);
                }
                this.BindRepeater();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BindRepeater()
        {
            // Text filters are trimmed and run through UsToolsBadCharSQL before they reach model.
            this.model.sEECID = base.UsToolsBadCharSQL(this.txtEECID.Text.Trim());
            this.model.sEECName = base.UsToolsBadCharSQL(this.txtEECName.Text.Trim());
            // SelectedItem is null when a dropdown has no items, and that would throw here.
            this.model.sEECState = this.drpEECState.SelectedItem.Value.ToString();
            this.model.sEECType = this.drpEECType.SelectedItem.Value.ToString();
            this.model.sSkyDID = base.UsToolsBadCharSQL(this.drpSkyDID.SelectedItem.Value);
            this.model.sCourseID = base.UsToolsBadCharSQL(this.drpCourseID.SelectedItem.Value);
            this.model.sWareType = this.drpWareType.SelectedItem.Value.ToString();
            Us.FrameWork.PaginationPage sPage = new Us.FrameWork.PaginationPage();
            sPage.iPageIndex = this.Pager.CurrentPageIndex;
            sPage.iPageSize = this.Pager.PageSize;
            // Page index and size come from the pager; SkySortInit then adds the sort settings to
            // the same object.
            base.SkySortInit(ref sPage);
            // Only a return of 0 updates the pager count and the rows; any other code leaves the
            // previous page on screen.
            if (this.bllTB_ExtJPCourseWare.GetList(this.model, ref sPage) == 0)
            {
                this.Pager.RecordCount = sPage.iRecordCount;
                this.rptInfo.DataSource = sPage.dt;
                this.rptInfo.DataBind();
                // The query text for this page is stored in ViewState so that it survives the next
                // postback.
                base.ViewState["SQL"] = sPage.sSQL;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, only the pager index is reset to 1 here; otherwise
            // the current page is rebound with the new filters.
            if (base.UsIsMoveFirstPage())
            {
                this.Pager.CurrentPageIndex = 1;
            }
            else
            {
                this.BindRepeater();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // All four link buttons share this handler, and the lower-cased control ID picks the
            // action, so LnkBAdd arrives as lnkbadd.
            string str = ((LinkButton) sender).ID.ToLower();
            int currentPageIndex = this.Pager.CurrentPageIndex;
            string key = str;
            if (key == "lnkbadd")
            {
                if (this.pDefault.sAddUrl != "")
                {
                    // Opens the manager page with the PID and PName values set in Page_Load.
                    base.Response.Redirect(this.pDefault.sAddUrl);
                }
            }
            else if (key == "lnkbedit")
            {
                return;
            }
            else if (key == "lnkbdelete")
            {
                this.UsDeleteList();
            }
            else if (key == "lnkbexcel")
            {
                // Exports with the paired title and field lists and with sTInfo.
                base.UsExcelDataTable(this.pDefault.sExcelTitle, this.pDefault.sExcelValue, this.pDefault.sTInfo);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UsDeleteList()
        {
            this.UsDeleteList(this.pDefault.sTName, this.pDefault.sTInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            base.UsDeleteList(Us.FrameWork.FuncID.None, sTName, sLogInfo, this.rptInfo);
            // Rebinding after the base delete routine refreshes the rows and the pager count from
            // the data.
            this.BindRepeater();
        }
    }
}
