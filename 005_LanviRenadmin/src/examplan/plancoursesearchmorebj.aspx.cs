/*
 * Builds a filtered query over CourseInfo from the page's dropdowns and text boxes, counts its
 * rows for the pager and binds the current page of results to a repeater. The department dropdown
 * drives the professional, class and teacher dropdowns, and the professional dropdown drives the
 * class dropdown. SkyBindSQL writes the shared sSQL field, and SkyBindCount and BindRepeater read
 * it, so the query must be rebuilt before either runs. Each change to a filter clears the repeater
 * until the next search.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.BLL;
using Us.BLL.clsPublic;
using Us.BLL.clsStudent;
using Us.Entity;
using LanviRen;
namespace LanviRen.admin.examplan 
{
    public partial class plancoursesearchmorebj : NewBasicWeb
    {
        /// <summary>
        /// Holds the query text that SkyBindSQL rebuilds on each call and that SkyBindCount and
        /// BindRepeater then run.
        /// </summary>
        public string sSQL = string.Empty;
	public string sUsed;
	public string sNoUsed;
	/// <summary>
	/// Helper that runs sSQL, both to count its rows and to fetch one page of it.
	/// </summary>
	public SkyTools res = new SkyTools();
        protected void Page_Load(object sender, EventArgs e)
        {


            // These values are set on every request, postbacks included, so the link and delete
            // handlers can read them.
            P_Sky_Redirect = "plancoursesearchmorebj.aspx";
            P_Sky_STName = "CourseInfoBJ";
            P_Sky_STInfo = "CourseInfoBJ";
            // On the first request the dropdowns are filled before BtnSearch runs, because the
            // search reads their selected values.
            if (!Page.IsPostBack)
            {
                SkyIsGoFunction(SkyRegisterModel.考试安排系统13);
                skyUserisLogin();
                SkyShowDefaultInfo();
                SkyLoadDefault();
                BtnSearch();
            }
        }
        /// <summary>
        /// If SkyAdminDID returns a value that is neither empty nor SkyGetAdmin, that department is
        /// preselected and locked. The change handler is called directly with nulls to fill the
        /// lists that depend on the department.
        /// </summary>
        protected void SkyLoadDefault()
        {
            SkyInitDepartmentInfo(drpSkyDID);
            SkyInitTermInfo(drpSkyTID);
            string skyVal = SkyAdminDID();
            if (skyVal != "" && skyVal != SkyGetAdmin)
            {
                SkyInitDropDownList(drpSkyDID, skyVal);
                drpSkyDID_SelectedIndexChanged(null, null);
                drpSkyDID.Enabled = false;
            }
        }
        /// <summary>
        /// Refills the professional list for the selected department, with P_Sky_Select passed as
        /// the leading entry.
        /// </summary>
        protected void SkyProfessional()
        {
            WebProfessional Pro = new WebProfessional();
            DataTable skyData = Pro.BasicGetProfessionalByDID(drpSkyDID.SelectedValue);
            SkyInitDropDownList(drpSkyPID, skyData, P_Sky_Select);
        }
        /// <summary>
        /// Refills the class list from the selected professional, so it must run after
        /// SkyProfessional whenever both are refreshed.
        /// </summary>
        protected void SkyClass()
        {
            WebClass cla = new WebClass();
            DataTable skyData = cla.BasicGetClassByPID(drpSkyPID.SelectedValue);
            SkyInitDropDownList(drpSkyCID, skyData, P_Sky_Select);
        }
        protected void SkyTeacher()
        {
            WebTeacher tea = new WebTeacher();
            DataTable skyData = tea.BasicGetTeacherByDepartmentID(drpSkyDID.SelectedValue);
            SkyInitDropDownList(drpUserID, skyData, P_Sky_Select);

        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted literal; for example,
        /// O'Neil becomes O''Neil.
        /// </summary>
        protected string SkySqlValue(string sValue)
        {
            return sValue.Replace("'", "''");
        }

        public void SkyBindSQL()
        {
            // The top 30 limit is part of the base query, so every later filter and the order
            // clause work inside it.
            sSQL = "select top 30 a.SkyID,a.SkyCourseNo,a.SkyCourseName,a.SkyCourseNameDIY,a.SkyTermID,a.SkyTermName,a.SkyDepartmentID,a.SkyDepartmentName,a.SkyProfessionalID,a.SkyProfessionalName,a.SkyMajorID,a.SkyMajorName,a.SkyGrade,a.SkyTeacherID,a.SkyTeacherName,a.SkyGradeType,a.SkyCheckType,a.SkyDegreeType,a.SkyTMFCredit,a.SkyTMFHour,";
            sSQL += "a.SkyIntervalWeekLow,a.SkyIntervalWeekHigh,a.SkyIntroduce,a.SkyBookID,a.SkyBookName,a.SkyPadAddDate,a.SkyPadAddUserID,a.SkyPadAddUserName,";
            // The 1535 column gets a label only when at least one of the five flags is 'YES', and
            // is empty otherwise. For example, 1535 NULL and 3510 'YES' gives '未使用', and no 'YES'
            // flag at all gives ''.
            sSQL += "(case when a.SkyBJList_1535='YES' or a.SkyBJList_3510='YES' or a.SkyBJList_4335='YES' or a.SkyBJList_5210='YES' or a.SkyBJList_5835='YES' then (case a.SkyBJList_1535 when 'YES' then '已使用' else '未使用' end) else '' end) as SkyBJList_1535,";
            sSQL += "(case a.SkyBJList_3510 when 'YES' then '已使用' else '未使用' end) as SkyBJList_3510,";
            sSQL += "(case a.SkyBJList_4335 when 'YES' then '已使用' else '未使用' end) as SkyBJList_4335,";
            sSQL += "(case a.SkyBJList_5210 when 'YES' then '已使用' else '未使用' end) as SkyBJList_5210,";
            sSQL += "(case a.SkyBJList_5835 when 'YES' then '已使用' else '未使用' end) as SkyBJList_5835";
            sSQL += " from CourseInfo as a where 1=1";
            // Each active filter appends an "and ..." clause to sTips. sTitle joins the selected
            // item texts with no separator between them.
            string sTips = string.Empty, sValue = string.Empty, sTitle = string.Empty;
            sValue = drpSkyTID.SelectedValue.ToString();
            if (sValue != "" && sValue != SkyGetAdmin)
            {
                sTips += "and SkyTermID='" + SkySqlValue(sValue) + "' ";
                sTitle += drpSkyTID.SelectedItem.Text.Trim();
            }
            sValue = drpSkyDID.SelectedValue.ToString();
            if (sValue != "" && sValue != SkyGetAdmin)
            {
                sTips += "and SkyDepartmentId='" + SkySqlValue(sValue) + "' ";
                sTitle += drpSkyDID.SelectedItem.Text.Trim();
            }
            sValue = drpSkyPID.SelectedValue.ToString();
            if (sValue != "" && sValue != SkyGetAdmin)
            {
                sTips += "and SkyProfessionalId='" + SkySqlValue(sValue) + "' ";
                sTitle += drpSkyPID.SelectedItem.Text.Trim();
            }
            sValue = drpSkyCID.SelectedValue.ToString();
            if (sValue != "" && sValue != SkyGetAdmin)
            {
                sTips += "and SkyMajorId='" + SkySqlValue(sValue) + "' ";
                sTitle += drpSkyCID.SelectedItem.Text.Trim();
            }
            sValue = drpUserID.SelectedValue.ToString();
            if (sValue != "" && sValue != SkyGetAdmin)
            {
                sTips += "and SkyTeacherId='" + SkySqlValue(sValue) + "' ";
                sTitle += drpUserID.SelectedItem.Text.Trim();
            }
            sValue = txtPAddUserName.Text.ToString();
            if (sValue != "" && sValue != SkyGetAdmin)
            {
                sTips += "and SkyPadAddUserName like '%" + SkySqlValue(sValue) + "%' ";
            }
            // The date boxes are inserted as text literals, and the database does the comparison
            // against SkyPadAddDate.
            sValue = txtStartDate.Text.ToString();
            if (sValue != "")
            {
                sTips += "and SkyPadAddDate >= '" + SkySqlValue(sValue) + "' ";
            }
            sValue = txtEndDate.Text.ToString();
            if (sValue != "")
            {
                sTips += "and SkyPadAddDate <= '" + SkySqlValue(sValue) + "' ";
            }
            sTitle += "课程已使用未使用详细信息列表";
		    
            // Wrapping the clauses in "and (1=1 ...)" lets each clause begin with "and".
            if (sTips != "")
            {
                sSQL = sSQL + " and (1=1 " + sTips + ") ";

            }
            // With top 30 and this descending order, the query returns the 30 highest SkyID rows
            // that match.
            sSQL += " order by a.SkyID desc";
            litTitle.Text = sTitle;
            SkyToolMessageJS("加载课程信息完毕");
        }

        protected void gvInfo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                SkyGridViewRow(e);
            }
        }
        /// <summary>
        /// Dispatches on the lowercased ID of the clicked link. lnkbpassd and any other ID return
        /// without doing anything.
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkbtn1 = (LinkButton)sender;
            string s_id = lnkbtn1.ID.ToLower();
            int pagenum = Pager.CurrentPageIndex;
            switch (s_id)
            {
                case "lnkbadd":
                    if (P_Sky_Redirect == "")
                    {
                        return;
                    }
                    Response.Redirect(P_Sky_Redirect);
                    return;
                case "lnkbdelete":
                    SkyDelete();
                    return;
                case "lnkbpassd":
                    return;
            }
        }
        protected void SkyDelete()
        {
            SkyDeleteList(P_Sky_STName, P_Sky_STInfo);
        }
        /// <summary>
        /// Refreshes the list by running the full search again.
        /// </summary>
        protected void SkyDeleteList(string sTName, string sLogInfo)
        {
            BtnSearch();
        }

        /// <summary>
        /// Rebuilds the query and rebinds the requested page without recounting, so RecordCount
        /// keeps its value from the last search.
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            SkyBindSQL();
            BindRepeater();
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BtnSearch();
        }
        /// <summary>
        /// Order matters here: the query is built before the count, and BindRepeater rebuilds it
        /// again before fetching the page.
        /// </summary>
        public void BtnSearch()
        {
            SkyThreading();
            SkyBindSQL();
            SkyBindCount();
            BindRepeater();
        }

        public void SkyBindCount()
        {
            // The count helper's result is converted to int and becomes the pager's total, which
            // sets how many pages there are.
            int skyPage = Convert.ToInt32(res.SkyGetSQLCount(sSQL));
            Pager.RecordCount = skyPage;
        }
        /// <summary>
        /// Data is fetched only when both the professional and class dropdowns have a non-empty
        /// selected value. Otherwise no data source is assigned on this call.
        /// </summary>
        protected override void BindRepeater()
        {
            SkyBindSQL();
            SkyThreading();
            if (drpSkyPID.SelectedValue != "")
            {
                            if (drpSkyCID.SelectedValue != "")
                            {
                                // Fetches only the rows for the pager's current page index and
                                // page size.
                                DataTable skyData = res.SkyDataTablePage(sSQL, Pager.CurrentPageIndex, Pager.PageSize);
                                rptInfo.DataSource = skyData;
                                rptInfo.DataBind();
                            }
            }
        }
        /// <summary>
        /// Every filter change handler calls this, so results from earlier filters are cleared
        /// until the user searches again.
        /// </summary>
        protected void SetGridViewNull()
        {
            rptInfo.DataSource = null;
            rptInfo.DataBind();
        }

        protected void drpSkyTID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
        }
        /// <summary>
        /// A department change refills the three dependent lists. The class list is built from the
        /// professional list that was just refilled.
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
            SkyProfessional();
            SkyClass();
            SkyTeacher();
        }

        protected void chkTrue_CheckedChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
        }

        /// <summary>
        /// A professional change refills only the class list; the teacher list depends on the
        /// department alone.
        /// </summary>
        protected void drpSkyPID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
            SkyClass();
        }

        protected void drpSkyCID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
        }
        protected void gvInfo_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }

    }
    
}
