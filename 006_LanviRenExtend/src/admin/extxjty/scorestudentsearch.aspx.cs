/*
 * Lists student score records in a paged, filterable repeater and handles add, delete and Excel
 * export actions. Page_Load fills the shared pDefault settings on every request, and on the first
 * load it fills the filter dropdowns and then binds. BindRepeater copies the filter controls and
 * the login user's role limits into the sSearch object, asks sSt for one page, and binds the
 * result. The search button, the pager and a delete all rebind through BindRepeater.
 */
using Us.BLL.Extend.extxjty;
using Us.Entity.Add;
using Us.FrameWork;
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.admin.extxjty
{
    public class scorestudentsearch : LanviRen.Extend.BasePageV5
    {
        /// <summary>
        /// Created once per page instance in the constructor and reused for every bind.
        /// </summary>
        SkyStudentUndergraduateService sSt = null;
        /// <summary>
        /// Carries the search criteria; BindRepeater overwrites its fields on each bind, so some
        /// values such as the make-up and result-type choices are held in fields like
        /// sSkyTeacherDID and sSkyTeacherPID.
        /// </summary>
        SkyClass sSearch = null;
        protected HtmlForm Form1;
        protected DropDownList drpSTableName;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyCID;
        protected DropDownList drpSkyTID;
        protected DropDownList drpResultsIsMakeUp;
        protected DropDownList drpResultsType;
        protected TextBox txtUserID;
        protected TextBox txtCourseName;
        protected TextBox txtUserName;
        protected TextBox txtID;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            // These settings sit outside the IsPostBack check, so the postback handlers for add,
            // delete and export can also read them.
            pDefault.sTInfo = "学生成绩数据";
            pDefault.sAddUrl = "studentscoreedit_A.aspx";
            pDefault.sTName = "SkySubjectScore";
            pDefault.sEditUrl = pDefault.sAddUrl;
            // Column titles separated by "|?"; UsExcelDataTable takes these together with
            // sExcelValue, so titles and value expressions pair up by position.
            pDefault.sExcelTitle = "成绩|?成绩名称|皨|补考|?补考名称|皨|院系|?院系名称|皨|专业|?专业名称|皨|班级|?班级名称|皨|姓名|?学号|?准考证|?身份证|?课程名称|?补考课程|?课程学时|?课程学分|?学期|?学年度|?层次|?类别|?命题类型|?命题做法|?执行方案|?系(部)审核状态|?客户端审核状态|?学生审核状态";
            pDefault.sExcelValue = "CASE WHEN SSCOIsReExam='1' THEN  '补考' ELSE '正常成绩' END|?乱数假文的创作缘由和演变过程，公元45年，西塞罗写了《论至善与至恶之定义》，本文一个部分的内容|?case when SSCOIsMakeUp='1' then  '补考' else '成绩' end|?case when SSCOIsMakeUp='1' then  '正常成绩' else '补考成绩' end |?(SELECT SkyDName FROM SkyDepartment WHERE SkyDID=USSS.SkyDID)|?(SELECT SkyPName FROM SkyProfessional WHERE SkyPID=USSS.SkyPID)|?(SELECT SkyCName FROM SkyClass WHERE SkyCID=USSS.SkyCID)|?(SELECT SName FROM S_SkyStudent WHERE SUserID=USSS.USSSStudentID)|?(SELECT SUserID FROM S_SkyStudent WHERE SUserID=USSS.USSSStudentID)|?(SELECT SADD3 FROM S_SkyStudent WHERE SUserID=USSS.USSSStudentID)|?(SELECT SADD2 FROM S_SkyStudent WHERE SUserID=USSS.USSSStudentID)|?(SELECT SkyCName FROM SkyClass WHERE SkyCID=USSS.SkyCID)|?(SELECT SSE_News FROM SkyStudentExamination WHERE SSECID=USSS.USSSCourseID)|	?(SELECT SSE_Credit FROM SkyStudentExamination WHERE SSECID=USSS.USSSCourseID)|	?(SELECT SkyTName FROM SkyTerm WHERE SkyTID=USSS.SkyTID)|	?(SELECT TM_YearNum FROM T_Month WHERE USSS.TM_CID=T_Month.TM_CID)|?(SELECT SkyEName FROM SkyEducation WHERE SkyEID=USSS.SkyEID)|	?(SELECT SkyTypeName FROM SkyType WHERE SkyCID7=USSS.SkyTID7)|?(SELECT SkyScheduleProposition FROM SkyStudentExamination WHERE SSECID=USSS.USSSCourseID)|?(SELECT SkyScheduleProposition FROM SkyStudentExamination WHERE SSECID=USSS.USSSCourseID)|?(SELECT SkySubjectProposition FROM SkyStudentExamination WHERE SSECID=USSS.USSSCourseID)|?case when UDIsAuditing1IsPass=1 then '已审核' else '未审核' end |? case when UDIsAuditing2IsPass=1 then '已审核' else '未审核' end|? case when SUIsAuditingIsPass=1 then '已审核' else '未审核' end";
            pDefault.sSize = "138";
            if (!IsPostBack)
            {
                SkyIsGoFunction(Us.Entity.SkyRegisterModel.成绩管理系统06);
                UsShowDefaultInfo();
                Us.Entity.S_SkyLoginUser sUser = this.SkyGetLoginUser();
                // School and department administrators see only their own user ID in the filter,
                // cannot edit that box, and cannot delete.
                if (sUser.sRoleID == SkyRole.学校管理员.GetHashCode().ToString() || sUser.sRoleID == SkyRole.系部管理员.GetHashCode().ToString())
                {
                    txtUserID.Text = sUser.sUserID;
                    txtUserID.Enabled = false;
                    LnkBDelete.Enabled = false;
                }
                // A missing "id" query value becomes an empty filter rather than null, because
                // BindRepeater calls Trim on this text.
                txtID.Text = Request.QueryString["id"] ?? "";

                // BindRepeater reads SelectedItem on the department, class and term lists, so
                // these lists must be filled first.
                UsLoadDefault();
                BindRepeater();
            }
        }

        /// <summary>
        /// Collects the filters into sSearch and runs one paged query. Free-text boxes pass through
        /// UsToolsBadCharSQL, while dropdown values are used as they are.
        /// </summary>
        protected override void BindRepeater()
        {
            this.sSearch.sSkyTeacherDID = drpResultsIsMakeUp.SelectedItem.Value;
            this.sSearch.sSkyTeacherPID = drpResultsType.SelectedItem.Value;
            this.sSearch.sCLeader = UsToolsBadCharSQL(txtUserID.Text.Trim());
            this.sSearch.sSGrade = UsToolsBadCharSQL(txtUserName.Text.Trim());
            this.sSearch.sSkyCName = UsToolsBadCharSQL(txtCourseName.Text.Trim());
            this.sSearch.sSkyDID = drpSkyDID.SelectedItem.Value;
            this.sSearch.sSkyCID = drpSkyCID.SelectedItem.Value;
            this.sSearch.sSkyPID = drpSkyTID.SelectedItem.Value;
            this.sSearch.iID = UsToolsBadCharSQL(txtID.Text.Trim());
            //如果是教务处班主任，则学生列表只显示本班主任班级的学生信息
            Us.Entity.S_SkyLoginUser sUser = this.SkyGetLoginUser();
            // A class teacher's own class replaces whatever class the dropdown shows.
            if (sUser.sRoleID == SkyRole.教务处班主任.GetHashCode().ToString())
            {
                this.sSearch.sSkyCID = sUser.sSkyCID;
            }
            // A teacher's user ID is placed in sIP, which further limits the query.
            if (sUser.sRoleID == SkyRole.教师.GetHashCode().ToString())
            {
                this.sSearch.sIP = sUser.sUserID;
            }

            // The page number and size come from the pager, and SkySortInit sets up sorting on the
            // same object before the query uses it.
            PaginationPage page = new PaginationPage();
            page.iPageIndex = Pager.CurrentPageIndex;
            page.iPageSize = Pager.PageSize;

            this.SkySortInit(ref page);
            int iResult = this.sSt.GetListStudentScoreList(sSearch, ref page);
            // Only a result of 0 updates the pager, the repeater and the SQL saved in ViewState;
            // any other result leaves the previous page on screen.
            if (iResult == 0)
            {
                Pager.RecordCount = page.iRecordCount;
                rptInfo.DataSource = page.dt;
                rptInfo.DataBind();
                this.ViewState["SkyBandSql"] = page.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, this branch only resets the pager to page 1 and does
            // not call BindRepeater itself.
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
            // Several link buttons share this handler, and each one is told apart by its
            // lower-cased control ID.
            LinkButton lnk = (LinkButton)sender;
            string sID = lnk.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;
            switch (sID)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                // The edit action does nothing here.
                case "lnkbedit":

                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    // Exports using the title and value lists set in Page_Load.
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }

        }



        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }

        protected void UsDeleteList()
        {
            this.UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Deletes the records selected in rptInfo under the score-import function ID, then
            // rebinds so the list no longer shows them.
            this.UsDeleteList(FuncID.成绩导入, sTName, sLogInfo, this.rptInfo, true);
            this.BindRepeater();
        }
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the department changes, the class list is rebuilt to show only that
            // department's classes.
            this.UsToolsInitClassByDept(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }

        public void UsLoadDefault()
        {
            this.UsToolsInitDepartmentInfo(drpSkyDID);

            this.UsToolsInitTermInfoSelect(drpSkyTID); 

            // The class list uses the department that is selected once the department list has
            // been filled.
            this.UsToolsInitClassByDept(drpSkyCID, drpSkyDID.SelectedItem.Value);

        }

        public scorestudentsearch()
        {
            this.sSt = new SkyStudentUndergraduateService();
            this.sSearch = new SkyClass();
        }
    }
}
