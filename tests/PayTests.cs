/*
 * Checks the student-fee services against rows created through the admin web pages. Each row is
 * typed into its manager page with Save. The matching service's list method is then called
 * directly with a filter entity and a PaginationPage, and the rows left in page.dt are checked.
 * Keys the pages generate are read back from the database with Scalar, so assertions can name the
 * exact row. Every service call is expected to return 0.
 */
using System;
using System.Net;
using NUnit.Framework;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;
using Us.FrameWork;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>The student-fee (extpay) screens: pay items, pay logs, card check-in records and check rules, their rows typed in their managers.</summary>
    public class PayTests
    {
        /// <summary>
        /// One tag for the whole class; each test adds its own prefix letters so tests don't see
        /// each other's rows.
        /// </summary>
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);

        /// <summary>Types the fields into an extpay manager and presses its save button; the manager answers 成功.</summary>
        internal static void Save(CookieContainer cookies, string manager, string fields)
        {
            // Appending btnSubmit=save fires the save button; Site.Submit already asserts both
            // requests answered 200, and this also checks the save's message.
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extpay/" + manager + ".aspx", fields + "&btnSubmit=save"));
        }

        [Test]
        public void PayListFindsAnItemByItsClass()
        {
            var cookies = Site.SignedIn();
            // The two items differ only in their last letter, so the filter on the b item must
            // leave the a item out rather than match the shared prefix.
            Save(cookies, "extstudentpaymanager", "txtSkyCID=P" + Run + "a");
            Save(cookies, "extstudentpaymanager", "txtSkyCID=P" + Run + "b");
            // sKeyID is set to iID before each call, and the service fills page.dt with the
            // matching rows.
            var page = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtStudentPayService().GetList(new TB_ExtStudentPay { sSkyCID = "P" + Run + "b" }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            // The returned row must carry the sSPID the database holds for that class.
            Assert.AreEqual(Scalar("select sSPID from TB_ExtStudentPay where sSkyCID=@v", "P" + Run + "b"), page.dt.Rows[0]["sSPID"].ToString());
        }

        [Test]
        public void PayDetailListIsEmptyWithoutAPayIdAndFiltersByIt()
        {
            Save(Site.SignedIn(), "extstudentpaymanager", "txtSkyCID=D" + Run);
            string spid = Scalar("select sSPID from TB_ExtStudentPay where sSkyCID=@v", "D" + Run);
            var none = new PaginationPage { sKeyID = "iID" };
            // With no sSPID in the filter the detail list is empty rather than listing every item;
            // with the new item's sSPID it has exactly one row.
            Assert.AreEqual(0, new TB_ExtStudentPayService().GetListStudentSalary(new TB_ExtStudentPay(), ref none));
            Assert.AreEqual(0, none.dt.Rows.Count);
            var one = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtStudentPayService().GetListStudentSalary(new TB_ExtStudentPay { sSPID = spid }, ref one));
            Assert.AreEqual(1, one.dt.Rows.Count);
        }

        [Test]
        public void PayLogListFiltersByPayId()
        {
            var cookies = Site.SignedIn();
            // Two logs whose pay ids differ in their second letter, so a filter matching only the
            // first letter would return both.
            Save(cookies, "extstudentpaylogmanager", "txtSPID=LG" + Run + "&txtPLInfo=paid");
            Save(cookies, "extstudentpaylogmanager", "txtSPID=LH" + Run + "&txtPLInfo=paid");
            var page = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtStudentPayLogService().GetList(new TB_ExtStudentPayLog { sSPID = "LG" + Run }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
        }

        [Test]
        public void CardRecordsStayInsideTheDateRange()
        {
            string user = "U" + Run;
            // A card record dated today for a user id unique to this run, with fixed role, state
            // and type values.
            Save(Site.SignedIn(), "extcheckcardmanager", "txtKeyID=K1" + Run + "&drpRoleID=1&txtUserID=" + user + "&txtEName=n&txtCardDate="
                + DateTime.Now.ToString("yyyy-MM-dd") + "&drpEState=1&drpEType=0");
            var page = new PaginationPage { sKeyID = "iID" };
            // The filter carries the range start in dCreateDate and the range end in iID. Today to
            // tomorrow finds today's record, while an earlier month finds none, so both the dates
            // and the user id are applied.
            Assert.AreEqual(0, new TB_ExtCheckCardService().GetList(new TB_ExtCheckCard { sUserID = user, dCreateDate = DateTime.Now.ToString("yyyy-MM-dd"), iID = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("K1" + Run, page.dt.Rows[0]["sKeyID"].ToString());
            var before = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtCheckCardService().GetList(new TB_ExtCheckCard { sUserID = user, dCreateDate = "2020-03-01", iID = "2020-03-31" }, ref before));
            Assert.AreEqual(0, before.dt.Rows.Count);
        }

        [Test]
        public void CheckRuleListFiltersByRoleAndShowsTheRule()
        {
            var cookies = Site.SignedIn();
            // The same rule name is saved under roles 1 and 2; the role filter below must return
            // only the role-2 rule.
            Save(cookies, "extcheckrulemanager", "txtCRName=rule-" + Run + "&drpRoleID=1");
            Save(cookies, "extcheckrulemanager", "txtCRName=rule-" + Run + "&drpRoleID=2");
            var page = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtCheckRuleService().GetList(new TB_ExtCheckRule { sCRName = "rule-" + Run, sRoleID = "2" }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual(Scalar("select sCRID from TB_ExtCheckRule where sRoleID='2' and sCRName=@v", "rule-" + Run), page.dt.Rows[0]["sCRID"].ToString());

            HttpStatusCode status;
            // The list page must still show the role-1 rule's key, which the service filter above
            // left out.
            string html = Site.Get("/admin/extpay/extcheckrulelist.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status);
            StringAssert.Contains(Scalar("select sCRID from TB_ExtCheckRule where sRoleID='1' and sCRName=@v", "rule-" + Run), html);
        }

        [Test]
        public void RuleDetailListCarriesItsRuleName()
        {
            var cookies = Site.SignedIn();
            Save(cookies, "extcheckrulemanager", "txtCRName=named-" + Run + "&drpRoleID=1");
            string rule = Scalar("select sCRID from TB_ExtCheckRule where sCRName=@v", "named-" + Run);
            // txtCRID links the new detail row to the rule's key, read back from the database by
            // the rule's unique name.
            Save(cookies, "extcheckruledetailmanager", "txtCRID=" + rule + "&drpWeekID=3");
            var page = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtCheckRuleDetailService().GetList(new TB_ExtCheckRuleDetail { sCRID = rule }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            // The detail list joins in its rule's name as the CRName column.
            Assert.AreEqual("named-" + Run, page.dt.Rows[0]["CRName"].ToString());
        }
    }
}
