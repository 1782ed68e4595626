/*
 * Drives the employment pages over HTTP as a signed-in user and checks what they save with
 * Db.Scalar. The pages cover companies, company checks, offer search and delete, applications,
 * news visibility, registration certificates and internship directions. Each test names its rows
 * with a fresh NewID value, so searches and lookups find only its own rows. Companies and offers
 * come from the JobBehindTests helpers, which save them in-process behind the module-licence
 * check.
 */
using System;
using System.Data;
using System.Net;
using NUnit.Framework;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>Jobs of the employment pages (admin/extjob) through the running program, as a browser posts them.</summary>
    public class JobTests
    {
        /// <summary>
        /// A key made of 'j' plus ten hex digits of a GUID.
        /// </summary>
        static string NewID() { return "j" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        [Test]
        public void CompanyIsAddedThenEdited()
        {
            CookieContainer cookies = Site.SignedIn();
            string name = NewID();
            // With no m= key the save adds a row, and the page answers 添加成功.
            StringAssert.Contains("添加成功", Site.Submit(cookies, "/admin/extjob/extjobcompanymanager.aspx", "txtCName=" + name + "&txtUserID=" + name + "&txtCTel=111&btnSubmit=x"));
            string id = Convert.ToString(Scalar("SELECT iID FROM TB_ExtJobCompany WHERE sCName=@v", name));
            // ?m= carries the row's iID and turns the page to editing; the phone number changes
            // from 111 to 222.
            StringAssert.Contains("修改成功", Site.Submit(cookies, "/admin/extjob/extjobcompanymanager.aspx?m=" + id, "txtCName=" + name + "&txtCTel=222&btnSubmit=x"));
            Assert.AreEqual("222", Scalar("SELECT sCTel FROM TB_ExtJobCompany WHERE sCName=@v", name));
        }

        [Test]
        public void CompanyCheckRecordsTheVerdictAndTellsTheCompany()
        {
            CookieContainer cookies = Site.SignedIn();
            string name = NewID(), id = JobBehindTests.AddCompany(name);
            // Only drpVerify=1 is posted; the verdict must be stored in sVerify.
            StringAssert.Contains("修改成功", Site.Submit(cookies, "/admin/extjob/extjobcompanycheckmanager.aspx?m=" + id, "drpVerify=1&btnSubmit=x"));
            Assert.AreEqual("1", Scalar("SELECT sVerify FROM TB_ExtJobCompany WHERE sCName=@v", name));
            Assert.AreEqual(name, Scalar("SELECT sCName FROM TB_ExtJobCompany WHERE iID=CAST(@v AS int)", id)); // the shown fields stay
            // The message goes to the user whose ID equals the company name, because AddCompany
            // posts the name as txtUserID, and it must quote the verdict.
            StringAssert.Contains(name + "：您的公司信息审核结果为 1", Scalar("SELECT sMTInfo FROM TB_MessageSend WHERE sUserID=@v", name));
        }

        [Test]
        public void OfferListSearchesByNameAndDeletesTheChecked()
        {
            string id = NewID(), company = JobBehindTests.AddCompany("c" + id);
            JobBehindTests.AddOffer(id + "weld", company);
            JobBehindTests.AddOffer(id + "desk", company);
            CookieContainer cookies = Site.SignedIn();
            // Two offers share the ID prefix; searching for the desk offer must leave the weld
            // offer out.
            string html = Site.Submit(cookies, "/admin/extjob/extjobofferslist.aspx", "txtOName=" + id + "desk&btnSearch=x");
            StringAssert.Contains(id + "desk", html);
            StringAssert.DoesNotContain(id + "weld", html);

            string offer = Convert.ToString(Scalar("SELECT iID FROM TB_ExtJobOffers WHERE sOName=@v", id + "desk"));
            // The first repeater item, ctl01, holds a tick box inside a span whose title is the
            // offer's iID.
            StringAssert.Contains("<span title=\"" + offer + "\"><input id=\"rptInfo_ctl01_chkSkyChoose", html);
            // Posts the search box again with the first row ticked and LnkBDelete as the event
            // target, as the delete link's postback would. Exactly one offer with the prefix must
            // remain.
            html = Site.Post("/admin/extjob/extjobofferslist.aspx", Site.Hidden(html) + "txtOName=" + id + "desk&rptInfo$ctl01$chkSkyChoose=on&__EVENTTARGET=LnkBDelete&__EVENTARGUMENT=", cookies, out _);
            StringAssert.Contains("删除1条记录", html);
            Assert.AreEqual(1L, Convert.ToInt64(Scalar("SELECT count(*) FROM TB_ExtJobOffers WHERE sOName LIKE @v", id + "%")));
        }

        [Test]
        public void ApplyingForAnOfferRecordsTheWorkIntent()
        {
            string id = NewID(), company = JobBehindTests.AddCompany(id);
            string offerID = JobBehindTests.AddOffer(id, company);
            string html = Site.Submit(Site.SignedIn(), "/admin/extjob/extjobofferssearchmanager.aspx?id=" + offerID, "btnSubmit=x");
            StringAssert.Contains("投递简历成功", html);
            // The work-intent row for this offer and the admin user must carry the company's iID.
            Assert.AreEqual(company, Convert.ToString(Scalar("SELECT iCID FROM TB_ExtWorkIntent WHERE iJID=CAST(@v AS int) AND sUserID='admin'", offerID)));
        }

        [Test]
        public void NewsViewListShowsANoticeToEveryoneItsGradeAndReceiversReach()
        {
            CookieContainer cookies = Site.SignedIn();
            string id = NewID();
            // Four notices: grade 3 with no receiver, grade 1 to another user, grade 1 to admin,
            // and grade 2 to role 1.
            Site.Submit(cookies, "/admin/extjob/extnewsmanager.aspx", "txtNTitle=" + id + "all&drpNGrade=3&drpNState=0&btnSubmit=x");
            Site.Submit(cookies, "/admin/extjob/extnewsmanager.aspx", "txtNTitle=" + id + "own&drpNGrade=1&drpNState=0&txtNUserID=someoneelse&btnSubmit=x");
            Site.Submit(cookies, "/admin/extjob/extnewsmanager.aspx", "txtNTitle=" + id + "mine&drpNGrade=1&drpNState=0&txtNUserID=admin&txtNUserIDName=admin&btnSubmit=x");
            Site.Submit(cookies, "/admin/extjob/extnewsmanager.aspx", "txtNTitle=" + id + "role&drpNGrade=2&drpNState=0&txtNRoleID=1&btnSubmit=x");

            // The managing list must show the notice with no receiver and the one sent to another
            // user.
            string managed = Site.Submit(cookies, "/admin/extjob/extnewslist.aspx", "txtNTitle=" + id + "&btnSearch=x");
            StringAssert.Contains(id + "all", managed);
            StringAssert.Contains(id + "own", managed);

            // The view list seen by admin must leave out the notice for another user and show the
            // other three.
            string seen = Site.Submit(cookies, "/admin/extjob/extnewsviewlist.aspx", "txtNTitle=" + id + "&btnSearch=x");
            StringAssert.Contains(id + "all", seen);
            StringAssert.DoesNotContain(id + "own", seen);
            StringAssert.Contains(id + "mine", seen);
            StringAssert.Contains(id + "role", seen);

            string news = Scalar("SELECT iID FROM TB_ExtNews WHERE sNTitle=@v", id + "mine");
            // Reopening by skyID must put admin back into a box, and editing the title must carry
            // through to the view list.
            StringAssert.Contains("value=\"admin\"", Site.Get("/admin/extjob/extnewsmanager.aspx?skyID=" + news, cookies, out _));
            Site.Submit(cookies, "/admin/extjob/extnewsmanager.aspx?skyID=" + news, "txtNTitle=" + id + "edited&drpNGrade=1&drpNState=0&txtNUserID=admin&btnSubmit=x");
            StringAssert.Contains(id + "edited", Site.Submit(cookies, "/admin/extjob/extnewsviewlist.aspx", "txtNTitle=" + id + "&btnSearch=x"));
        }

        [Test]
        public void RegistrationCertificatesTakeTheNextSerialNumberAndAreFoundByStudentName()
        {
            CookieContainer cookies = Site.SignedIn();
            string id = NewID();
            foreach (string n in new[] { "a", "b" })
            {
                string form = Site.Get("/admin/extjob/extregcertificatemanager.aspx", cookies, out _);
                // Reads the serial that the blank form offers in txtRCSEQ and posts it back
                // unchanged.
                string seq = System.Text.RegularExpressions.Regex.Match(form, "value=\"([^\"]*)\" name=\"txtRCSEQ\"").Groups[1].Value;
                StringAssert.Contains("成功", Site.Post("/admin/extjob/extregcertificatemanager.aspx", Site.Hidden(form) + "txtRCSEQ=" + seq + "&txtUserName=" + id + n + "&txtRCNumber=RC1&txtStartDate=2026-01-01&txtEndDate=2026-06-30&btnSubmit=x", cookies, out _));
            }
            // The two certificates must end up with different serials.
            Assert.AreNotEqual(Scalar("SELECT sRCSEQ FROM TB_ExtRegCertificate WHERE sUserName=@v", id + "a"), Scalar("SELECT sRCSEQ FROM TB_ExtRegCertificate WHERE sUserName=@v", id + "b"));
            // Searching by student name returns b's certificate and not a's.
            string html = Site.Submit(cookies, "/admin/extjob/extregcertificatelist.aspx", "txtUserName=" + id + "b&btnSearch=x");
            StringAssert.Contains(id + "b", html);
            StringAssert.DoesNotContain(id + "a", html);
        }

        [Test]
        public void InternshipDirectionsAreAddedAndListed()
        {
            CookieContainer cookies = Site.SignedIn();
            string id = NewID();
            // One direction on the sx page under the plain ID and one on the direction page under
            // the w-suffixed ID; each list must find its own.
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extjob/extstudentdirectionsxmanaer.aspx", "txtUserName=" + id + "&txtUserID=" + id + "&txtCID=2&txtCName=Beta&btnSubmit=x"));
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extjob/extstudentdirectionmanager.aspx", "txtUserName=" + id + "w&txtUserID=" + id + "w&txtCID=1&txtCName=Acme&btnSubmit=x"));
            StringAssert.Contains(id, Site.Submit(cookies, "/admin/extjob/extstudentdirectionsxlist.aspx", "txtUserName=" + id + "&btnSearch=x"));
            StringAssert.Contains(id + "w", Site.Submit(cookies, "/admin/extjob/extstudentdirectionlist.aspx", "txtUserName=" + id + "w&btnSearch=x"));
        }
    }
}
