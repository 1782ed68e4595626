/*
 * Checks the course attendance and course plan screens, either by driving the running site over
 * HTTP or by calling SkyCourseAttendanceService list methods directly. Each test writes its own
 * rows first, by raw SQL or by the student manager's save, keyed with the class-wide Run suffix so
 * its queries see only its own data. Web tests GET a page, then POST its hidden fields plus one
 * button name to run that button's handler. Service tests pass a PaginationPage by ref and read
 * the rows left in page.dt.
 */
using System;
using System.Net;
using NUnit.Framework;
using Us.BLL.Extend.extcourse;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>Course attendance (class course lists, sitting form) and course plan screens of admin/extcourse.</summary>
    public class Course2Tests
    {
        /// <summary>
        /// Six hex characters of a new GUID, shared by every test in this class; e.g. "3f9a2c"
        /// gives class "C3f9a2c", so all students added to "C"+Run in one run share that class.
        /// </summary>
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);
        static readonly SkyCourseAttendanceService Service = new SkyCourseAttendanceService();

        /// <summary>
        /// Fails the test at setup unless ExecuteSQL returns 0.
        /// </summary>
        static void Sql(string sql) { Assert.AreEqual(0, Service.res.ExecuteSQL(sql)); }

        /// <summary>A student saved as the student manager saves one (WebStudent, behind its licence check).</summary>
        public static void Student(string id, string name, string cls)
        {
            var m = new Us.Entity.S_SkyStudent { sUserID = id, sUserName = name, sSkyCID = cls };
            // Saved with operator "admin" and an empty config object; the call must return the
            // save-success text.
            Assert.AreEqual("保存成功", new Us.BLL.clsStudent.WebStudent().BasicUpdateStudentByID(m, "admin", new Us.Entity.S_SkyConfigXML()));
        }

        static void ClassCourse(string dc, string term, string name)
        {
            // Both rows carry dc and class "C"+Run; callers vary dc and term to set up several
            // courses of one class.
            Sql("insert into SkyClassCourse (sSkyDepartCourseID, sSkyTID, sSkyCID, sCourseName) values ('" + dc + "', '" + term + "', 'C" + Run + "', '" + name + "')");
            Sql("insert into SkyDepartCourse (sC_DID, sC_ID, CC_ID, sDC_SourceType) values ('" + dc + "', 'C" + Run + "', 'K" + Run + "', 'SkyCourse')");
        }

        [Test]
        public void AttendanceFormInitialisesTheClassThenSavesALeave()
        {
            // The upper bound is exclusive, so the value lies from 100000 to 1999999999; it serves
            // as the entry's iID, the page's sid and the posted course field.
            int entry = new Random().Next(100000, 2000000000);
            Sql("insert into TB_ExtSkyDepartCourseEntry (iID, iSkyCID) values (" + entry + ", 'C" + Run + "')");
            Sql("insert into SkyDepartCourse (sC_DID, sC_ID, CC_ID, sDC_SourceType) values ('C" + Run + "', 'C" + Run + "', 'K" + Run + "', 'SkyCourse')");
            Student("a" + Run, "A", "C" + Run);
            Student("b" + Run, "B", "C" + Run);
            var cookies = Site.SignedIn();
            HttpStatusCode status;
            string path = "/admin/extcourse/courseattendancemanager.aspx?sid=" + entry;
            string page = Site.Get(path, cookies, out status);
            // Resent with both posts so the init and save handlers see the same class, entry and
            // attendance ID.
            string fields = "&txtSkyCID=C" + Run + "&txtSkyDepartCourseID=" + entry + "&txtAttID=S" + Run;
            page = Site.Post(path, Site.Hidden(page) + "btnInit=x" + fields, cookies, out status);
            StringAssert.Contains("初始化成功", page);
            StringAssert.Contains("a" + Run, page);
            StringAssert.Contains("b" + Run, page);
            // %24 encodes '$': repeater item ctl01's attendance drop-down and remark are set to
            // 901 and "ill" before btnSave runs.
            page = Site.Post(path, Site.Hidden(page) + "btnSave=x" + fields + "&rptInfo%24ctl01%24ddlAtten=901&rptInfo%24ctl01%24tbRemark=ill", cookies, out status);
            StringAssert.Contains("数据保存成功", page);
            // Exactly one detail row of this attendance ID carries the posted code and remark.
            Assert.AreEqual("1", Service.res.ExecuteSQLScalar("select count(*) from SkyCourseAttendanceDetail where sSAD_AttID = 'S" + Run + "' and sSAD_Attend = '901' and sSAD_Remark = 'ill'"));
        }

        [Test]
        public void AttendanceFormRefusesAnEmptyTitle()
        {
            var cookies = Site.SignedIn();
            HttpStatusCode status;
            string path = "/admin/extcourse/courseattendancemanager.aspx?sid=E" + Run;
            string page = Site.Get(path, cookies, out status);
            page = Site.Post(path, Site.Hidden(page) + "btnSubmit=x&txtSATtile=&txtSADate=2026-01-01", cookies, out status);
            StringAssert.Contains("不能为空", page);
            Assert.AreEqual("0", Service.res.ExecuteSQLScalar("select count(*) from SkyCourseAttendance where sSkyDepartCourseID = 'E" + Run + "'"));
            // page is reassigned inside the assertion, so the second submit resends the first
            // answer's hidden fields.
            for (int i = 0; i < 2; i++)
                StringAssert.Contains("成功", page = Site.Post(path, Site.Hidden(page) + "btnSubmit=x&txtAttID=E" + Run + "&txtSATtile=t&txtSADate=2026-01-01", cookies, out status));
            // Still one row: the second submit updates the sitting stored under the sid.
            Assert.AreEqual("1", Service.res.ExecuteSQLScalar("select count(*) from SkyCourseAttendance where sSkyDepartCourseID = 'E" + Run + "'"), "a second 确定 saves the same sitting");
        }

        [Test]
        public void AttendanceCourseListHoldsOnlyCoursesInAnOpenPeriod()
        {
            ClassCourse("O" + Run, "T" + Run, "open-" + Run);
            ClassCourse("P" + Run, "T" + Run, "past-" + Run);
            // O's window spans now and P's closed before now, so only O should be listed.
            Sql("insert into SkyAttendance (sC_DID, SA_StartDate, SA_EndDate) values ('O" + Run + "', getdate() - 1, getdate() + 1), ('P" + Run + "', getdate() - 9, getdate() - 5)");
            var page = new PaginationPage { sKeyID = "iID", sOrder = "desc" };
            Assert.AreEqual(0, new SkyCourseAttendanceService().GetCourseList(new SkyClassCourse { sSkyTID = "T" + Run }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("open-" + Run, page.dt.Rows[0]["sCourseName"].ToString());
        }

        [Test]
        public void AttendanceSearchLeavesOutCoursesWithAnAppliedSitting()
        {
            ClassCourse("A" + Run, "U" + Run, "applied-" + Run);
            ClassCourse("F" + Run, "U" + Run, "free-" + Run);
            StringAssert.Contains("成功", Site.Submit(Site.SignedIn(), "/admin/extcourse/courseattendancemanager.aspx?sid=A" + Run,
                "btnSubmit=x&txtSATtile=t" + Run + "&txtSADate=2026-10-08&drpSAType=" + Uri.EscapeDataString("申请考勤")));
            var page = new PaginationPage { sKeyID = "iID", sOrder = "desc" };
            // Course A was marked applied through the page above, so only F remains in term U+Run.
            Assert.AreEqual(0, new SkyCourseAttendanceService().GetAttendanceDetailSearchList(new SkyClassCourse { sSkyTID = "U" + Run }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("free-" + Run, page.dt.Rows[0]["sCourseName"].ToString());
        }

        [Test]
        public void AttendanceSearchByDateTakesEachStudentsLatestCourse()
        {
            ClassCourse("X" + Run, "V" + Run, "older-" + Run);
            ClassCourse("Y" + Run, "V" + Run, "latest-" + Run);
            ClassCourse("Z" + Run, "V" + Run, "only-" + Run);
            // Copies the class course's iID as text into sCC_ID; every record's range covers the
            // search date used below.
            Action<string, string, int> info = (student, dc, si) => Sql("insert into SkyStudentInfo (sS_ID, sCC_ID, sSI_ID, sSAdd1, sSAdd2) select '" + student
                + "', cast(iID as varchar(20)), " + si + ", '2026-03-01', '2026-07-31' from SkyClassCourse where sSkyDepartCourseID = '" + dc + "'");
            info("i" + Run, "X" + Run, 1);
            info("i" + Run, "Y" + Run, 2);
            info("j" + Run, "Z" + Run, 1);
            var page = new PaginationPage { sKeyID = "iID", sOrder = "desc" };
            Assert.AreEqual(0, new SkyCourseAttendanceService().GetAttendanceDetailSearchList(new SkyClassCourse { sSkyTID = "V" + Run, sStartDate = "2026-06-01" }, ref page));
            // i has records on X (sSI_ID 1) and Y (2), and j has one on Z, so the expected rows
            // are Y for i, from its higher sSI_ID, and Z for j, with Z first under iID descending.
            Assert.AreEqual(2, page.dt.Rows.Count, "one course a student, from the student's latest record");
            Assert.AreEqual("only-" + Run, page.dt.Rows[0]["sCourseName"].ToString());
            Assert.AreEqual("latest-" + Run, page.dt.Rows[1]["sCourseName"].ToString());
        }

        [Test]
        public void StudentListHoldsStudentsOfAnyClass()
        {
            Student("l" + Run, "L", "C" + Run);
            // The study states no page writes.
            Sql("update SkyStudent set sS_ST = 0, sS_STATE = 0 where sUserID = 'l" + Run + "'");
            // The student must be among the first 1000 rows.
            var page = new PaginationPage { sKeyID = "iID", sOrder = "desc", iPageSize = 1000 };
            Assert.AreEqual(0, Service.GetList(new SkyStudent { sSkyDID = "", sSkyPID = "", sSkyCID = "", sSAdd1 = "", sUserID = "", sSAdd2 = "", sSAdd3 = "", sSAdd4 = "" }, ref page));
            string listed = "";
            // The trailing comma stops "l"+Run from matching a longer ID that begins with it.
            foreach (System.Data.DataRow row in page.dt.Rows) listed += row["sUserID"] + ",";
            StringAssert.Contains("l" + Run + ",", listed);
        }

        [Test]
        public void CoursePlanManagerAddsAMajor()
        {
            var cookies = Site.SignedIn();
            HttpStatusCode status;
            string path = "/admin/extcourse/extcourseplanmanager.aspx";
            string page = Site.Get(path, cookies, out status);
            // Six digits starting with 9: Next returning 48213 gives "948213".
            string id = "9" + new Random().Next(10000, 99999);
            page = Site.Post(path, Site.Hidden(page) + "btnSubmit=x&txtSkyPID=" + id + "&txtSkyPName=major-" + Run, cookies, out status);
            StringAssert.Contains("成功", page);
            Assert.AreEqual("major-" + Run, Service.res.ExecuteSQLScalar("select sSkyPName from SkyProfessional where sSkyPID = '" + id + "'"));
        }
    }
}
