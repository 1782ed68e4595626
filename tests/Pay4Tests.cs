/*
 * Drives the extpay admin pages as a signed-in browser and checks what the saved rows look like
 * when they are reopened or listed. Each test signs in with Site.SignedIn and saves through
 * Site.Submit, which sends a GET and then posts the page's view state with the given fields. It
 * then finds the new row's iID by the key it posted and reopens or searches with that id. R makes
 * each key unique, so the lookups only hit rows this run wrote.
 */
using System;
using System.Net;
using NUnit.Framework;
using static LanviRen.Tests.Db;
using static LanviRen.Tests.BookTests;

namespace LanviRen.Tests
{
    /// <summary>The extpay forms keep every field typed; a student's pay log, the edit list of the items one saved, the sync
    /// log's type filter and the search sum list's 审核 (admin/extpay), as a browser posts them.</summary>
    public class Pay4Tests
    {
        /// <summary>
        /// Common path prefix; each test appends a page name to it.
        /// </summary>
        const string P = "/admin/extpay/";
        /// <summary>
        /// Six hex digits of a new GUID, fixed once for the class, so all its tests share one
        /// suffix. The letter prefixes keep keys apart between tests: with R = "3fa2c1", the fee
        /// key is "F3fa2c1" and the rule key is "T3fa2c1".
        /// </summary>
        static readonly string R = Guid.NewGuid().ToString("N").Substring(0, 6);

        [Test]
        public void FeeItemRuleTimesAndCertificateKeepEveryFieldTypedWhenReopened()
        {
            var c = Site.SignedIn();
            // The Chinese field names are part of the form body, so they are percent-escaped.
            // 2400.5 checks that a decimal comes back as typed, not rounded or reformatted.
            StringAssert.Contains("成功", Site.Submit(c, P + "extstudentpaymanager.aspx", "txtSkyCID=F" + R + "&txt" + Uri.EscapeDataString("学费总额") + "=2500&txt"
                + Uri.EscapeDataString("实缴费总额") + "=2400.5&btnSubmit=save"));
            // sSysID carries the iID found by the posted sSkyCID, which reopens that saved fee
            // item in the same manager page.
            string fee = Get(c, P + "extstudentpaymanager.aspx?sSysID=" + Scalar("select iID from TB_ExtStudentPay where sSkyCID=@v", "F" + R));
            Assert.AreEqual(new[] { "2500", "2400.5" }, new[] { Box(fee, "txt学费总额"), Box(fee, "txt实缴费总额") });

            // One time window is turned on (drpInTimeEnable=1) and the other is off
            // (drpOutTimeEnable=0), with only its start time given. This checks that a disabled
            // window's time is still kept.
            StringAssert.Contains("成功", Site.Submit(c, P + "extcheckruledetailmanager.aspx", "txtCRID=T" + R + "&drpWeekID=3&drpInTimeEnable=1&txtInTimeS=07:30&txtInTimeE=08:10"
                + "&drpOutTimeEnable=0&txtOutTimeS=17:00&btnSubmit=save"));
            string rule = Get(c, P + "extcheckruledetailmanager.aspx?id=" + Scalar("select iID from TB_ExtCheckRuleDetail where sCRID=@v", "T" + R));
            Assert.AreEqual(new[] { "07:30", "08:10", "17:00" }, new[] { Box(rule, "txtInTimeS"), Box(rule, "txtInTimeE"), Box(rule, "txtOutTimeS") });
            // Cutting the HTML at the out-time drop-down keeps the match from hitting an earlier
            // select's "0" option.
            StringAssert.IsMatch("<option selected=\"selected\" value=\"0\">不启用</option>", rule.Substring(rule.IndexOf("drpOutTimeEnable")));

            // The date is posted in year-month-day form.
            Site.Submit(c, P + "extcertificatemanager.aspx", "txtCID=C" + R + "&txtCTime=2024-06-01&txtCAddr=hall" + R + "&txtCInfo=note" + R + "&btnSubmit=save");
            string cert = Get(c, P + "extcertificatemanager.aspx?sID=" + Scalar("select iID from TB_ExtCertificate where sCID=@v", "C" + R));
            // The reopened box is parsed with the invariant culture and compared as a date, so any
            // format that parses to the same day passes.
            Assert.AreEqual(new DateTime(2024, 6, 1), DateTime.Parse(Box(cert, "txtCTime"), System.Globalization.CultureInfo.InvariantCulture));
            Assert.AreEqual(new[] { "hall" + R, "note" + R }, new[] { Box(cert, "txtCAddr"), Box(cert, "txtCInfo") });
        }

