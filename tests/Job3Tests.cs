/*
 * Drives the internship-direction, registration-certificate, own work-intent and student-state
 * pages over HTTP as a signed-in user, and checks the saved rows with Db.Scalar. WordText
 * downloads a Word export and returns the text of word/document.xml from the .docx zip, so tests
 * can look for saved values in the document; Job2Tests uses it as well. One test calls
 * TB_ExtNewsService in-process to check the SQL it builds.
 */
using System;
using System.IO;
using System.Net;
using NUnit.Framework;
using Us.BLL.Extend.extjob;
using Us.Entity.Extend;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>Word exports, own lists and record screens of admin/extjob and admin/extgx, as a browser posts them.</summary>
    public class Job3Tests
    {
        /// <summary>
        /// A key made of 'k' plus nine hex digits of a GUID, ten characters.
        /// </summary>
        static string NewID() { return "k" + Guid.NewGuid().ToString("N").Substring(0, 9); }

        /// <summary>The body text of a Word download (word/document.xml of the .docx).</summary>
        internal static string WordText(CookieContainer cookies, string path)
        {
            var request = (HttpWebRequest)WebRequest.Create(Site.Url + path);
            request.CookieContainer = cookies;
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var body = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(body);
                StringAssert.Contains("attachment", response.Headers["Content-Disposition"]);
                // The body is copied into memory first, so ZipFile reads it from a seekable stream
                // rather than the network stream.
                var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(new MemoryStream(body.ToArray()));
                using (var reader = new StreamReader(zip.GetInputStream(zip.GetEntry("word/document.xml"))))
                    return reader.ReadToEnd();
            }
        }

        [Test]
        public void NewInternshipDirectionKeepsItsDatesAndResultAndExportsWithTheTeachersComment()
        {
            CookieContainer cookies = Site.SignedIn();
            string id = NewID();
            // Saves an internship direction whose teacher comment and result both carry the fresh
            // ID, so each can be found in the reopened form and in the export.
            Site.Submit(cookies, "/admin/extjob/extstudentdirectionsxmanaer.aspx", "txtUserName=" + id + "&txtUserID=" + id + "&txtCID=3&txtCName=Beta&txtTeacherComments=fine" + id
                + "&txtStartDate=2026-03-01&txtEndDate=2026-06-30&txtPracticeResults=" + id + "A&btnSubmit=x");
            Assert.AreEqual("已提交", Scalar("SELECT sDirectionStatus FROM TB_ExtStudentDirection WHERE sUserID=@v", id));
            // Reopening by iID must refill the date boxes and the result box with the saved
            // values.
            string form = Site.Get("/admin/extjob/extstudentdirectionsxmanaer.aspx?iID=" + Scalar("SELECT iID FROM TB_ExtStudentDirection WHERE sUserID=@v", id), cookies, out _);
            StringAssert.Contains("value=\"2026-03-01\"", form);
            StringAssert.Contains("value=\"2026-06-30\"", form);
            StringAssert.Contains("value=\"" + id + "A\"", form);
            string number = Scalar("SELECT sDNumber FROM TB_ExtStudentDirection WHERE sUserID=@v", id);
            // The export finds the direction by its sDNumber, passed as iid; the teacher comment
            // and the result must appear in the document.
            string doc = WordText(cookies, "/admin/extjob/extstudentdirectionsxexport.aspx?iid=" + number);
            StringAssert.Contains("fine" + id, doc);
            StringAssert.Contains(id + "A", doc);
        }

        [Test]
        public void CertificateWithoutDatesIsRefusedAndOneWithDatesExportsAndIsMarked()
        {
            CookieContainer cookies = Site.SignedIn();
            string id = NewID();
            // Without a start date the save is refused with the empty-date message, and the test
            // expects no certificate row for the ID.
            StringAssert.Contains("开始日期 不能为空", Site.Submit(cookies, "/admin/extjob/extregcertificatemanager.aspx", "txtUserName=" + id + "&txtUserID=" + id + "&txtEndDate=2026-06-30&btnSubmit=x"));
            Assert.AreEqual("", Scalar("SELECT iID FROM TB_ExtRegCertificate WHERE sUserID=@v", id));
            Site.Submit(cookies, "/admin/extjob/extregcertificatemanager.aspx", "txtUserName=" + id + "&txtUserID=" + id + "&txtCName=Corp&txtRCNumber=N" + id + "&txtStartDate=2026-01-01&txtEndDate=2026-06-30&btnSubmit=x");
            string cert = Scalar("SELECT iID FROM TB_ExtRegCertificate WHERE sUserID=@v", id);
            // The export finds the certificate by its iID, passed as skyID, and must carry its RC
            // number.
            StringAssert.Contains("N" + id, WordText(cookies, "/admin/extjob/extregcertificateexport.aspx?skyID=" + cert));
            Assert.AreEqual("0", Scalar("SELECT sRCIsExport FROM TB_ExtRegCertificate WHERE sUserID=@v", id));
        }

        [Test]
        public void OwnWorkIntentListFindsTheUsersEntryByStudent()
        {
            CookieContainer cookies = Site.SignedIn();
            string id = NewID();
            // Two work intents, for IDs ending in p and q; the own list searched for p must show
            // p's cell and no trace of q.
            foreach (string n in new[] { "p", "q" })
                Site.Submit(cookies, "/admin/extjob/extworkintentmanager.aspx", "txtUserID=" + id + n + "&txtUserName=" + id + "&txtJID=1&txtCID=1&btnSubmit=x");
            string html = Site.Submit(cookies, "/admin/extjob/extworkintentlistself.aspx", "txtUserID=" + id + "p&btnSearch=x");
            StringAssert.Contains(">" + id + "p<", html);
            StringAssert.DoesNotContain(id + "q", html);
        }

        [Test]
        public void NewsViewListKeepsItsListForTheExport()
        {
            var page = new Us.FrameWork.PaginationPage { iPageIndex = 1, iPageSize = 10, sKeyID = "iID", sOrder = "desc" };
            // Called in-process with a page of ten rows; only the zero return and an sSQL that
            // names TB_ExtNews are checked.
            Assert.AreEqual(0, new TB_ExtNewsService().GetListSelf(new TB_ExtNews { sCreateBy = "admin", sUpdateBy = "1" }, ref page));
            StringAssert.Contains("TB_ExtNews", page.sSQL);
        }

        [Test]
        public void StateListSavesTheChosenResumptionState()
        {
            string id = NewID();
            GxTests.Student(id, id);
            CookieContainer cookies = Site.SignedIn();
            // Searches first, so the form posted next carries the hidden fields of a page that
            // lists this student.
            string html = Site.Submit(cookies, "/admin/extgx/extstudentstatelist.aspx", "txtUserID=" + id + "&btnSearch=x");
            // Posts the first repeater row's ddlRxType choice with __EVENTTARGET=LnkBSave, the way
            // the save link's postback would, and the chosen state must land in sUState2013.
            Site.Post("/admin/extgx/extstudentstatelist.aspx", Site.Hidden(html) + "txtUserID=" + id + "&rptInfo%24ctl01%24ddlRxType=%E5%A4%8D%E5%AD%A6&__EVENTTARGET=LnkBSave&__EVENTARGUMENT=", cookies, out _);
            Assert.AreEqual("复学", Scalar("SELECT sUState2013 FROM SkyStudent WHERE sUserID=@v", id));
        }
    }
}
