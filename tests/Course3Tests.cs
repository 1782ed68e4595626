using System;
using System.IO;
using System.Net;
using NUnit.Framework;
using NPOI.XSSF.UserModel;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>Course plans, graduation checks, imports/exports (extexport) and lists of admin/extcourse, extxjty, extlecture.</summary>
    public class Course3Tests
    {
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);
        static readonly DbTools Db = new DbTools();

        static string Scalar(string sql) { return Db.ExecuteSQLScalar(sql); }

        /// <summary>Opens a page, then posts each step on the answer of the one before (a browser's postbacks).</summary>
        static string Chain(CookieContainer cookies, string path, params string[] steps)
        {
            HttpStatusCode status;
            string html = Site.Get(path, cookies, out status);
            foreach (string step in steps) html = Site.Post(path, Site.Hidden(html) + step, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            return html;
        }

        [Test]
        public void CoursePlanManagerUpdatesTheProgrammeItOpens()
        {
            var cookies = Site.SignedIn();
            string id = "U" + Run;
            StringAssert.Contains("增加", Site.Submit(cookies, "/admin/extcourse/extcourseplanmanager.aspx", "btnSubmit=x&txtSkyPID=" + id + "&txtSkyPName=a"));
            StringAssert.Contains("更新", Site.Submit(cookies, "/admin/extcourse/extcourseplanmanager.aspx?SkyPID=" + id, "btnSubmit=x&txtSkyPID=" + id + "&txtSkyPName=b"));
            Assert.AreEqual("1", Scalar("select count(*) from SkyProfessional where sSkyPID='" + id + "'"));
            Assert.AreEqual("b", Scalar("select sSkyPName from SkyProfessional where sSkyPID='" + id + "'"));
        }

        [Test]
        public void PlanCourseNumbersFollowTheOrderOfTheCurrentPlanOnly()
        {
            Db.ExecuteSQL("insert into TB_ExtCoursePlan (sSkyPID, sSkyTID, sCourseID, iShowID, iStatus) values ('N" + Run + "', '1', 'a', 7, 0), ('N" + Run + "', '1', 'b', 9, 0), ('N" + Run + "', '1', 'old', 3, 1)");
            Db.ExecuteSQL("exec prc_js_ExtProCourseNum -1");
            Assert.AreEqual("1", Scalar("select iShowID from TB_ExtCoursePlan where sSkyPID='N" + Run + "' and sCourseID='a'"));
            Assert.AreEqual("2", Scalar("select iShowID from TB_ExtCoursePlan where sSkyPID='N" + Run + "' and sCourseID='b'"));
            Assert.AreEqual("3", Scalar("select iShowID from TB_ExtCoursePlan where sSkyPID='N" + Run + "' and sCourseID='old'"));
        }

        [Test]
        public void GraduationAuditPassesTheTickedStudentOnly()
        {
            Db.ExecuteSQL("insert into SkyStudent (sUserID, sUserName) values ('G1" + Run + "', 'g" + Run + "'), ('G2" + Run + "', 'g" + Run + "')");
            string search = "btnSearch=x&txtUserName=g" + Run + "&drpSState=";
            string html = Chain(Site.SignedIn(), "/admin/extxjty/studentgraduationchecklist.aspx", search,
                "btnSave=x&drpSCheckType1=1&rptInfo%24ctl01%24chkSkyChoose=on&txtUserName=g" + Run);
            StringAssert.Contains("更新 1 名学生", html);
            Assert.AreEqual("1", Scalar("select count(*) from SkyStudentUndergraduate where sSCheckType='1' and sUserID like 'G_" + Run + "'"));
            html = Chain(Site.SignedIn(), "/admin/extxjty/studentgraduationchecklist.aspx", search.Replace("drpSState=", "drpSState=1"));
            Assert.AreEqual(1, html.Split(new[] { "chkSkyChoose\"" }, StringSplitOptions.None).Length - 1);
        }

        [Test]
        public void GraduationResultsSearchByCourseAndDelete()
        {
            Db.ExecuteSQL("insert into S_SkyStudentResults (sUserID, sResultsZY, iResultsIsMakeup) values ('R1', 'zy" + Run + "', 0), ('R2', 'zy" + Run + "', 1)");
            string html = Chain(Site.SignedIn(), "/admin/extxjty/studentgraduationcheckmanage.aspx", "btnSearch=x&txtCName=zy" + Run,
                "__EVENTTARGET=LnkBDelete&rptInfo%24ctl01%24chkSkyChoose=on&txtCName=zy" + Run);
            StringAssert.Contains("删除1条记录", html);
            Assert.AreEqual("1", Scalar("select count(*) from S_SkyStudentResults where sResultsZY='zy" + Run + "'"));
        }

        [Test]
        public void DirectionImportAddsEveryRowUnderItsOwnNumber()
        {
            string file = "/UsFiles/Temp/dir" + Run + ".xlsx";
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("Sheet1");
            string[][] rows = { new[] { "学号", "姓名", "系别" }, new[] { "A" + Run, "a", "D" }, new[] { "B" + Run, "b", "D" } };
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < 3; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            string path = Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "site") + file;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var f = File.Create(path)) book.Write(f);
            var cookies = Site.SignedIn();
            Chain(cookies, "/admin/extexport/exportstudentdirection.aspx", "__EVENTTARGET=radInput&oi=radInput",
                "oi=radInput&opr=radUpdate&btnSubmit1=x&txtPath=" + Uri.EscapeDataString(file));
            HttpStatusCode status;
            string log = Site.Get("/admin/extexport/exportmainserver.aspx", cookies, out status);
            File.Delete(path);
            StringAssert.Contains("新增2行", log);
            Assert.AreEqual("2", Scalar("select count(distinct sDNumber) from TB_ExtStudentDirection where sUserID in ('A" + Run + "', 'B" + Run + "')"));
        }

        [Test]
        public void CalendarExportWritesASheetInsteadOfThePage()
        {
            Db.ExecuteSQL("insert into SkyTerm (sSkyTID, sSkyTName, sStartDateT, sEndDateT) values ('C" + Run + "', 'c', '2025-01-01', '2025-06-30')");
            string html = Chain(Site.SignedIn(), "/admin/extexport/exportextcalendar.aspx", "oi=radOutput&btnSubmit=x&drpSkyTID=C" + Run);
            StringAssert.DoesNotContain("<form", html);
        }

        [Test]
        public void LectureListExportsItsRows()
        {
            string html = Chain(Site.SignedIn(), "/admin/extlecture/extv2lecturelist.aspx", "__EVENTTARGET=LnkBExcel");
            StringAssert.DoesNotContain("<form", html);
        }

        [Test]
        public void AttendanceListDeletesTheTickedSitting()
        {
            Db.ExecuteSQL("insert into SkyCourseAttendance (sSATtile, sSAType) values ('d" + Run + "', 'x')");
            string html = Chain(Site.SignedIn(), "/admin/extcourse/courseattendancelist.aspx", "btnSearch=x&txtSATtile=d" + Run,
                "__EVENTTARGET=LnkBDelete&rptInfo%24ctl01%24chkSkyChoose=on&txtSATtile=d" + Run);
            StringAssert.Contains("删除1条记录", html);
            Assert.AreEqual("0", Scalar("select count(*) from SkyCourseAttendance where sSATtile='d" + Run + "'"));
        }
    }
}
