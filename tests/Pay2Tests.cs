/*
 * Drives the student-fee admin pages with signed-in form posts and checks what they store by
 * reading the tables back. Save appends the save button to the form fields and returns the reply
 * HTML, which the tests search for the page's success text. A class-wide six-character tag from a
 * GUID marks every key, so rows from this run are found by value. Where no page writes the needed
 * columns, the tests insert or update those rows directly. One test finds a checkbox in the list
 * HTML, ticks it, and posts it back.
 */
using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;
using Us.FrameWork;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>The student-fee (extpay) managers: fee items, check rules, certificates, refunds and the payment-strategy edit page.</summary>
    public class Pay2Tests
    {
        /// <summary>
        /// Set once when the class loads, so every test in this class shares one tag.
        /// </summary>
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);

        /// <summary>Fills a manager form's text boxes and presses its save button, as a browser posts it.</summary>
        static string Save(string path, CookieContainer cookies, string fields)
        {
            // Posting btnSubmit runs the form's save handler. The field values must already be
            // URL-encoded.
            return Site.Submit(cookies, path, fields + "&btnSubmit=save");
        }

        /// <summary>
        /// Escapes Chinese field names and values with hyphens or dollar signs before they go into
        /// a form body.
        /// </summary>
        static string Enc(string s) { return Uri.EscapeDataString(s); }

        [Test]
        public void FeeItemManagerAddsWithANewNumberAndEdits()
        {
            var cookies = Site.SignedIn();
            // A new fee item is given an sSPID that starts with SP, as the next assertion checks.
            StringAssert.Contains("成功", Save("/admin/extpay/extstudentpaymanager.aspx", cookies, "txtSkyCID=A" + Run + "&txtSkyTID=2024"));
            string id = Scalar("select iID from TB_ExtStudentPay where sSkyCID=@v", "A" + Run);
            StringAssert.StartsWith("SP", Scalar("select sSPID from TB_ExtStudentPay where iID=@v", id));
            // With sSysID in the query string, the same form edits row id instead of adding a new
            // row.
            StringAssert.Contains("成功", Save("/admin/extpay/extstudentpaymanager.aspx?sSysID=" + id, cookies, "txtSkyCID=B" + Run + "&txtSkyTID=2024"));
            Assert.AreEqual("B" + Run, Scalar("select sSkyCID from TB_ExtStudentPay where iID=@v", id));

            // The list's begin and end dates bound the creation date.
            string list = "/admin/extpay/extstudentpaylist.aspx", today = DateTime.Today.ToString("yyyy-MM-dd");
            // A begin and end of today include the row just created, while an end of yesterday
            // must leave it out.
            StringAssert.Contains("B" + Run, Site.Submit(cookies, list, "txtBeginDate=" + today + "&txtEndDate=" + today + "&btnSearch=x"));
            StringAssert.DoesNotContain("B" + Run, Site.Submit(cookies, list, "txtEndDate=" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "&btnSearch=x"));
        }

        [Test]
        public void CheckRuleManagerReportsSuccessAndGivesEachRuleItsOwnCode()
        {
            var cookies = Site.SignedIn();
            // Two rules saved one after the other must get different sCRID values.
            StringAssert.Contains("成功", Save("/admin/extpay/extcheckrulemanager.aspx", cookies, "txtCRName=" + Enc("r1-" + Run) + "&drpRoleID=1"));
            StringAssert.Contains("成功", Save("/admin/extpay/extcheckrulemanager.aspx", cookies, "txtCRName=" + Enc("r2-" + Run) + "&drpRoleID=2"));
            string one = Scalar("select sCRID from TB_ExtCheckRule where sCRName=@v", "r1-" + Run);
            string two = Scalar("select sCRID from TB_ExtCheckRule where sCRName=@v", "r2-" + Run);
            Assert.AreNotEqual(one, two);
            // The first rule's code then becomes the parent of a detail row.
            StringAssert.Contains("成功", Save("/admin/extpay/extcheckruledetailmanager.aspx", cookies, "txtCRID=" + one + "&drpWeekID=2"));
        }

        [Test]
        public void CertificateManagerAddsACertificate()
        {
            StringAssert.Contains("成功", Save("/admin/extpay/extcertificatemanager.aspx", Site.SignedIn(), "txtCID=C" + Run + "&txtUserID=U" + Run));
            Assert.AreEqual("U" + Run, Scalar("select sUserID from TB_ExtCertificate where sCID=@v", "C" + Run));
        }

        [Test]
        public void RefundOfAStudentPaymentIsSavedAgainstItAndReportedAsSuccess()
        {
            var cookies = Site.SignedIn();
            // The field names are Chinese column names, so they are escaped. The student is saved
            // with 300 paid.
            Save("/admin/extpay/extstudentpaystudentmanager.aspx", cookies, "txt" + Enc("用户编号") + "=R" + Run + "&txt" + Enc("实缴费用") + "=300");
            string stu = Scalar("select iID from SkySalaryStudent where s用户编号=@v", "R" + Run);
            // idsrc carries the student's iID. The refund row stores that iID as sRID and the
            // student's user number as sUserID.
            string reply = Save("/admin/extpay/extstudentpayrefundmanager.aspx?idsrc=" + stu, cookies, "txtRefundMoney=50");
            StringAssert.Contains("退费成功", reply);
            Assert.AreEqual("R" + Run, Scalar("select sUserID from TB_ExtStudentPayRefund where sRID=@v", stu));
        }

        [Test]
        public void RefundFormShowsWhatWasRefundedAndWhatIsLeft()
        {
            var cookies = Site.SignedIn();
            Save("/admin/extpay/extstudentpaystudentmanager.aspx", cookies, "txt" + Enc("用户编号") + "=Y" + Run + "&txt" + Enc("实缴费用") + "=300");
            string stu = Scalar("select iID from SkySalaryStudent where s用户编号=@v", "Y" + Run);
            // A fee item refunded against the payment: no page writes its amount, payment, state or delete flag.
            Save("/admin/extpay/extstudentpaymanager.aspx", cookies, "txtSkyCID=Y" + Run);
            // A fee item of 120 is tied to the student through sRID and marked as not deleted, not
            // exempt and in state 1.
            Sql("update TB_ExtStudentPay set sIsDel='0', sISExempt='0', sSPState='1', dSkySum=120, sRID=@p0 where sSkyCID=@p1", stu, "Y" + Run);
            HttpStatusCode status;
            string html = Site.Get("/admin/extpay/extstudentpayrefundmanager.aspx?idsrc=" + stu, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            // 120 refunded out of 300 paid leaves 180. The invariant culture reads the decimal
            // point whatever the machine's locale.
            Assert.AreEqual(new[] { 120m, 180m }, new[] { decimal.Parse(BookTests.Box(html, "txtYTMoney"), CultureInfo.InvariantCulture), decimal.Parse(BookTests.Box(html, "txtKTMoney"), CultureInfo.InvariantCulture) });
        }

        [Test]
        public void PayItemEditPageListsTheBatchAndOpensWithoutOne()
        {
            var cookies = Site.SignedIn();
            HttpStatusCode status;
            // The edit page must open with status 200 even without an iID.
            Site.Get("/admin/extpay/StudentPayItemEditPage.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status);
            Save("/admin/extpay/extstudentpaymanager.aspx", cookies, "txtSkyCID=01E" + Run + "&txtSkyTID=2024");
            string id = Scalar("select iID from TB_ExtStudentPay where sSkyCID=@v", "01E" + Run);
            string html = Site.Get("/admin/extpay/StudentPayItemEditPage.aspx?iID=" + id, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status);
            StringAssert.Contains(Scalar("select sSPID from TB_ExtStudentPay where iID=@v", id), html);
            // The page must show the item's sSPID and an element whose title is the item's iID.
            StringAssert.Contains("title=\"" + id + "\"", html);
        }

        [Test]
        public void PayLogListDeletesTheTickedLog()
        {
            var cookies = Site.SignedIn();
            StringAssert.Contains("成功", Save("/admin/extpay/extstudentpaylogmanager.aspx", cookies, "txtSPID=D" + Run + "&txtPLInfo=gone-" + Run));
            HttpStatusCode status;
            string page = Site.Get("/admin/extpay/extstudentpayloglist.aspx", cookies, out status);
            // Finds the name of the repeater row's checkbox whose following cell holds the new
            // log's sSPID. The tempered part stops the match from running past another row's
            // checkbox, so the name belongs to this log's row.
            var box = Regex.Match(page, "name=\"(rptInfo\\$ctl\\d+\\$chkSkyChoose)\"[^>]*/>(?:(?!chkSkyChoose).)*?<td>D" + Run + "</td>", RegexOptions.Singleline);
            Assert.IsTrue(box.Success, "the new log is listed");
            // Posting the hidden form state with LnkBDelete as the event target, and that box
            // ticked, runs the list's delete.
            Site.Post("/admin/extpay/extstudentpayloglist.aspx", Site.Hidden(page) + "__EVENTTARGET=LnkBDelete&__EVENTARGUMENT=&" + Enc(box.Groups[1].Value) + "=on", cookies, out status);
            var page2 = new PaginationPage { sKeyID = "iID" };
            // Checked through the service rather than the HTML: no log with this sSPID may remain.
            new TB_ExtStudentPayLogService().GetList(new TB_ExtStudentPayLog { sSPID = "D" + Run }, ref page2);
            Assert.AreEqual(0, page2.dt.Rows.Count);
        }
    }
}
