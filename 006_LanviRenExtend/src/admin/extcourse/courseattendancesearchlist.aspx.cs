/*
 * Shows a paged, filterable list of course attendance records. Page_Load sets the shared pDefault
 * settings on every request. On the first request it also fills the department and term lists,
 * fixes the user filter by role or query string, then calls BindRepeater. BindRepeater copies the
 * filter controls into the shared classCourse entity, asks GetAttendanceDetailSearchList for one
 * page and binds it to rptInfo. Searching, paging and deleting all end in another call to it.
 */
using System;
using System.Web;
using Us.Entity.Extend;
using Us.BLL.Extend.extcourse;
using System.Web.UI.WebControls;
using Us.FrameWork;


using Wuqi.Webdiyer;
using Us.FrameWork.WebTools;
namespace LanviRen.Extend.admin.extcourse
{ 
	 /// <summary>
    /// 数据操作:课程考勤记录查询列表
    /// </summary>
    public partial class courseattendancesearchlist : BasePageV5
    {
		#region 变量定义和属性
        /// <summary>
        /// A page instance is created for each request, and BindRepeater overwrites the filter
        /// fields of classCourse before every query, so filters persist only through the controls.
        /// </summary>
        SkyCourseAttendanceService attendanceService = new SkyCourseAttendanceService();
        SkyClassCourse classCourse = new SkyClassCourse();
        #endregion
        #region 系统生成
        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {

            // These settings are assigned on postbacks too, because the delete and export handlers
            // read sTName and sTInfo from pDefault.
            pDefault.sTInfo = "课程考勤记录详情";
            pDefault.sAddUrl = "courseattendancelist.aspx";
            pDefault.sTName = classCourse.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                //1.1默认显示信息
                UsShowDefaultInfo();
                //初始化数据
                UsToolsInitDepartmentInfo(drpSkyDID);
                // Both lists must be filled before BindRepeater runs, since it reads SelectedItem
                // of each dropdown.
                UsToolsInitTermInfo(drpSkyTID);
                // When the user's role ID is not this fixed value, the user filter is set to the
                // user's own ID and disabled, so every search from this page uses that ID.
                if (LoginUserInfo.sRoleID != "0b03ff95730f439f8e8dac75bc35481d")
                {
                    txtUserID.Text = LoginUserInfo.sUserID;
                    txtUserID.Enabled = false;
                }
                string url_userid = Request.QueryString["id"] ?? "";
                // With the fixed role ID and an id in the query string, that id is preset and
                // locked; for example, ?id=u1 gives a disabled box holding u1. Without an id, the
                // box stays empty and editable.
                if (!string.IsNullOrEmpty(url_userid) && LoginUserInfo.sRoleID == "0b03ff95730f439f8e8dac75bc35481d")
                {                        
                    txtUserID.Text = url_userid;
                    txtUserID.Enabled = false;
                }
              
                //1.2 绑定数据
                BindRepeater();
            }
        }
        #endregion
        #region BindRepeater() 绑定列表		
        protected override void BindRepeater()
        {
            //构建实体类
            classCourse.sSkyTID = drpSkyTID.SelectedItem.Value.ToString();
            classCourse.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
            classCourse.sUserID = txtUserID.Text.Trim();
            classCourse.sSkyCID = txtSkyCID.Text.Trim();
            classCourse.sCourseName = txtCourseName.Text.Trim();  
            // Text from the user-name box is passed in sStartDate and the attendance-state choice
            // in sCourseZQ; the service receives the filters only through these entity fields.
            classCourse.sStartDate = txtUserName.Text.Trim();
            classCourse.sCourseZQ = drpAttState.SelectedItem.Value.ToString();
            //构建分页实体类
            PaginationPage pPage = new PaginationPage();
            pPage.iPageIndex = Pager.CurrentPageIndex;
            pPage.iPageSize = Pager.PageSize;
            //排序初始化
            SkySortInit(ref pPage);
            // Only a result of 0 updates the pager and repeater; any other value leaves them
            // showing the previous data.
            int iResult = attendanceService.GetAttendanceDetailSearchList(classCourse, ref pPage);
            if (iResult == 0)
            {
                Pager.RecordCount = pPage.iRecordCount;
                rptInfo.DataSource = pPage.dt;
                rptInfo.DataBind();
                // pPage.sSQL is stored under the OrderBy key in view state so it is still
                // available on later postbacks.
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
            // When UsIsMoveFirstPage returns true, only the page index is reset to 1 and this
            // method does not rebind; otherwise the list is rebound with the current filters.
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
            // The sender's ID is lower-cased first, so LnkBAdd matches lnkbadd. The edit case does
            // nothing, and unknown IDs fall to default.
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
                    // Runs before the export because this page never sets sExcelTitle or
                    // sExcelValue itself, and pDefault is passed by ref for them to be filled.
                    UsPageDefaultExcel(ref pDefault);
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

        #endregion
        #region 用户代码
        #region  删除列表
        // 删除列表
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Passes FuncID.删除 and the repeater to the base overload, then rebinds so the list
            // shows the state after the delete.
            UsDeleteList(FuncID.删除, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion
        #endregion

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
