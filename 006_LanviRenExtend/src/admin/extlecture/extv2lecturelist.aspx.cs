/*
 * Shows a paged, filterable list of lecture records with delete and Excel-export actions.
 * Page_Load sets the shared pDefault settings on every request. On first load it fills the
 * department and term dropdowns, copies the StartDate, EndDate and sUserIDN request parameters
 * into the filter boxes, and binds the list. BindRepeater copies every filter control onto the
 * lecture entity and runs a paged GetList, then updates the pager and repeater. Search, page
 * change and delete all rebind through BindRepeater, while the four link buttons share one handler
 * that picks its action by the button's ID.
 */
#define TRACE
#define DEBUG
namespace LanviRen.Extend.admin.extlecture
{
    using Us.Entity.Extend;
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Us.Entity;
    using Us.BLL;
    using Us.FrameWork;

    using Us.FrameWork.WebTools;
    using Us.BLL.Extend.extlecture;

    public class extv2lecturelist : BasePageV5
    {
        private TB_ExtV2LectureService lectureService = new TB_ExtV2LectureService();
        private TB_ExtV2Lecture lecture = new TB_ExtV2Lecture();

        protected HtmlForm Form1;
        protected DropDownList drpLecType;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyCID;
        protected DropDownList drpSkyTID;
        protected TextBox txtLecName;
        protected TextBox txtUserID;
        protected TextBox txtUserIDN;
        protected TextBox txtBeginDate;
        protected TextBox txtEndDate;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            // These settings are assigned on every request, including postbacks, and Page_Load
            // runs before control event handlers, so the add, delete and Excel handlers below see
            // these values.
            pDefault.sSize = "width=1200px; height=650px";
            pDefault.sTInfo = "可研学习记录明细";
            pDefault.sAddUrl = "extv2lecturemanager.aspx";
            // The title list and the field list each hold fourteen comma-separated entries in
            // matching order, so adding a column means adding to both at the same position.
            pDefault.sExcelTitle = "主讲教师ID,主讲教师姓名,课时,开始时间结束时间,授课班级,班级ID,课程名称,课程ID,教育平台区域代号,教育平台区域名称,视频名称,栏目名称,栏目编号,视频路径";
            pDefault.sExcelValue = "sUserID,sUserName,sLecCount,sLecDateN,cName,sSkyCID,dName,sSkyDID,sArea,sAreaName,sLecName,sTypeName,sLecType,sLecJieName";

            // The entity's type name, TB_ExtV2Lecture, is what UsDeleteList receives as its sTName
            // argument.
            pDefault.sTName = this.lecture.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            // Dropdown filling and parameter prefill happen only on first load; on postback the
            // controls keep their posted values and the event handlers rebind instead.
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.UsToolsInitDepartmentInfo(this.drpSkyDID);
                this.UsToolsInitTermInfoSelect(this.drpSkyTID);

                //录播系统特殊代码
                string pBeginDate = Request.Params["StartDate"];
                if (!string.IsNullOrEmpty(pBeginDate))
                {
                    this.txtBeginDate.Text = pBeginDate;
                }

                string pEndDate = Request.Params["EndDate"];
                if (!string.IsNullOrEmpty(pEndDate))
                {
                    this.txtEndDate.Text = pEndDate;
                }

                string pUserIDN = Request.Params["sUserIDN"];
                if (!string.IsNullOrEmpty(pUserIDN))
                {
                    this.txtUserIDN.Text = pUserIDN;
                }

                // Binding after the prefill means the first page shown already applies any dates
                // or ID passed in the request.
                this.BindRepeater();
            }
        }

        /// <summary>
        /// 列表数据绑定
        /// </summary>
        protected override void BindRepeater()
        {
            // Every filter field is reassigned from the controls on each call, so the entity
            // handed to GetList always mirrors the current form.
            this.lecture.sLecType = this.drpLecType.SelectedItem.Value.ToString();
            this.lecture.sSkyDID = this.drpSkyDID.SelectedItem.Value.ToString();
            this.lecture.sSkyCID = this.drpSkyCID.SelectedItem.Value.ToString();
            this.lecture.sSkyTID = this.drpSkyTID.SelectedItem.Value.ToString();
            // Free-text filters go through UsToolsBadCharSQL, while the two date boxes go through
            // ToDateFilterValue instead.
            this.lecture.sLecName = this.UsToolsBadCharSQL(this.txtLecName.Text.Trim());
            this.lecture.sUserID = this.UsToolsBadCharSQL(this.txtUserID.Text.Trim());
            this.lecture.dCreateDate = this.ToDateFilterValue(this.txtBeginDate.Text.Trim());
            this.lecture.iID = this.ToDateFilterValue(this.txtEndDate.Text.Trim());
            this.lecture.sLecJieName = this.UsToolsBadCharSQL(this.txtUserIDN.Text.Trim());
            PaginationPage pPagination = new PaginationPage();
            pPagination.iPageIndex = this.Pager.CurrentPageIndex;
            pPagination.iPageSize = this.Pager.PageSize;
            // SkySortInit adds sort settings to the pagination object, which is passed by ref so
            // GetList can also fill in the record count, table and SQL.
            this.SkySortInit(ref pPagination);

            int iResult = this.lectureService.GetList(this.lecture, ref pPagination);
            // Only a result of 0 updates the page; any other result leaves the repeater, pager
            // count and stored SQL as they were.
            if (iResult == 0)
            {
                this.Pager.RecordCount = pPagination.iRecordCount;

                this.rptInfo.DataSource = pPagination.dt;
                this.rptInfo.DataBind();

                // The SQL text GetList reports is kept in ViewState under SkyExcelSQL, so it
                // survives to later postbacks of this page.
                this.ViewState["SkyExcelSQL"] = pPagination.sSQL;
            }
        }

        /// <summary>
        /// Returns the text unchanged when DateTime.TryParse accepts it under the current culture,
        /// otherwise an empty string, so input such as "abc" yields "".
        /// </summary>
        private string ToDateFilterValue(string sText)
        {
            DateTime pDate;
            return DateTime.TryParse(sText, out pDate) ? sText : "";
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.BindRepeater();
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // The sender's ID is lower-cased before matching, so "LnkBDelete" selects the
            // "lnkbdelete" case; a button whose ID matches no case does nothing.
            LinkButton pLkb = (LinkButton)sender;
            string pLnkType = pLkb.ID.ToLower();
            switch (pLnkType)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }

        /// <summary>
        /// Deletes through the repeater's rows, then rebinds so the list and pager reflect the
        /// removal.
        /// </summary>
        protected void UsDeleteList()
        {
            this.UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            this.UsDeleteList(0, sTName, sLogInfo, this.rptInfo);
            this.BindRepeater();
        }

        /// <summary>
        /// 系别下拉列表改变
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the class dropdown for the chosen department; the list itself is not rebound
            // until a search or page change.
            this.UsToolsInitClassByDeptID(this.drpSkyCID, this.drpSkyDID.SelectedItem.Value);
        }
    }
}
