/*
 * Builds a course attendance Excel export for a single student when the page is first requested.
 * UsExportData reads the course, class and user IDs from the request and runs five SQL queries
 * through the service's res. It then assembles a title, a subtitle and a file name from the term
 * row, the user row and the soft config. Finally it hands the enrolment, rule and attendance
 * tables to UsExcel.
 */
namespace LanviRen.Extend.admin.extcourse
{
    using System;
    using System.Data;
    using Us.BLL.Extend.extcourse;
    using Us.FrameWork;
    using Us.FrameWork.WebTools;
    using Us.Entity.Extend;

    public class courseattendanceexport : BasePageV5
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The export runs only on the first request, not on postbacks, so a postback on this
            // page produces no file.
            if (!this.Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.UsExportData();
            }
        }

        public void UsExportData()
        {
            SkyCourseAttendanceService service = new SkyCourseAttendanceService();
            SkyCourseAttendance model = new SkyCourseAttendance();
            string sCourseID = "0";
            string sClassID = "";
            string sUserID = "";
            // A missing parameter falls back to "0" for the course and to "" for the class and
            // user; these values then go into the queries unchanged.
            sCourseID = base.Request.Params["SkyDepartCourseID"] ?? "0";
            sClassID = base.Request.Params["SkyClassID"] ?? "";
            sUserID = base.Request.Params["UserID"] ?? "";
            // Doubling single quotes keeps each value inside its quoted SQL literal; for example
            // O'Brien becomes O''Brien.
            string sUserIDSql = sUserID.Replace("'", "''");
            string sCourseIDSql = sCourseID.Replace("'", "''");
            string strSQL = "";
            DataTable dt = new DataTable();
            DataTable dt3 = new DataTable();
            DataTable dtUser = new DataTable();
            DataTable dtRule = new DataTable();
            DataTable dtAttendance = new DataTable();
            // The SQL returns sTitle and sTName as empty strings, so the teacher and opening-time
            // slots in the subtitle come out blank.
            strSQL = @"select t1.*,t3.*,'' as sTitle,'' as sTName,t1.Memo as Org,t2.Memo as ClassName
  from s_userjob t1,S_skyDepartCourse t2,S_SkyTerm t3 where 
  t1.SkyDepartCourseID= '${SkyDepartCourseID}' and t1.SkyDepartCourseID=t2.SkyDepartCourseID and t2.SkyTID=t3.SkyTID 
   ";
            strSQL = strSQL.Replace("${SkyDepartCourseID}", sCourseIDSql);
            service.res.ExecuteSQL(strSQL, ref dt3);
            strSQL = @"SELECT UserID,UserName,SCourseName from v_usercourse 
  where SkyDepartCourseID='${SkyDepartCourseID}'
  ";
            strSQL = strSQL.Replace("${SkyDepartCourseID}", sCourseIDSql);
            service.res.ExecuteSQL(strSQL, ref dt);
            strSQL = @"select * from s_usermain where UserID='${UserID}'";
            strSQL = strSQL.Replace("${UserID}", sUserIDSql);
            service.res.ExecuteSQL(strSQL, ref dtUser);
            strSQL = @"select * from v_courseattendance where UserID='${UserID}'";
            strSQL = strSQL.Replace("${UserID}", sUserIDSql);
            service.res.ExecuteSQL(strSQL, ref dtRule);
            strSQL = @"select * from v_courseattendancestud where UserID='${UserID}'";
            strSQL = strSQL.Replace("${UserID}", sUserIDSql);
            service.res.ExecuteSQL(strSQL, ref dtAttendance);
            // Both lookups need at least one row; an unknown user or course leaves the table empty
            // and Rows[0] throws.
            DataRow drT = dtUser.Rows[0];
            DataRow dr = dt3.Rows[0];
            // Despite its name, sClassName holds the student's UserName, and it is used in the
            // subtitle, the file name and the export call.
            string sClassName = drT["UserName"].ToString();
            // After string.Format, the doubled braces leave a literal ${sMakerUserName}
            // placeholder in the subtitle.
            string sStuClassShow = @"出勤率统计：<br/>班级名称：{0}
      授课老师：{1}开课时间：{2}
      学生姓名：<br>{3}
      考评时间：{4} 至 {5}
      制表人：${{sMakerUserName}}            
      ";
            sStuClassShow = string.Format(sStuClassShow
                                   , dr["ClassName"].ToString()
                                   , dr["sTName"].ToString()
                                   , dr["sTitle"].ToString()
                                   , sClassName
                                   , dr["sStartDate"].ToString(), dr["sEndDate"].ToString());
            Us.BLL.clsPublic.WebSoftConfig config = new Us.BLL.clsPublic.WebSoftConfig();
            Us.Entity.S_DorteVexConfig model2 = config.BasicGetSoftConfigByID("frmSF_Base");
            string strSchoolName = model2.sSchoolName;
            UsExcel usexcel = new UsExcel();
            UsExcelSet usExcelSet = new UsExcelSet();
            // The grid is built from dt, the students enrolled in the course, with column captions
            // and values looked up under these keys.
            usExcelSet.dt = dt;
            usExcelSet.sExcelTitleKey = "AttenRuleTitle";//显示中文名称
            usExcelSet.sExcelValueKey = "AttenRuleKey";
            usExcelSet.sExcelWidthKey = "";
            usExcelSet.sExcelTypeKey = "";
            usExcelSet.Landscape = true;
            usExcelSet.bExcelToClient = true;

            string sSystemTitle = Us.FrameWork.UsConfig.UsAppSettingsGet("SkySystemTitle");
            // When the SkySystemTitle setting is empty, a built-in default title is used instead.
            if (string.IsNullOrEmpty(sSystemTitle))
                sSystemTitle = "教学管理系统";
            usExcelSet.sTitle = strSchoolName + sSystemTitle;
            usExcelSet.sTitleSub = sStuClassShow;
            // The client file name joins the school name, an underscore, the student name and the
            // system title.
            usExcelSet.sShowName = strSchoolName + "_" + sClassName + sSystemTitle;

            string sUsFooterHtml = Us.FrameWork.UsConfig.UsAppSettingsGet("SkyExcelFooterHtml");
            if (string.IsNullOrEmpty(sUsFooterHtml))
                sUsFooterHtml = "";
            sUsFooterHtml =sUsFooterHtml.Replace("${sMakerUserSign", "owner");

            usexcel.UsExcelDataTableTRAttendance(ref usExcelSet, dtRule, dtAttendance, sCourseID, sClassID, sUserID, sClassName);
        }
    }
}
