/*
 * Lists courses for attendance-rule setup, filtered by term, department, user ID, course ID and
 * course name. Its add and edit URLs both point to courseattendancelist.aspx. On the first load it
 * fills the term and department dropdowns and puts the logged-in user's ID in the user filter
 * unless their role ID is "1". It then binds the first page. BindRepeater copies the current
 * control values into a SkyClassCourse model and asks the attendance service's GetCourseList for
 * one page, and search, paging and delete rebuild the list through it.
 */
namespace LanviRen.Extend.admin.extcourse
{
    using System;
    using System.Web.UI.WebControls;
    using Us.BLL.Extend.extcourse;
    using Us.FrameWork;
    using Us.FrameWork.WebTools;
    using Us.Entity.Extend;

    public class courseattendancelistinput : BasePageV5
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected DropDownList drpSkyTID;
        protected DropDownList drpSkyDID;
        protected TextBox txtCourseName;
        protected TextBox txtUserID;
        protected TextBox txtSkyCID;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        private SkyCourseAttendanceService myClass;
        /// <summary>
        /// A course model, not an attendance one, because this page lists courses; its type name
        /// also becomes the table name used for deletes.
        /// </summary>
        private SkyClassCourse model;

        public courseattendancelistinput()
        {
            this.myClass = new SkyCourseAttendanceService();
            this.model = new SkyClassCourse();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            this.pDefault.sTInfo = "课程考勤规则设置";
            this.pDefault.sAddUrl = "courseattendancelist.aspx";
            // This gives "SkyClassCourse", so renaming the entity class changes the table name
            // passed to the base delete.
            this.pDefault.sTName = this.model.GetType().Name;
            this.pDefault.sEditUrl = this.pDefault.sAddUrl;
            if (!this.Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                // Both dropdowns are filled before BindRepeater, which reads their SelectedItem
                // and would get null from an empty list.
                base.UsToolsInitDepartmentInfo(this.drpSkyDID);
                base.UsToolsInitTermInfo(this.drpSkyTID);
                // The role is compared as the string "1". Other users get their own ID put in the
                // text box only on the first load, and after that the box keeps whatever is posted
                // back.
                if (base.LoginUserInfo.sRoleID != "1")
                    this.txtUserID.Text = base.LoginUserInfo.sUserID;
                this.BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            this.model.sSkyTID = this.drpSkyTID.SelectedItem.Value.ToString();
            this.model.sSkyDID = this.drpSkyDID.SelectedItem.Value.ToString();
            this.model.sUserID = this.txtUserID.Text.Trim();
            this.model.sSkyCID = this.txtSkyCID.Text.Trim();
            this.model.sCourseName = this.txtCourseName.Text.Trim();

            PaginationPage page = new PaginationPage();
            page.iPageIndex = this.Pager.CurrentPageIndex;
            page.iPageSize = this.Pager.PageSize;
            base.SkySortInit(ref page);
            // GetCourseList is used here, where the attendance list page calls GetList.
            int iResult = this.myClass.GetCourseList(this.model, ref page);
            // Only result code 0 updates the pager count, the repeater and the stored SearchSQL.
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
            // Either resets the pager to page 1 or rebinds the current page with the new filters,
            // as the base page decides.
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
            // The lower-cased ID picks the action; LnkBEdit matches no case.
            string sHiddenValue = lnkC.ID.ToLower();
            int iPageIndex = this.Pager.CurrentPageIndex;
            switch (sHiddenValue)
            {
                case "lnkbadd":
                    if (this.pDefault.sAddUrl != "")
                    {
                        // The redirect carries no SkyDepartCourseID, so the target page filters
                        // with an empty course ID.
                        this.Response.Redirect(this.pDefault.sAddUrl);
                    }
                    break;
                case "lnkbdelete":
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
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
            // The same function ID as the attendance list page, but with the SkyClassCourse table
            // name, followed by a rebind.
            base.UsDeleteList(FuncID.Plan_CourseAttendance, sTName, sLogInfo, this.rptInfo);
            this.BindRepeater();
        }

        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void drpSkyPID_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void drpSkyCID_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
