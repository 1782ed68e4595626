/*
 * Drives the course plan, graduation check, import/export, calendar and list pages of the running
 * site and checks the tables with SQL. Chain replays a browser: one GET, then one POST per step
 * built on the previous answer's hidden fields, with only the final status required to be OK. An
 * import takes three calls in order. Sheet writes the xlsx under the site's Temp folder and
 * records its disk path in sheetPath, a Chain posts the sheet's site path to an import page, then
 * RunImport, with the same cookies, fetches the page that runs the queued import and deletes the
 * file.
 */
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
            // Checked once, after the last request; with no steps only the GET is made.
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            return html;
        }

        /// <summary>Writes an import sheet (Sheet1, first row the headers) under site/UsFiles/Temp; returns its site path.</summary>
        internal static string Sheet(string name, params string[][] rows)
        {
            // E.g. "plan" with Run "3f9a2c" gives "/UsFiles/Temp/plan3f9a2c.xlsx".
            string file = "/UsFiles/Temp/" + name + Run + ".xlsx";
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("Sheet1");
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                // Every cell is written as text, dates and codes included.
                for (int c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            // The site folder lies inside the test directory's grandparent; the path is appended
            // as a string because Path.Combine would drop the earlier parts for a part starting
            // with a slash.
            string path = Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "site") + file;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var f = File.Create(path)) book.Write(f);
            // Overwritten by each Sheet call, so only the latest sheet gets deleted; use one sheet
            // per import.
            sheetPath = path;
            return file;
        }

        static string sheetPath;

        /// <summary>Runs the import queued in the session (exportmainserver), removes the sheet and returns the import's log.</summary>
        internal static string RunImport(CookieContainer cookies)
        {
            HttpStatusCode status;
            string log = Site.Get("/admin/extexport/exportmainserver.aspx", cookies, out status);
            // Deleted only after the import request has returned its log.
            File.Delete(sheetPath);
            return log;
        }

        [Test]
        public void CoursePlanManagerUpdatesTheProgrammeItOpens()
        {
            var cookies = Site.SignedIn();
            string id = "U" + Run;
            StringAssert.Contains("增加", Site.Submit(cookies, "/admin/extcourse/extcourseplanmanager.aspx", "btnSubmit=x&txtSkyPID=" + id + "&txtSkyPName=a"));
            // Opened with SkyPID, the same form updates instead; one row remains, holding the new
            // name.
            StringAssert.Contains("更新", Site.Submit(cookies, "/admin/extcourse/extcourseplanmanager.aspx?SkyPID=" + id, "btnSubmit=x&txtSkyPID=" + id + "&txtSkyPName=b"));
            Assert.AreEqual("1", Scalar("select count(*) from SkyProfessional where sSkyPID='" + id + "'"));
            Assert.AreEqual("b", Scalar("select sSkyPName from SkyProfessional where sSkyPID='" + id + "'"));
        }

        [Test]
        public void PlanImportAddsTheSheetsCoursesThatThePlanNumberingCounts()
        {
            var cookies = Site.SignedIn();
            string major = "8" + new Random().Next(10000, 99999);
            StringAssert.Contains("增加", Site.Submit(cookies, "/admin/extcourse/extcourseplanmanager.aspx", "btnSubmit=x&txtSkyPID=" + major + "&txtSkyPName=plan-" + Run));
            string file = Sheet("plan", new[] { "专业", "教学计划", "课程编号", "课程名称", "课程代码" },
                new[] { "plan-" + Run, "2026-2027学年第一学期", "a" + Run, "A", "" }, new[] { "plan-" + Run, "2026-2027学年第一学期", "b" + Run, "B", "" });
            // The first step raises the radInput postback to pick import mode; the second picks
            // update mode and posts the sheet's site path with btnSubmit1.
            Chain(cookies, "/admin/extexport/exportcourseplan.aspx", "__EVENTTARGET=radInput&oi=radInput", "oi=radInput&opr=radUpdate&btnSubmit1=x&txtPath=" + Uri.EscapeDataString(file));
            StringAssert.Contains("新增2行", RunImport(cookies));
            Assert.AreEqual("20262027-1", Scalar("select sSkyTID from TB_ExtCoursePlan where sSkyPID='" + major + "' and sCourseID='b" + Run + "'"));
            // Numbers the major's plan courses; a must get 1 and b 2.
            Db.ExecuteSQL("exec prc_js_ExtProCourseNum " + major);
            Assert.AreEqual("1", Scalar("select iShowID from TB_ExtCoursePlan where sSkyPID='" + major + "' and sCourseID='a" + Run + "'"));
            Assert.AreEqual("2", Scalar("select iShowID from TB_ExtCoursePlan where sSkyPID='" + major + "' and sCourseID='b" + Run + "'"));
        }

        [Test]
        public void GraduationAuditPassesTheTickedStudentOnly()
        {
            Course2Tests.Student("G1" + Run, "g" + Run, "");
            Course2Tests.Student("G2" + Run, "g" + Run, "");
            string search = "btnSearch=x&txtUserName=g" + Run + "&drpSState=";
            // Only repeater item ctl01 is ticked, with check type 1; the answer must report one
            // student updated.
            string html = Chain(Site.SignedIn(), "/admin/extxjty/studentgraduationchecklist.aspx", search,
                "btnSave=x&drpSCheckType1=1&rptInfo%24ctl01%24chkSkyChoose=on&txtUserName=g" + Run);
            StringAssert.Contains("更新 1 名学生", html);
            // LIKE's '_' matches one character, covering G1 and G2.
            Assert.AreEqual("1", Scalar("select count(*) from SkyStudentUndergraduate where sSCheckType='1' and sUserID like 'G_" + Run + "'"));
            html = Chain(Site.SignedIn(), "/admin/extxjty/studentgraduationchecklist.aspx", search.Replace("drpSState=", "drpSState=1"));
            // Splitting on the tick box's quoted ID yields one piece more than its occurrences, so
            // exactly one row is listed under state 1.
            Assert.AreEqual(1, html.Split(new[] { "chkSkyChoose\"" }, StringSplitOptions.None).Length - 1);
        }

        [Test]
        public void GraduationResultsSearchByCourseAndDelete()
        {
            Db.ExecuteSQL("insert into S_SkyStudentResults (sUserID, sResultsZY, iResultsIsMakeup) values ('R1', 'zy" + Run + "', 0), ('R2', 'zy" + Run + "', 1)");
            // Search by txtCName finds both rows; the delete step fires LnkBDelete with item ctl01
            // ticked, leaving one.
            string html = Chain(Site.SignedIn(), "/admin/extxjty/studentgraduationcheckmanage.aspx", "btnSearch=x&txtCName=zy" + Run,
                "__EVENTTARGET=LnkBDelete&rptInfo%24ctl01%24chkSkyChoose=on&txtCName=zy" + Run);
            StringAssert.Contains("删除1条记录", html);
            Assert.AreEqual("1", Scalar("select count(*) from S_SkyStudentResults where sResultsZY='zy" + Run + "'"));
        }

        [Test]
        public void DirectionImportAddsEveryRowUnderItsOwnNumber()
        {
            string file = Sheet("dir", new[] { "学号", "姓名", "系别" }, new[] { "A" + Run, "a", "D" }, new[] { "B" + Run, "b", "D" });
            var cookies = Site.SignedIn();
            Chain(cookies, "/admin/extexport/exportstudentdirection.aspx", "__EVENTTARGET=radInput&oi=radInput",
                "oi=radInput&opr=radUpdate&btnSubmit1=x&txtPath=" + Uri.EscapeDataString(file));
            string log = RunImport(cookies);
            StringAssert.Contains("新增2行", log);
            // Two distinct sDNumber values: each imported row gets its own number.
            Assert.AreEqual("2", Scalar("select count(distinct sDNumber) from TB_ExtStudentDirection where sUserID in ('A" + Run + "', 'B" + Run + "')"));
        }

        [Test]
        public void CalendarImportAddsTheEntriesThatTheTermsExportGives()
        {
            var cookies = Site.SignedIn();
            string file = Sheet("cal", new[] { "标题", "开始日期", "结束日期", "日历类型" },
                new[] { "open-" + Run, "2026-09-01", "2026-09-02", "" }, new[] { "exam-" + Run, "2027-01-10", "", "" });
            // The term is posted in both steps so the entries are filed under it.
            Chain(cookies, "/admin/extexport/exportextcalendar.aspx", "__EVENTTARGET=radInput&oi=radInput&drpSkyTID=20262027-1",
                "oi=radInput&btnSubmit=x&drpSkyTID=20262027-1&txtPath=" + Uri.EscapeDataString(file));
            StringAssert.Contains("新增2行", RunImport(cookies));
            // The entry with no end date is stored with its start date as end date.
            Assert.AreEqual("2027-01-10", Scalar("select sEndDate from TB_ExtCalendar where sCTitle='exam-" + Run + "'"));
            string path = "/admin/extexport/exportextcalendar.aspx";
            HttpStatusCode status;
            string form = Site.Get(path, cookies, out status);
            // Posted from the freshly fetched form with the output option; the export's bytes come
            // back and the status is discarded.
            var xls = new MemoryStream(Site.File(cookies, path, form, "oi=radOutput&btnSubmit=x&drpSkyTID=20262027-1", out _));
            var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(xls).GetSheetAt(0);
            var cells = new System.Text.StringBuilder();
            for (int i = 0; i <= sheet.LastRowNum; i++)
                if (sheet.GetRow(i) != null) foreach (var cell in sheet.GetRow(i)) cells.Append(cell).Append('|');
            StringAssert.Contains("时间|开始时间|结束时间|活动|", cells.ToString());
            // Each entry row holds its start date, two empty cells and its title.
            StringAssert.Contains("2026-09-01|||open-" + Run + "|", cells.ToString());
            StringAssert.Contains("2027-01-10|||exam-" + Run + "|", cells.ToString());
        }

        [Test]
        public void CalendarManagerKeepsTheEntryAndReopensIt()
        {
            var cookies = Site.SignedIn();
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extcalendar/extcalendarmanager.aspx",
                "btnSubmit=x&txtCTitle=day-" + Run + "&txtStartDate=2026-10-01&txtEndDate=2026-10-07&txtCInfo=holiday-" + Run));
            string id = Scalar("select iID from TB_ExtCalendar where sCTitle='day-" + Run + "'");
            // With no steps, this only opens the saved entry's form and checks its status.
            string form = Chain(cookies, "/admin/extcalendar/extcalendarmanager.aspx?iID=" + id);
            StringAssert.Contains("value=\"2026-10-07\"", form);
            StringAssert.Contains("holiday-" + Run + "</textarea>", form);
        }

        [Test]
        public void LectureListExportsItsRows()
        {
            string html = Chain(Site.SignedIn(), "/admin/extlecture/extv2lecturelist.aspx", "__EVENTTARGET=LnkBExcel");
            // LnkBExcel must answer with the export, not the re-rendered list, so no form tag
            // appears.
            StringAssert.DoesNotContain("<form", html);
        }

        [Test]
        public void AttendanceListDeletesTheTickedSitting()
        {
            StringAssert.Contains("成功", Site.Submit(Site.SignedIn(), "/admin/extcourse/courseattendancemanager.aspx?sid=D" + Run, "btnSubmit=x&txtSATtile=d" + Run + "&txtSADate=2026-10-08"));
            // The title search lists the sitting; the delete step ticks item ctl01 and fires
            // LnkBDelete.
            string html = Chain(Site.SignedIn(), "/admin/extcourse/courseattendancelist.aspx", "btnSearch=x&txtSATtile=d" + Run,
                "__EVENTTARGET=LnkBDelete&rptInfo%24ctl01%24chkSkyChoose=on&txtSATtile=d" + Run);
            StringAssert.Contains("删除1条记录", html);
            Assert.AreEqual("0", Scalar("select count(*) from SkyCourseAttendance where sSATtile='d" + Run + "'"));
        }
    }
}
