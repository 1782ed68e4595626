/*
 * Tests the student list search, the student sum report, the work-intent check and the work-intent
 * manager. The pages are driven over HTTP as a signed-in user, and the results are read back from
 * the database with Db.Scalar. Each test builds its own rows under a fresh NewID value, so
 * searches find only that test's data. Students come from GxTests.Student, and companies, offers
 * and résumés come from the JobBehindTests helpers.
 */
using System;
using System.Net;
using NUnit.Framework;
using Us.BLL.Extend.extgx;
using Us.Entity.Extend.GX;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>Student records (admin/extgx) and the work-intent check (admin/extjob), as a browser posts them.</summary>
    public class Job2Tests
    {
        /// <summary>
        /// A fresh key made of 'g' plus the first ten hex digits of a GUID, 11 characters in all,
        /// so each test's rows can be picked out by it.
        /// </summary>
        static string NewID() { return "g" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        static void AddStudent(string id, string name, string sex)
        {
            GxTests.Student(id, name, sex);
        }

        [Test]
        public void StudentListSearchesByNameAndSex()
        {
            string a = NewID(), b = NewID();
            // Two students with different sexes and name suffixes, so the search has one row to
            // show and one to leave out.
            AddStudent(a, a + "甲", "男");
            AddStudent(b, b + "乙", "女");
            CookieContainer cookies = Site.SignedIn();
            // Searches by a's ID followed by a URL-encoded suffix; a's ID must come back as a
            // plain table cell and b's must not.
            string html = Site.Submit(cookies, "/admin/extgx/extstudentlist.aspx", "txtUserName=" + a + "%E7%94%B2&btnSearch=x");
            StringAssert.Contains("<td>" + a + "</td>", html);
            StringAssert.DoesNotContain("<td>" + b + "</td>", html);
            // The second search pairs b's name with a drpSSex filter; b's row must not come back.
            html = Site.Submit(cookies, "/admin/extgx/extstudentlist.aspx", "txtUserName=" + b + "%E4%B9%99&drpSSex=%E7%94%B7&btnSearch=x");
            StringAssert.DoesNotContain("<td>" + b + "</td>", html);
        }

        [Test]
        public void SumListCarriesTheChosenReportTitle()
        {
            string a = NewID();
            AddStudent(a, a, "男");
            var service = new ExtStudentService();
            // Asks for page 1 of 10 rows keyed by iID in descending order; GetListSum fills
            // page.dt and page.sSQL through the ref parameter.
            var page = new Us.FrameWork.PaginationPage { iPageIndex = 1, iPageSize = 10, sKeyID = "iID", sOrder = "desc" };
            // A zero return is expected, and page.sSQL is the failure message, so a failing query
            // shows its SQL.
            Assert.AreEqual(0, service.GetListSum(new SkyStudent { sUserID = a, iID = "2" }, ref page), page.sSQL);
            Assert.AreEqual(1, page.dt.Rows.Count);
            // The row's cells are joined with '|' so the report title can be found in any column.
            StringAssert.Contains("学生基本信息", string.Join("|", page.dt.Rows[0].ItemArray));
        }

        [Test]
        public void CheckToPendingMakesCertificateAndPlacementNumberedApartFromTheDirectionManager()
        {
            string a = NewID(), company = JobBehindTests.AddCompany("公司" + a);
            string offer = JobBehindTests.AddOffer(a, company), pro = JobBehindTests.AddProfile(a);
            CookieContainer cookies = Site.SignedIn();
            StringAssert.Contains("投递简历成功", Site.Submit(cookies, "/admin/extjob/extjobofferssearchmanager.aspx?id=" + offer, "drpStudentProfile=" + pro + "&btnSubmit=x"));
            // The application's work-intent row is located through the résumé's sProID.
            string id = Scalar("SELECT iID FROM TB_ExtWorkIntent WHERE sProID=@v", pro);
            string check = Site.Get("/admin/extjob/extworkintentcheck.aspx?sProID=" + pro + "&ID=" + id, cookies, out _);
            StringAssert.Contains("焊工", check); // the résumé the application names
            // Posts the check form back with its hidden fields and an employment status. The
            // status, a certificate under the company's name and a placement number for the offer
            // must all follow.
            StringAssert.Contains("更新工作意向登记", Site.Post("/admin/extjob/extworkintentcheck.aspx?sProID=" + pro + "&ID=" + id, Site.Hidden(check)
                + "drpEmploymentStatus=%E5%BE%85%E5%B0%B1%E4%B8%9A&txtAdmitFeedback=ok&btnSubmit=x", cookies, out _));
            Assert.AreEqual("待就业", Scalar("SELECT sEmploymentStatus FROM TB_ExtWorkIntent WHERE iID=CAST(@v AS int)", id));
            Assert.AreEqual("公司" + a, Scalar("SELECT sCName FROM TB_ExtRegCertificate WHERE iJID=CAST(@v AS int)", offer));
            string placed = Scalar("SELECT sDNumber FROM TB_ExtStudentDirection WHERE iJID=CAST(@v AS int)", offer);

            // A second placement for the same student, made on the direction manager page, so its
            // number can be compared with the one the check made.
            Site.Submit(cookies, "/admin/extjob/extstudentdirectionmanager.aspx", "txtUserName=" + a + "&txtUserID=" + a + "&txtCID=" + company + "&txtCName=%E5%85%AC%E5%8F%B8" + a + "&btnSubmit=x");
            string managed = Scalar("SELECT sDNumber FROM TB_ExtStudentDirection WHERE sUserID=@v", a);
            // Strips the trailing digits, so only the prefixes of the two numbers are compared.
            var series = new System.Text.RegularExpressions.Regex("[0-9]+$");
            Assert.AreNotEqual(series.Replace(placed, ""), series.Replace(managed, "")); // each page numbers in its own series
            StringAssert.Contains(a, Job3Tests.WordText(cookies, "/admin/extjob/extstudentdirectionexport.aspx?sDNumber=" + managed));
        }

        [Test]
        public void WorkIntentIsAddedThenEdited()
        {
            string a = NewID();
            CookieContainer cookies = Site.SignedIn();
            StringAssert.Contains("新增", Site.Submit(cookies, "/admin/extjob/4_extwxmanager.aspx", "txtUserID=" + a + "&txtUserName=" + a + "&txtJID=1&txtCID=1&btnSubmit=x"));
            string id = Convert.ToString(Scalar("SELECT iID FROM TB_ExtWorkIntent WHERE sUserID=@v", a));
            // Reopening with ?ID= edits that row; only the feedback box is posted, and the stored
            // feedback must become fb2.
            StringAssert.Contains("修改", Site.Submit(cookies, "/admin/extjob/4_extwxmanager.aspx?ID=" + id, "txtContentfeedback=fb2&btnSubmit=x"));
            Assert.AreEqual("fb2", Scalar("SELECT sContentFeedback FROM TB_ExtWorkIntent WHERE sUserID=@v", a));
        }
    }
}
