/*
 * Shows a paged, filterable list of course records and handles the add, delete and Excel-export
 * links. Page_Load sets the shared pDefault settings, including the export columns, on every
 * request, and binds the first page only on the first request. BindRepeater copies the filter
 * controls into defaultCourse, asks GetList for the current page and binds it; search, paging and
 * delete all lead back to it.
 */
using System;
using System.Web;
using Us.Entity.Extend;
using Us.BLL.Extend.extcourse;
using System.Web.UI.WebControls;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Wuqi.Webdiyer;
namespace LanviRen.Extend.admin.extcourse
{
    /// <summary>
    /// 数据操作:课程信息列表
    /// </summary>
    public partial class defaultcourselist : BasePageV5
    {
		#region 变量定义和属性
        SkyDefaultCourseService defaultCourseService = new SkyDefaultCourseService();
        SkyDefaultCourse defaultCourse = new SkyDefaultCourse();
        #endregion
        #region 页面加载
        /// <summary>
        /// 页面加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // These settings are assigned on postbacks too, because the delete and export handlers
            // read them from pDefault.
            pDefault.sSize = "Large";
            pDefault.sTInfo = "课程信息列表";
            pDefault.sAddUrl = "defaultcoursemanager.aspx";
            pDefault.sExcelTitle = "'课程编号','课程名称','课程类型','课程细分','教室类型'";
            // The five titles pair by position with these five columns in the export.
            pDefault.sExcelValue = "CourseID,CourseName,CourseType,CourseSType,RoomType";
            pDefault.sTName = defaultCourse.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                //1.1默认显示信息
                UsShowDefaultInfo();
               
                //1.2 绑定数据
                BindRepeater();
            }
        }
        #endregion
        #region BindRepeater() 绑定列表		
        /// <summary>
        /// 绑定列表
        /// </summary>
        protected override void BindRepeater()
        {
            //构建实体类
            defaultCourse.sCourseID = UsToolsBadCharSQL(txtCourseID.Text.Trim());
            // The two text filters go through UsToolsBadCharSQL. The three dropdown values are
            // copied as selected, so each dropdown must have a selected item.
            defaultCourse.sCourseName = UsToolsBadCharSQL(txtCourseName.Text.Trim());
            defaultCourse.sCourseType =drpCourseType.SelectedItem.Value.ToString();
            defaultCourse.sCourseSType = drpCourseSType.SelectedItem.Value.ToString();
            defaultCourse.sRoomType = drpRoomType.SelectedItem.Value.ToString();
            //构建分页实体类
            PaginationPage pPage = new PaginationPage();
            pPage.iPageIndex = Pager.CurrentPageIndex;
            pPage.iPageSize = Pager.PageSize;
            //排序初始化
            SkySortInit(ref pPage);
            // Only a result of 0 updates the pager, repeater and stored pPage.sSQL; any other
            // value leaves the previous data on screen.
            int iResult = defaultCourseService.GetList(defaultCourse, ref pPage);
            if (iResult == 0)
            {
                Pager.RecordCount = pPage.iRecordCount;
                rptInfo.DataSource = pPage.dt;
                rptInfo.DataBind();
                ViewState["OrderBy"] = pPage.sSQL;
            }
        }
        #endregion

        #region btnSearch_Click	// 按钮查询
        /// <summary>
        /// 按钮查询
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage returns true, this method only resets the page index to 1;
            // otherwise it rebinds with the current filters.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        #endregion

       

        #region SkyLnkBAMD_Click	// 按钮增删改等
        /// <summary>
        /// 按钮增删改等
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkB = (LinkButton)sender;
            string sLnkBID = lnkB.ID.ToLower();
            int iPage = Pager.CurrentPageIndex;
            // The sender's ID is lower-cased before matching. Edit does nothing, and the export
            // uses the title and value strings set in Page_Load.
            switch (sLnkBID)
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
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Pager_PageChanged	// 页面改变页号
        /// <summary>
        /// 页面改变页号
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion

        #region  删除列表
        // 删除列表
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Passes FuncID.无 and true to the base overload, then rebinds so the list reflects the
            // delete.
            UsDeleteList(FuncID.无, sTName, sLogInfo, rptInfo, true);
            BindRepeater();
        }
        #endregion
    }
}
