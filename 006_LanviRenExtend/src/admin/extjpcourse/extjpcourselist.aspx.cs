/*
 * Lists courses (TB_ExtJPCourse) in a paged repeater, filtered by ID, name, visibility,
 * department, level and type, and links to extjpcoursemanager.aspx for adding and editing. Users
 * whose role is UsRole.SkyManager have add and delete disabled, and their list is filtered by
 * their own user ID. Page_Load resets pDefault on each request and binds once, on the first
 * request. Search, paging and delete all lead back to BindRepeater, which builds the filter entity
 * from the controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Wuqi.Webdiyer;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.Entity;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.SqlClient;
using System.IO.Compression;

using Us.Entity.Extend;
using Us.BLL.Extend.extjpcourse;

namespace LanviRen.Extend.admin.extjpcourse
{
    public class extjpcourselist : BasePageV5
    {
        TB_ExtJPCourseService oBLL = new TB_ExtJPCourseService();
        TB_ExtJPCourse oE = new TB_ExtJPCourse();

        protected HtmlForm Form1;
        protected TextBox txtCourseID;
        protected TextBox txtCourseName;
        protected DropDownList drpIsShow;
        protected DropDownList drpSkyDID;
        protected DropDownList drpCourseLevel;
        protected DropDownList drpCourseType;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;

        protected AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "338";
            pDefault.sTInfo = "专业列表";
            pDefault.sAddUrl = "extjpcoursemanager.aspx";

            pDefault.sExcelTitle = "专业ID,专业英文ID,专业名称,行政部门,专业级别,专业类型";
            pDefault.sExcelValue = "CourseID,CourseEngID,CourseName,DepartmentName,CourseLevel,CourseType";

            pDefault.sTName = oE.GetType().Name;
            // No query string is appended on this page, so add and edit share the same URL.
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                // The button states are set only on the first request, for the SkyManager role.
                if (LoginUserInfo.sRoleID == UsRole.SkyManager)
                {
                    LnkBAdd.Enabled = false;
                    LnkBDelete.Enabled = false;
                }
                UsShowDefaultInfo();
                // The department drop-down must be filled before the first bind, because
                // BindRepeater reads its selected value.
                UsToolsInitDepartmentInfo(drpSkyDID);

                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            oE.sCourseID  = UsToolsBadCharSQL(txtCourseID.Text.Trim());
            oE.sCourseName = UsToolsBadCharSQL(txtCourseName.Text.Trim());
            oE.sIsShow = drpIsShow.SelectedItem.Value.ToString();
            oE.sSkyDID = UsToolsBadCharSQL(drpSkyDID.SelectedItem.Value);
            oE.sCourseLevel = drpCourseLevel.SelectedItem.Value.ToString();
            oE.sCourseType = drpCourseType.SelectedItem.Value.ToString();

            // The user filter is applied on every bind, so paging and searching keep the same
            // restriction.
            if (LoginUserInfo.sRoleID == UsRole.SkyManager)
            {
                oE.sUserID = LoginUserInfo.sUserID;
            }

            PaginationPage oPage = new PaginationPage
            {
                iPageIndex = Pager.CurrentPageIndex,
                iPageSize = Pager.PageSize
            };

            // SkySortInit receives oPage by reference before GetList, so whatever it sets takes
            // part in the query.
            SkySortInit(ref oPage);
            int iR = oBLL.GetList(oE, ref oPage);
            // A return of 0 counts as success; otherwise the pager count and repeater keep their
            // previous contents.
            if (iR == 0)
            {
                Pager.RecordCount = oPage.iRecordCount;
                rptInfo.DataSource = oPage.dt;
                rptInfo.DataBind();
                // The SQL text of the last query is kept in view state so it survives postbacks.
                ViewState["sSQL"] = oPage.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, the page index is only reset to 1 and BindRepeater
            // is not called here. Otherwise the current page is rebound with the new filters.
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
            LinkButton onlinkbutton = (LinkButton)sender;
            // All four link buttons share this handler and are told apart by the lower-cased
            // control ID, e.g. LnkBDelete becomes "lnkbdelete".
            string sAMDType = onlinkbutton.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;
            switch (sAMDType)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }

                    break;

                // The edit button has no action in this handler.
                case "lnkbedit":
                    
                    break;

                case "lnkbdelete":
                    UsDeleteList();
                    break;

                case "lnkbexcel":
                    // The titles and field names from Page_Load are paired by position, e.g.
                    // "专业ID" goes with CourseID and "专业类型" with CourseType.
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
            // Deletion is keyed on the entity's type name, TB_ExtJPCourse, and logged with the
            // page title "专业列表".
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            UsDeleteList(FuncID.Empty, sTName, sLogInfo, rptInfo);
            // Rebinding after the delete makes removed courses disappear from the current page.
            BindRepeater();
        }
    }
}
