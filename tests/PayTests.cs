using System;
using System.Net;
using NUnit.Framework;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>The student-fee (extpay) screens: pay items, pay logs, card check-in records, check rules and sync logs.</summary>
    public class PayTests
    {
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);

        [Test]
        public void PayListFindsAnItemByItsName()
        {
            var pay = new TB_ExtStudentPayService();
            Assert.AreEqual(0, pay.AddByEntity(new TB_ExtStudentPay { sSPID = "SP" + Run, sSPName = "fee-" + Run, sSPState = "0" }));
            Assert.AreEqual(0, pay.AddByEntity(new TB_ExtStudentPay { sSPID = "SQ" + Run, sSPName = "other-" + Run, sSPState = "0" }));
            var page = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtStudentPayService().GetList(new TB_ExtStudentPay { sSPName = "fee-" + Run }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("SP" + Run, page.dt.Rows[0]["sSPID"].ToString());
        }

        [Test]
        public void PayDetailListIsEmptyWithoutAPayIdAndFiltersByIt()
        {
            var pay = new TB_ExtStudentPayService();
            pay.AddByEntity(new TB_ExtStudentPay { sSPID = "SD" + Run, sSPName = "detail-" + Run, sSPState = "1" });
            var none = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtStudentPayService().GetListStudentSalary(new TB_ExtStudentPay(), ref none));
            Assert.AreEqual(0, none.dt.Rows.Count);
            var one = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtStudentPayService().GetListStudentSalary(new TB_ExtStudentPay { sSPID = "SD" + Run, sSPState = "1" }, ref one));
            Assert.AreEqual(1, one.dt.Rows.Count);
        }

        [Test]
        public void PayLogListFiltersByPayId()
        {
            var log = new TB_ExtStudentPayLogService();
            Assert.AreEqual(0, log.AddByEntity(new TB_ExtStudentPayLog { sSPID = "LG" + Run, sPLInfo = "paid" }));
            Assert.AreEqual(0, log.AddByEntity(new TB_ExtStudentPayLog { sSPID = "LH" + Run, sPLInfo = "paid" }));
            var page = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtStudentPayLogService().GetList(new TB_ExtStudentPayLog { sSPID = "LG" + Run }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
        }

        [Test]
        public void CardRecordsStayInsideTheDateRange()
        {
            var card = new TB_ExtCheckCardService();
            string user = "U" + Run;
            card.AddByEntity(new TB_ExtCheckCard { sKeyID = "K1" + Run, sUserID = user, sRoleID = "1", sEType = "0", sEState = "1", dCreateDate = "2020-03-02 08:00:00" });
            card.AddByEntity(new TB_ExtCheckCard { sKeyID = "K2" + Run, sUserID = user, sRoleID = "1", sEType = "0", sEState = "1", dCreateDate = "2020-04-02 08:00:00" });
            var page = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtCheckCardService().GetList(new TB_ExtCheckCard { sUserID = user, dCreateDate = "2020-03-01", iID = "2020-03-31" }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("K1" + Run, page.dt.Rows[0]["sKeyID"].ToString());
        }

        [Test]
        public void CheckRuleListFiltersByRoleAndShowsTheRule()
        {
            var rule = new TB_ExtCheckRuleService();
            Assert.AreEqual(0, rule.AddByEntity(new TB_ExtCheckRule { sCRID = "R" + Run, sCRName = "rule-" + Run, sRoleID = "1" }));
            Assert.AreEqual(0, rule.AddByEntity(new TB_ExtCheckRule { sCRID = "S" + Run, sCRName = "rule-" + Run, sRoleID = "2" }));
            var page = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtCheckRuleService().GetList(new TB_ExtCheckRule { sCRName = "rule-" + Run, sRoleID = "2" }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("S" + Run, page.dt.Rows[0]["sCRID"].ToString());

            HttpStatusCode status;
            string html = Site.Get("/admin/extpay/extcheckrulelist.aspx", Site.SignedIn(), out status);
            Assert.AreEqual(HttpStatusCode.OK, status);
            StringAssert.Contains("R" + Run, html);
        }

        [Test]
        public void RuleDetailListCarriesItsRuleName()
        {
            new TB_ExtCheckRuleService().AddByEntity(new TB_ExtCheckRule { sCRID = "D" + Run, sCRName = "named-" + Run, sRoleID = "1" });
            Assert.AreEqual(0, new TB_ExtCheckRuleDetailService().AddByEntity(new TB_ExtCheckRuleDetail { sCRID = "D" + Run, sWeekID = "3" }));
            var page = new PaginationPage { sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtCheckRuleDetailService().GetList(new TB_ExtCheckRuleDetail { sCRID = "D" + Run }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("named-" + Run, page.dt.Rows[0]["CRName"].ToString());
        }

        [Test]
        public void SyncLogListShowsALog()
        {
            Assert.AreEqual(0, new TB_ExtCheckSyncLogService().AddByEntity(new TB_ExtCheckSyncLog { sSyncType = "1", sSData = "sent-" + Run, sSReturn = "ok" }));
            HttpStatusCode status;
            string html = Site.Get("/admin/extpay/extchecksyncloglist.aspx", Site.SignedIn(), out status);
            Assert.AreEqual(HttpStatusCode.OK, status);
            StringAssert.Contains("sent-" + Run, html);
        }
    }
}
