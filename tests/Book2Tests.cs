using System;
using NUnit.Framework;
using static LanviRen.Tests.BookTests;

namespace LanviRen.Tests
{
    /// <summary>The auto purchase totals and the subscription outbound counts (admin/extbook) as a browser posts them.</summary>
    public class Book2Tests
    {
        [Test]
        public void AutoPurchaseTotalsAreTheSumOfItsUndeletedLines()
        {
            var c = Site.SignedIn();
            string run = Run(), bpid = "CGA" + run, detail = B + "extbookpurchasedetailmanager.aspx?sBPID=" + bpid;
            db.ExecuteSQL("insert into TB_ExtBook (sBookISBN, sPublisher, sPrice, sIsDel) values ('" + run + "', 'pub', 10, 0)");
            string book = db.ExecuteSQLScalar("select max(iID) from TB_ExtBook where sBookISBN='" + run + "'");
            foreach (string[] l in new[] { new[] { "3", "30.00" }, new[] { "2", "10.00" }, new[] { "7", "70.00" } })
                Submit(c, detail, F("txtBPID", bpid) + F("txtBCount", l[0]) + F("txtBookALLPrice", l[1]) + F("btnSubmit", "保存"));
            db.ExecuteSQL("update TB_ExtBookPurchaseDetail set sBID='" + book + "' where sBPID='" + bpid + "'");
            db.ExecuteSQL("update TB_ExtBookPurchaseDetail set sIsDel='1' where sBPID='" + bpid + "' and sBCount='7'");
            db.ExecuteSQL("insert into TB_ExtBookPurchase (sBPID, sBPName) values ('" + bpid + "', 'auto" + run + "')");
            string id = db.ExecuteSQLScalar("select iID from TB_ExtBookPurchase where sBPID='" + bpid + "'");

            string manager = B + "extbookpurchaseautomanager.aspx?iId=" + id, form = Get(c, manager);
            Submit(c, manager, F("txtBPID", bpid) + F("txtBPName", "auto" + run) + F("rptInfo$ctl01$chk", "on") + F("btnSubmit", "保存"), null, form);
            string where = " from TB_ExtBookPurchase where iID=" + id;
            Assert.AreEqual(40m, Convert.ToDecimal(db.ExecuteSQLScalar("select sBookALLPrice" + where)));
            Assert.AreEqual("5", db.ExecuteSQLScalar("select sBCount" + where));
        }

        [Test]
        public void OutboundSubscriptionShowsSoldTotalAndRemainingCounts()
        {
            var c = Site.SignedIn();
            string run = Run();
            db.ExecuteSQL("insert into TB_ExtBookPurchaseDetail (sBPID, sBCount, sSDDetail) values ('" + run + "', '4', '1')");
            string line = db.ExecuteSQLScalar("select iID from TB_ExtBookPurchaseDetail where sBPID='" + run + "'");
            db.ExecuteSQL("insert into TB_ExtBookList (iBPID, ISBN) values (" + line + ", '" + run + "')");
            db.ExecuteSQL("insert into TB_ExtBookSubscribeDetail (sBSID, sISBN, sBCount) values ('ZD" + run + "', '" + run + "', '10')");
            string id = db.ExecuteSQLScalar("select iID from TB_ExtBookSubscribeDetail where sISBN='" + run + "'");

            string html = Get(c, B + "extbookoutsubscribemanager.aspx?ids=" + id);
            StringAssert.IsMatch("value=\"4\"[^>]*name=\"txtBCountYC\"|name=\"txtBCountYC\"[^>]*value=\"4\"", html);
            StringAssert.IsMatch("value=\"4\"[^>]*name=\"txtBCountALL\"|name=\"txtBCountALL\"[^>]*value=\"4\"", html);
            StringAssert.IsMatch("value=\"6\"[^>]*name=\"txtBCountSave\"|name=\"txtBCountSave\"[^>]*value=\"6\"", html);
        }
    }
}
