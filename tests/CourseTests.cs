/*
 * Drives the course and lecture admin pages over HTTP through Site with a signed-in cookie jar. It
 * then checks what they stored through Db.Scalar, or reads it back through the BLL services. Every
 * name, code and user ID carries Run, so filters and lookups match only this run's rows in a
 * shared database. NewDefaultCourse fetches the blank manager form before posting, because the
 * number it must send back, and the hidden fields, are read out of that form. Get fails the test
 * on any status other than OK.
 */
using System;
using System.Net;
using NUnit.Framework;
using Us.BLL.Extend.extcourse;
using Us.BLL.Extend.extlecture;
using Us.Entity.Extend;
using Us.FrameWork;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>Course screens (extcourse, extlecture): default courses, attendance sittings, lectures and their sums, term lists.</summary>
    public class CourseTests
    {
        /// <summary>
        /// Six hex characters of a fresh GUID, fixed once per class load and appended to names,
        /// codes and user IDs.
        /// </summary>
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);

        /// <summary>
        /// Passes the body as the failure message, so an error page shows in the test output when
        /// the status is not OK.
        /// </summary>
        static string Get(string path, CookieContainer cookies)
        {
            HttpStatusCode status;
            string html = Site.Get(path, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            return html;
        }

        /// <summary>A default course saved on its manager under the number the manager gives it; returns that number.</summary>
        static string NewDefaultCourse(CookieContainer cookies, string name, string fields)
        {
            string form = Get("/admin/extcourse/defaultcoursemanager.aspx", cookies);
            // Group 1 is the KC-prefixed number in the value attribute just before
            // name="txtCourseID". It is empty when the form offers no such input, which the next
            // assertion turns into a failure.
            string code = System.Text.RegularExpressions.Regex.Match(form, "value=\"(KC\\d+)\" name=\"txtCourseID\"").Groups[1].Value;
            Assert.IsNotEmpty(code, "a new course gets a number");
            HttpStatusCode status;
            // fields is appended raw, so callers start it with & and escape non-ASCII values
            // themselves. The response must contain the success text.
            StringAssert.Contains("成功", Site.Post("/admin/extcourse/defaultcoursemanager.aspx", Site.Hidden(form)
                + "txtCourseID=" + code + "&txtCourseName=" + name + fields + "&btnSubmit=x", cookies, out status));
            return code;
        }

        [Test]
        public void DefaultCourseManagerNumbersTheCourseKeepsEveryFieldAndTheListFindsIt()
        {
            CookieContainer cookies = Site.SignedIn();
            // The first course fills every field checked later. The second, with a different name,
            // gives the name search something to exclude.
            string code = NewDefaultCourse(cookies, "math-" + Run, "&drpCourseType=" + Uri.EscapeDataString("必修") + "&txtCCode=M" + Run
                + "&txtCourseHoursAll=64&drpCourseBasic=" + Uri.EscapeDataString("专业课") + "&txtCourseTermNumber=2&txtCourseInfo=info-" + Run);
            NewDefaultCourse(cookies, "art-" + Run, "&drpCourseType=" + Uri.EscapeDataString("选修"));
            // The edit form is opened by the table's iID, since the manager's edit mode takes iid
            // in the query rather than the course number.
            string id = Scalar("SELECT iID FROM SkyDefaultCourse WHERE sCourseID=@v", code);
            string form = Get("/admin/extcourse/defaultcoursemanager.aspx?iid=" + id, cookies);
            foreach (string value in new[] { "M" + Run, "64", "2" })
                StringAssert.Contains("value=\"" + value + "\"", form);
            // The saved basic-kind option must come back selected, and the course info inside a
            // textarea rather than a value attribute.
            StringAssert.Contains("selected=\"selected\" value=\"专业课\"", form);
            StringAssert.Contains("info-" + Run + "</textarea>", form);
            // Searching for the full math name must return the math course's number and leave out
            // the art course saved in the same run.
            string list = Site.Submit(cookies, "/admin/extcourse/defaultcourselist.aspx", "btnSearch=x&txtCourseName=math-" + Run);
            StringAssert.Contains(code, list);
            StringAssert.DoesNotContain("art-" + Run, list);
        }

        [Test]
        public void DefaultCourseWithACodeInUseIsNotAddedTwiceAndKeepsItsBooks()
        {
            CookieContainer cookies = Site.SignedIn();
            string code = NewDefaultCourse(cookies, "once-" + Run, "&txtUserID=B1" + Run);
            // string_agg joins the course's non-empty book user IDs, sorted and separated by ';'.
            // One book reads as its bare ID, and any extra row would add a second segment.
            string books = "SELECT string_agg(sUserID, ';' ORDER BY sUserID) FROM TB_ExtCourseTBooks WHERE sCourseID=@v AND sUserID <> ''";
            Assert.AreEqual("B1" + Run, Scalar(books, code));
            HttpStatusCode status;
            // A fresh blank form is posted with the number already in use, and the page must
            // answer with its failure text instead of adding.
            StringAssert.Contains("失败", Site.Post("/admin/extcourse/defaultcoursemanager.aspx", Site.Hidden(Get("/admin/extcourse/defaultcoursemanager.aspx", cookies))
                + "txtCourseID=" + code + "&txtCourseName=twice-" + Run + "&txtUserID=B2" + Run + "&btnSubmit=x", cookies, out status));
            // Exactly one course row with that number may remain, and the books must still be the
            // first add's B1 entry, not B2.
            Assert.AreEqual("1", Scalar("SELECT count(*) FROM SkyDefaultCourse WHERE sCourseID=@v", code));
            Assert.AreEqual("B1" + Run, Scalar(books, code), "a refused add leaves the course's books");
            string id = Scalar("SELECT iID FROM SkyDefaultCourse WHERE sCourseID=@v", code);
            // Posting through the iid edit URL with the same number is an update and succeeds. Its
            // B3 book replaces B1, so the aggregate becomes just B3.
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extcourse/defaultcoursemanager.aspx?iid=" + id, "txtCourseID=" + code + "&txtCourseName=once-" + Run + "&txtUserID=B3" + Run + "&btnSubmit=x"));
            Assert.AreEqual("B3" + Run, Scalar(books, code));
        }

        [Test]
        public void AttendanceManagerKeepsTheSittingsFieldsAndTheListFiltersByTitle()
        {
            CookieContainer cookies = Site.SignedIn();
            // Two sittings are saved under the same sid. Only the first carries a type and info;
            // the second has just a title and a date.
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extcourse/courseattendancemanager.aspx?sid=C" + Run,
                "btnSubmit=x&txtSATtile=week1-" + Run + "&txtSADate=2026-10-08&drpSAType=" + Uri.EscapeDataString("申请考勤") + "&txtSAInfo=note-" + Run));
            Site.Submit(cookies, "/admin/extcourse/courseattendancemanager.aspx?sid=C" + Run,
                "btnSubmit=x&txtSATtile=week2-" + Run + "&txtSADate=2026-10-15");
            string id = Scalar("SELECT iID FROM SkyCourseAttendance WHERE sSATtile=@v", "week1-" + Run);
            // Reopened by iID, both the saved date and the note must appear as input values.
            string form = Get("/admin/extcourse/courseattendancemanager.aspx?id=" + id, cookies);
            foreach (string value in new[] { "2026-10-08", "note-" + Run })
                StringAssert.Contains("value=\"" + value + "\"", form);
            var page = new PaginationPage { sKeyID = "iID", sOrder = "desc" };
            // The filter carries the second sitting's title with the first sitting's type. The one
            // row returned is the second sitting, so here the title decides the match.
            Assert.AreEqual(0, new SkyCourseAttendanceService().GetList(new SkyCourseAttendance { sSATtile = "week2-" + Run, sSAType = "申请考勤" }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("week2-" + Run, page.dt.Rows[0]["sSATtile"].ToString());
        }

        [Test]
        public void LectureManagerKeepsTheLectureAndTheSumCountsATeachersLecturesInTheDateRange()
        {
            var service = new TB_ExtV2LectureService();
            // The teacher is added first through the service's res member, under the user ID the
            // lectures below are saved for.
            service.res.AddByEntity(new SkyTeacher { sUserID = "T" + Run, sUserName = "teacher-" + Run, sSkyDID = "D" + Run });
            CookieContainer cookies = Site.SignedIn();
            // Three lectures by the same teacher, one per date: two dates lie inside the range
            // summed below and one lies after it.
            foreach (string date in new[] { "2024-10-08", "2024-10-15", "2025-03-01" })
                StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extlecture/extv2lecturemanager.aspx",
                    "btnSubmit=x&drpLecType=01&txtLecName=lec-" + date + Run + "&txtLecDate=" + date + "&txtUserID=T" + Run + "&txtLecInfo=info-" + date));
            string id = Scalar("SELECT iID FROM TB_ExtV2Lecture WHERE sLecName=@v", "lec-2024-10-08" + Run);
            StringAssert.Contains("info-2024-10-08</textarea>", Get("/admin/extlecture/extv2lecturemanager.aspx?id=" + id, cookies));
            var page = new PaginationPage();
            // GetListSum takes the range from the filter entity, with dCreateDate as its start and
            // iID as its end, both as date strings. The two in-range lectures give one row for the
            // teacher with iNum 2.
            Assert.AreEqual(0, new TB_ExtV2LectureService().GetListSum(new SkyTeacher { sUserID = "T" + Run, dCreateDate = "2024-10-01", iID = "2024-10-31" }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("2", page.dt.Rows[0]["iNum"].ToString());
        }

        [Test]
        public void CourseClassListOffersTheDefaultTermFirst()
        {
            string html = Get("/admin/extcourse/courseclasslist.aspx", Site.SignedIn());
            // The term option must render selected, and it is matched as literal markup, so the
            // attribute order matters as well.
            StringAssert.Contains("<option selected=\"selected\" value=\"20262027-1\">", html);
        }
    }
}
