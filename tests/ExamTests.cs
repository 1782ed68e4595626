/*
 * Drives the exam module's admin managers and lists over HTTP as a signed-in user, then checks the
 * lists, the exports and the services behind them. Rows are made through the manager forms or
 * directly through Db.Sql, with each value tagged by Run. They are read back either from the
 * returned HTML or from a PaginationPage filled by a service's list call. Delete and export
 * actions post the list page back with its hidden fields and an __EVENTTARGET that names the link.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;
using Us.BLL.Extend.extexam;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>The exam module's admin screens and the services they call (admin/extexam).</summary>
    public class ExamTests
    {
        /// <summary>
        /// Six hex digits of a new Guid, shared by every test in the class load so that each run's
        /// names are distinct.
        /// </summary>
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);

        static string Submit(CookieContainer cookies, string path, string fields)
        {
            // The manager forms here save on btnSubmit, so it is appended once for all callers.
            return Site.Submit(cookies, path, fields + "&btnSubmit=ok");
        }

        /// <summary>
        /// URL-escapes a value for a form body, which the Chinese text and the dash in the names
        /// need.
        /// </summary>
        static string E(string s) { return Uri.EscapeDataString(s); }

        [Test]
        public void ExamTypesAreAddedSearchedAndDeleted()
        {
            CookieContainer cookies = Site.SignedIn();
            const string list = "/admin/extexam/extexamtypelist.aspx";
            foreach (string n in new[] { "mid", "end" })
                StringAssert.Contains("成功", Submit(cookies, "/admin/extexam/extexamtypemanager.aspx",
                    "txtTID=" + Run + n + "&txtTName=" + E("考-" + Run + n) + "&txtIsShow=1"));
            HttpStatusCode status;
            string page = Site.Get(list, cookies, out status);
            // The search posts back the fetched page's hidden fields with only the full name of
            // the second type.
            string found = Site.Post(list, Site.Hidden(page) + "txtTName=" + Run + "end&btnSearch=q", cookies, out status);
            StringAssert.Contains("考-" + Run + "end", found);
            StringAssert.DoesNotContain("考-" + Run + "mid", found, "the name filter keeps only the matching type");
            // Searching with the shared prefix '考-' plus Run must find the first type too.
            StringAssert.Contains("考-" + Run + "mid", Site.Post(list, Site.Hidden(page) + "txtTName=" + E("考-" + Run) + "&btnSearch=q", cookies, out status), "a part of the name finds the type");

            // The filtered page shows only the 'end' type, so the first checkbox found belongs to
            // its row.
            Match box = Regex.Match(found, "name=\"(rptInfo\\$ctl\\d+\\$chkSkyChoose)\"");
            string after = Site.Post(list, Site.Hidden(found) + "txtTName=" + Run + "end&" + box.Groups[1].Value
                + "=on&__EVENTTARGET=LnkBDelete&__EVENTARGUMENT=", cookies, out status);
            StringAssert.DoesNotContain("考-" + Run + "end", after);
        }

        [Test]
        public void SortsAndQuestionsAddedOnTheManagersShowInTheirLists()
        {
            CookieContainer cookies = Site.SignedIn();
            StringAssert.Contains("成功", Submit(cookies, "/admin/extexam/extexamsortmanager.aspx",
                "txtSID=S" + Run + "&txtSName=sort-" + Run + "&txtShowID=1&txtSInfo=x&drpSExamType="));
            // txtSID puts the question in the new sort, and the list's sSid parameter then filters
            // on that sort.
            StringAssert.Contains("成功", Submit(cookies, "/admin/extexam/extexamdatamanager.aspx",
                "txtSID=S" + Run + "&txtShowID=1&txtDTitle=q-" + Run + "&txtDAsk=A&txtDAnswer=A&drpEnableState=1&drpTID=&drpDGrade=1&drpDNumber=2"));
            HttpStatusCode status;
            StringAssert.Contains("sort-" + Run, Site.Get("/admin/extexam/extexamsortlist.aspx", cookies, out status));
            StringAssert.Contains("q-" + Run, Site.Get("/admin/extexam/extexamdatalist.aspx", cookies, out status));
            string mine = Site.Get("/admin/extexam/extexamdatalist.aspx?sSid=S" + Run, cookies, out status);
            StringAssert.Contains("q-" + Run, mine);
            // The export is requested by posting LnkBExcel back on the filtered list. Its cells,
            // as flattened by BookTests.Cells, must hold the title followed by the sort code.
            StringAssert.Contains("|q-" + Run + "|S" + Run + "|", BookTests.Cells(Site.File(cookies, "/admin/extexam/extexamdatalist.aspx?sSid=S" + Run, mine,
                "__EVENTTARGET=LnkBExcel&__EVENTARGUMENT=", out _)), "the export's 所属课程类型 is the question's sort");
            // A sort code that no question has, T plus Run, must not list the question.
            StringAssert.DoesNotContain("q-" + Run, Site.Get("/admin/extexam/extexamdatalist.aspx?sSid=T" + Run, cookies, out status), "the sort filter keeps its own questions");
        }

        [Test]
        public void CourseTypeListSearchKeepsTheAskedKind()
        {
            CookieContainer cookies = Site.SignedIn();
            // Both course types share one name. The third argument is 1 for the first and 0 for
            // the second, and the second also passes the first one's result.
            string head = Exam2Tests.AddCourseType(cookies, "c" + Run, "1", "");
            string course = Exam2Tests.AddCourseType(cookies, "c" + Run, "0", head);
            // drpCTType=1 must keep only the first one.
            string found = Site.Submit(cookies, "/admin/extexam/extexamcoursetypelist.aspx", "txtCTName=c" + Run + "&drpCTType=1&btnSearch=q");
            StringAssert.Contains(">" + head + "<", found);
            StringAssert.DoesNotContain(">" + course + "<", found, "the kind filter keeps only the headings");
        }

        [Test]
        public void LearnersCollectionListsOwnRowsWithTheQuestionTitle()
        {
            CookieContainer cookies = Site.SignedIn();
            string did = Exam2Tests.AddQuestion(cookies, "S" + Run, "title-" + Run);
            HttpStatusCode status;
            // The learner collects the question; the manager then adds another collection row for
            // it with no learner.
            Site.Get("/vip/exam/examplansaveajax.aspx?function=1&DID=" + did + "&ECCInfo=c", cookies, out status);
            StringAssert.Contains("成功", Submit(cookies, "/admin/extexam/extexamcollectionmanager.aspx", "txtDID=" + did + "&drpEECType=1&txtEECInfo=x"));
            // A page size of 1000 keeps the learner's row on the single page that is read.
            var page = new PaginationPage { iPageIndex = 1, iPageSize = 1000 };
            Assert.AreEqual(0, new TB_ExtExamCollectionService().GetListFront(new TB_ExtExamCollection { sEppUserID = "1-admin", sEECType = "1" }, ref page));
            DataRow[] mine = page.dt.Select("sDID='" + did + "'");
            Assert.AreEqual(1, mine.Length, "the row the manager added for no learner is not the learner's");
            Assert.AreEqual("title-" + Run, mine[0]["sDTitle"].ToString());
        }

        [Test]
        public void ScoreItemsNameTheQuestionTheyAnswer()
        {
            CookieContainer cookies = Site.SignedIn();
            string did = Exam2Tests.AddQuestion(cookies, "S" + Run, "ask-" + Run);
            StringAssert.Contains("成功", Submit(cookies, "/admin/extexam/extexamscoreitemmanager.aspx", "txtEESID=s" + Run + "&txtDID=" + did + "&drpEESIsRight=1"));
            var page = new PaginationPage { iPageIndex = 1, iPageSize = 10, sKeyID = "iID" };
            // sEESID is unique per run, so exactly one row is expected, and its sEEPSDIDName must
            // be the question's title.
            Assert.AreEqual(0, new TB_ExtExamScoreItemService().GetList(new TB_ExtExamScoreItem { sEESID = "s" + Run }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("ask-" + Run, page.dt.Rows[0]["sEEPSDIDName"].ToString());
        }

        [Test]
        public void ScoreListKeepsOnlyTheAskedLearnersScores()
        {
            CookieContainer cookies = Site.SignedIn();
            // Two scores under the same sEESID for two learners; the filter on sEppUserID must
            // leave one.
            foreach (string user in new[] { "me", "you" })
                StringAssert.Contains("成功", Submit(cookies, "/admin/extexam/extexamscoremanager.aspx", "txtEESID=sc" + Run + "&txtEppUserID=" + user + Run + "&drpEPISOK=1&drpEppState=1"));
            var page = new PaginationPage { iPageIndex = 1, iPageSize = 10, sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtExamScoreService().GetList(new TB_ExtExamScore { sEESID = "sc" + Run, sEppUserID = "me" + Run }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("me" + Run, page.dt.Rows[0]["sEppUserID"].ToString());
        }

        [Test]
        public void ExamSortExportGivesItsWorkbookWithTheExchangeHeaders()
        {
            CookieContainer cookies = Site.SignedIn();
            // Three linked rows: the comment P points at exam Q and subject C, the exam row
            // carries T and K, and the subject row carries U.
            Db.Sql("insert into TB_ExtExamComment (sct_p_id1, sct_id1, sct_id7) values (@p0, @p1, @p2)", "P" + Run, "Q" + Run, "C" + Run);
            Db.Sql("insert into TB_ExtExam (et_p8, et_p2, st_keshi_id) values (@p0, @p1, @p2)", "Q" + Run, "T" + Run, "K" + Run);
            Db.Sql("insert into TB_SkyDataItemsSubject (stsc_id0, stsc_id1) values (@p0, @p1)", "C" + Run, "U" + Run);
            HttpStatusCode status;
            string form = Site.Get("/admin/extexport/exportexamsort.aspx", cookies, out status);
            // The export form is posted with its radio choices, and the bytes returned are opened
            // with NPOI's HSSF reader, which reads the binary Excel workbook format.
            using (var file = new System.IO.MemoryStream(Site.File(cookies, "/admin/extexport/exportexamsort.aspx", form, "oi=radOutput&fmt=radCVS&btnSubmit=ok", out _)))
            {
                var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(file).GetSheetAt(0);
                var row = sheet.GetRow(0);
                Assert.AreEqual("考试补充表主ID", row.GetCell(0).ToString());
                Assert.AreEqual("是否是特殊处理", row.GetCell(40).ToString());
                // Finds the row whose first cell is P plus Run; if none is found, row stays the
                // header row and the check below fails.
                for (int i = 1; i <= sheet.LastRowNum; i++)
                    if (sheet.GetRow(i).GetCell(0).ToString() == "P" + Run) row = sheet.GetRow(i);
                Assert.AreEqual("K" + Run + "|U" + Run + "|T" + Run, row.GetCell(8) + "|" + row.GetCell(11) + "|" + row.GetCell(37),
                    "归属老师课程课程ID, 升级方向课程ID and 教研确定题目类型ID each come from their own column");
            }
        }
    }
}
