using System;
using System.Net;
using NUnit.Framework;
using Us.BLL.Extend.extcourse;
using Us.BLL.Extend.extlecture;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>Course screens (extcourse, extlecture, extexport): default courses, attendance sittings, lecture sums, term lists.</summary>
    public class CourseTests
    {
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);

        [Test]
        public void DefaultCourseListFindsAnAddedCourseByName()
        {
            var service = new SkyDefaultCourseService();
            Assert.AreEqual(0, service.AddByEntity(new SkyDefaultCourse { sCourseID = "DC" + Run, sCourseName = "math-" + Run, sCourseType = "必修" }));
            Assert.AreEqual(0, service.AddByEntity(new SkyDefaultCourse { sCourseID = "DD" + Run, sCourseName = "art-" + Run, sCourseType = "选修" }));
            var page = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new SkyDefaultCourseService().GetList(new SkyDefaultCourse { sCourseName = "math-" + Run }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("DC" + Run, page.dt.Rows[0]["sCourseID"].ToString());
        }

        [Test]
        public void DefaultCourseWithACodeInUseIsNotAddedTwice()
        {
            var service = new SkyDefaultCourseService();
            Assert.AreEqual(0, service.AddByEntity(new SkyDefaultCourse { sCourseID = "DU" + Run, sCourseName = "once-" + Run }));
            Assert.AreEqual(1, service.AddByEntity(new SkyDefaultCourse { sCourseID = "DU" + Run, sCourseName = "twice-" + Run }));
            var page = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new SkyDefaultCourseService().GetList(new SkyDefaultCourse { sCourseID = "DU" + Run }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("once-" + Run, page.dt.Rows[0]["sCourseName"].ToString());
        }

        [Test]
        public void AttendanceListFiltersByTitleAndType()
        {
            var service = new SkyCourseAttendanceService();
            Assert.AreEqual(0, service.AddByEntity(new SkyCourseAttendance { sSATtile = "week1-" + Run, sSAType = "申请考勤", sSkyDepartCourseID = "C" + Run }));
            Assert.AreEqual(0, service.AddByEntity(new SkyCourseAttendance { sSATtile = "week2-" + Run, sSAType = "随堂考勤", sSkyDepartCourseID = "C" + Run }));
            var page = new PaginationPage { sKeyID = "iID", sOrder = "desc" };
            Assert.AreEqual(0, new SkyCourseAttendanceService().GetList(new SkyCourseAttendance { sSATtile = Run, sSAType = "随堂考勤" }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("week2-" + Run, page.dt.Rows[0]["sSATtile"].ToString());
        }

        [Test]
        public void LectureSumCountsATeachersLecturesInTheDateRange()
        {
            var service = new TB_ExtV2LectureService();
            service.res.AddByEntity(new SkyTeacher { sUserID = "T" + Run, sUserName = "teacher-" + Run, sSkyDID = "D" + Run });
            Assert.AreEqual(0, service.AddByEntity(new TB_ExtV2Lecture { sUserID = "T" + Run, sLecDate = "2024-10-08", sLecName = "a" }));
            Assert.AreEqual(0, service.AddByEntity(new TB_ExtV2Lecture { sUserID = "T" + Run, sLecDate = "2024-10-15", sLecName = "b" }));
            Assert.AreEqual(0, service.AddByEntity(new TB_ExtV2Lecture { sUserID = "T" + Run, sLecDate = "2025-03-01", sLecName = "late" }));
            var page = new PaginationPage();
            Assert.AreEqual(0, new TB_ExtV2LectureService().GetListSum(new SkyTeacher { sUserID = "T" + Run, dCreateDate = "2024-10-01", iID = "2024-10-31" }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("2", page.dt.Rows[0]["iNum"].ToString());
        }

        [Test]
        public void CourseClassListOffersTheDefaultTermFirst()
        {
            var term = "9" + Run;
            new SkyDefaultCourseService().res.ExecuteSQL("insert into SkyTerm (sSkyTID, sSkyTName, iIsDefault) values ('" + term + "', 'term-" + Run + "', 1)");
            HttpStatusCode status;
            string html = Site.Get("/admin/extcourse/courseclasslist.aspx", Site.SignedIn(), out status);
            Assert.AreEqual(HttpStatusCode.OK, status);
            StringAssert.Contains("value=\"" + term + "\">term-" + Run, html);
            StringAssert.Contains("<option selected=\"selected\" value=\"9", html);
        }
    }
}
