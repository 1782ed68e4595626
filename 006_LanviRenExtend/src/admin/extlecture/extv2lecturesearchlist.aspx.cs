/*
 * Lists the lectures that match the search filters in a paged repeater, with add, delete and Excel
 * export. Page_Load sets the shared pDefault settings on every request. On first load it also
 * fills the department and term lists, prefills the dates and a user ID from the request, and
 * binds. BindRepeater is the one path to the grid: search, page change and delete all end by
 * calling it, so it rereads every filter control each time.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.BLL.Extend.extlecture;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.BLL.Extend;

namespace LanviRen.Extend.admin.extlecture
{
	public partial class extv2lecturesearchlist : BasePageV5
    {
        TB_ExtV2LectureService m_TB_ExtV2LectureService = new TB_ExtV2LectureService();
        TB_ExtV2Lecture m_TB_ExtV2LectureModel = new TB_ExtV2Lecture();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            pDefault.sSize = "±í¸ñ";
            pDefault.sTInfo = "系列讲座查询";
            pDefault.sAddUrl = "extv2lecturemessage.aspx?";
            // The column titles and the field names are parallel lists matched by position, with
            // 20 entries in each. Adding a column means adding to both lists at the same position.
            pDefault.sExcelTitle = "序号,记录号,类型,部门,学院,课程号,课程名,讲座名称,讲座时间,报名开始日期, 报名截至日期,讲座结束日期,培训内容,审核状态,报名人数,不同意人数,未审核人数,登记人数,登记状况,创建日期";
            pDefault.sExcelValue = "SYSROWID,iID,sLecType,sSkyDID,sSkyCID,sSkyDepartCourseID,sDepartCourseName,sLecName,sLecDate,dSignStartDate,dSignEndDate,dLecEndDate,sLecIntroduction,sState,iUserCount,iUserN,iUser,iUserLoged,2iUserlogState,dCreateDate";
            // sTName is the entity's type name and is passed on to the delete routine.
            pDefault.sTName = m_TB_ExtV2LectureModel.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack) 
            {
                UsShowDefaultInfo();
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsToolsInitTermInfoSelect(drpSkyTID);

                string strBeginDate = Request.Params["BeginDate"];
                if (!string.IsNullOrEmpty(strBeginDate)) 
                {
                    txtBeginDate.Text = strBeginDate;
                }
                string strEndDate = Request.Params["EndDate"];
                if (!string.IsNullOrEmpty(strEndDate)) 
                {
                    txtEndDate.Text = strEndDate;
                }

                // The parameter name includes the @ sign. Its value fills txtUserIDN, which
                // BindRepeater sends as sLecJieName.
                string strUserID = Request.Params["@sUserID"];
                if (!string.IsNullOrEmpty(strUserID))
                {
                    txtUserIDN.Text = strUserID;
                }

                BindRepeater();
            }
        }

		protected override void BindRepeater()
        {
            m_TB_ExtV2LectureModel.sLecType = drpLecType.SelectedItem.Value.ToString();
            m_TB_ExtV2LectureModel.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
            m_TB_ExtV2LectureModel.sSkyCID = drpSkyCID.SelectedItem.Value.ToString();
            m_TB_ExtV2LectureModel.sSkyTID = drpSkyTID.SelectedItem.Value.ToString();
            // Free-text filters go through UsToolsBadCharSQL, while dropdown values are used as
            // selected.
            m_TB_ExtV2LectureModel.sLecName = UsToolsBadCharSQL(txtLecName.Text.Trim());
            m_TB_ExtV2LectureModel.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            // Entity fields carry the filters here: dCreateDate holds the begin date, iID holds
            // the end date, and sLecJieName holds the txtUserIDN text.
            m_TB_ExtV2LectureModel.dCreateDate = UsToolsBadCharSQL(txtBeginDate.Text.Trim());
            m_TB_ExtV2LectureModel.iID = UsToolsBadCharSQL(txtEndDate.Text.Trim());
            m_TB_ExtV2LectureModel.sLecJieName = UsToolsBadCharSQL(txtUserIDN.Text.Trim());

            PaginationPage pageInfo = new PaginationPage();
            // The page index and size come from the pager, so a page change only needs a rebind.
            pageInfo.iPageIndex = this.Pager.CurrentPageIndex;
            pageInfo.iPageSize = this.Pager.PageSize;
            SkySortInit(ref pageInfo);
            int iRecordCount;

            iRecordCount = m_TB_ExtV2LectureService.GetList(m_TB_ExtV2LectureModel, ref pageInfo);
            // The grid is bound only when GetList returns 0. Any other value leaves the grid, the
            // pager count and the saved SQL as they were.
            if (iRecordCount == 0)
            {
                Pager.RecordCount = pageInfo.iRecordCount;
                rptInfo.DataSource = pageInfo.dt;
                rptInfo.DataBind();
                // The query text of this bind is kept in ViewState for later postbacks.
                ViewState["sSQL"] = pageInfo.sSQL;
            }
		}

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindRepeater();
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkRowClick = (LinkButton)sender;
            // The clicked link's lowercased ID selects the action, so the links must keep these
            // IDs.
            string sCommandName = lnkRowClick.ID.ToLower();

            int iPageIndex = Pager.CurrentPageIndex;

            switch (sCommandName)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbdel":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    // The export uses the column lists and the title set in Page_Load.
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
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
            // default(FuncID) is passed as the function ID. Rebinding afterwards removes the
            // deleted rows from the grid.
            base.UsDeleteList(default(Us.FrameWork.FuncID), sTName, sLogInfo, rptInfo);
            BindRepeater();
        }

        protected void drpSkyDID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Reloads the college list for the chosen department. The new choice takes effect only
            // at the next bind.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
	}
}