        [Test]
        public void CertificateListsAddLinkOpensTheFormForItsTrainee()
        {
            // The add link posts the list back (the list's own first view stops on a hidden string, see README).
            HttpStatusCode status;
            // Posts straight to the list with __EVENTTARGET=LnkBAdd to fire the add link's
            // postback, with no view state. The trainee id rides in the query string, and the
            // empty name and sUserK0 are sent as they stand.
            string form = Site.Post(P + "extcertificatelist.aspx?sUserID=U" + R + "&sUserName=&sUserK0=", "__EVENTTARGET=LnkBAdd&__EVENTARGUMENT=", Site.SignedIn(), out status);
            Assert.AreEqual(HttpStatusCode.OK, status, form);
            // The add form must come back already filled with the trainee id from the list's query
            // string.
            Assert.AreEqual("U" + R, Box(form, "txtUserID"));
        }

        [Test]
        public void StudentFeeFormShowsTheStudentsPayLog()
        {
            var c = Site.SignedIn();
            // Saves a student fee row keyed by the user number L+R.
            Site.Submit(c, P + "extstudentpaystudentmanager.aspx", "txt" + Uri.EscapeDataString("用户编号") + "=L" + R + "&txt" + Uri.EscapeDataString("实缴费用") + "=100&btnSubmit=save");
            // The pay log uses the same user id as the fee row, which is what ties the two
            // together on the reopened form.
            Site.Submit(c, P + "extstudentpaylogmanager.aspx", "txtSPID=SP" + R + "&txtUserID=L" + R + "&txtOprName=op" + R + "&txtPLInfo=paid" + R + "&btnSubmit=save");
            string html = Get(c, P + "extstudentpaystudentmanager.aspx?id=" + Scalar("select iID from SkySalaryStudent where s用户编号=@v", "L" + R));
            // Operator and info must sit in adjacent cells of one row of the log table.
            StringAssert.Contains("<td>op" + R + "</td><td>paid" + R + "</td>", html);
        }

        [Test]
        public void EditListShowsTheFeeItemsTheSignedInUserSaved()
        {
            var c = Site.SignedIn();
            // First save, with no sSysID, so this creates a new fee item.
            Site.Submit(c, P + "extstudentpaymanager.aspx", "txtSkyCID=E" + R + "&btnSubmit=save");
            string id = Scalar("select iID from TB_ExtStudentPay where sSkyCID=@v", "E" + R);
            // Empty filters with the search button pressed.
            string search = "drpSkyDID=&txtSPName=&btnSearch=q";
            // A row is recognised by its iID in a title attribute. Right after the plain create,
            // the item is not expected in the edit list.
            StringAssert.DoesNotContain("title=\"" + id + "\"", Site.Submit(c, P + "extstudentpayeditlist.aspx", search));
            // Saving again with sSysID goes through the edit path for the same row, and only after
            // that does the edit list show it.
            Site.Submit(c, P + "extstudentpaymanager.aspx?sSysID=" + id, "txtSkyCID=E" + R + "&btnSubmit=save");
            StringAssert.Contains("title=\"" + id + "\"", Site.Submit(c, P + "extstudentpayeditlist.aspx", search));
        }

        [Test]
        public void SyncLogListFiltersByTheSyncTypesTheCodeWrites()
        {
            var c = Site.SignedIn();
            // Two logs are written, one with type 1000 and one with type 9999; only 1000 is
            // filtered on below.
            foreach (string type in new[] { "1000", "9999" })
                Site.Submit(c, P + "extchecksynclogmanager.aspx", "drpSyncType=" + type + "&txtSData=s" + type + R + "&btnSubmit=save");
            string list = Site.Submit(c, P + "extchecksyncloglist.aspx", "drpSyncType=1000&txtSData=&btnSearch=q");
            StringAssert.Contains("s1000" + R, list);
            StringAssert.DoesNotContain("s9999" + R, list);
        }

        [Test]
        public void SearchSumListsAuditAnswersWithoutAFeeItemInsteadOfFailing()
        {
            // The fixed query key carries an id, SP+R, for which no fee item exists. Pressing
            // btnSave must answer 200, which Submit asserts, with the not-found text.
            StringAssert.Contains("未找到要操作的记录", Site.Submit(Site.SignedIn(), P + "extstudentpaystudentsearchsumlist.aspx?bf1d1f55-f51a-434b-be42-733466f282c7=SP" + R, "btnSave=save"));
        }
    }
}
