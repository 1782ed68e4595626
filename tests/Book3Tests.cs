using NUnit.Framework;
using static LanviRen.Tests.BookTests;

namespace LanviRen.Tests
{
    /// <summary>Outbound by subscription, book information, outbound records, sums and the ajax pages (admin/extbook).</summary>
    public class Book3Tests
    {
        static string Line(string run, string count)
        {
            db.ExecuteSQL("insert into TB_ExtBookSubscribeDetail (sBSID, sISBN, sBName, sBCount) values ('ZD" + run + "', '" + run + "', 'bk" + run + "', '" + count + "')");
            return db.ExecuteSQLScalar("select iID from TB_ExtBookSubscribeDetail where sISBN='" + run + "'");
        }

        [Test]
        public void SubscriptionOutboundIsListedAmongOutboundLinesAtTheCopyPrice()
        {
            var c = Site.SignedIn();
            string run = Run(), id = Line(run, "4"), manager = B + "extbookoutsubscribemanager.aspx?ids=" + id;
            db.ExecuteSQL("insert into TB_ExtBookList (ISBN, iBookPrice, iBCount) values ('" + run + "', 0, 9)");
            db.ExecuteSQL("insert into TB_ExtBooksCopy (sISBN, sBookPrice) values ('" + run + "', '2.5')");
            StringAssert.Contains("信息添加成功", Submit(c, manager, F("btnSubmit", "保存")));

            var rows = Rows(Submit(c, B + "extbookoutlist.aspx", F("txtISBN", run) + Search));
            Assert.AreEqual(1, rows.Count);
            StringAssert.Contains("<td>2.50</td><td>4</td><td>10.00</td>", rows[0].Value);
            var sold = Rows(Submit(c, B + "extbookoutsubscribelist.aspx", F("txtISBN", run) + Search));
            StringAssert.Contains("<td>已出库</td>", sold[0].Value);
            Assert.AreEqual("1", db.ExecuteSQLScalar("select sSDDetail from TB_ExtBookSubscribeDetail where iID=" + id));
        }

        [Test]
        public void SubscriptionOutboundIsRefusedWithoutEnoughStock()
        {
            var c = Site.SignedIn();
            string run = Run(), id = Line(run, "20");
            db.ExecuteSQL("insert into TB_ExtBookList (ISBN, iBookPrice, iBCount) values ('" + run + "', 0, 5)");
            StringAssert.Contains("没有查到该书的库存信息", Submit(c, B + "extbookoutsubscribemanager.aspx?ids=" + id, F("btnSubmit", "保存")));
            Assert.AreEqual("0", db.ExecuteSQLScalar("select count(*) from TB_ExtBookOut where sISBN='" + run + "'"));
        }

        [Test]
        public void BookInformationIsSearchedExportedAndDeleted()
        {
            var c = Site.SignedIn();
            string run = Run(), list = B + "extbookinfolist.aspx";
            foreach (string n in new[] { "1", "2" })
                db.ExecuteSQL("insert into TB_ExtBookInfo (sISBN, sBName) values ('" + run + n + "', 'info" + run + n + "')");
            string found = Submit(c, list, F("txtBName", "info" + run + "2") + Search);
            Assert.AreEqual(1, Rows(found).Count);
            StringAssert.Contains("<td>" + run + "2</td>", found);

            string after = Submit(c, list, F("txtBName", "info" + run + "2") + "&rptInfo%24ctl01%24chkSkyChoose=on", "LnkBDelete", found);
            Assert.AreEqual(0, Rows(after).Count);
            Assert.AreEqual("1", db.ExecuteSQLScalar("select count(*) from TB_ExtBookInfo where sBName like 'info" + run + "_'"));
        }

        [Test]
        public void OutboundRecordsAreFilteredByTypeAndDeleted()
        {
            var c = Site.SignedIn();
            string run = Run(), list = B + "extbookoutmainlist.aspx";
            db.ExecuteSQL("insert into TB_ExtBookOutMain (sBSID, sBSName, sBSType) values ('M" + run + "', 'out" + run + "', '0'), ('M" + run + "', 'out" + run + "', '1')");
            string team = Submit(c, list, F("txtBSID", "M" + run) + F("drpBSType", "1") + Search);
            Assert.AreEqual(1, Rows(team).Count);
            Assert.AreEqual(0, Rows(Submit(c, list, F("txtBSID", "M" + run) + F("drpBSType", "1") + "&rptInfo%24ctl01%24chkSkyChoose=on", "LnkBDelete", team)).Count);
            Assert.AreEqual(1, Rows(Submit(c, list, F("txtBSID", "M" + run) + Search)).Count);
        }

        [Test]
        public void SumByBookShowsTheStockValueAtSeventyPercent()
        {
            var c = Site.SignedIn();
            string run = Run();
            db.ExecuteSQL("insert into TB_ExtBookStock (sISBN, iPrices, iStock) values ('S" + run + "', 10, 3), ('T" + run + "', 20, 1)");
            string html = Submit(c, B + "extbooksumbybook.aspx", F("txtISBN", "S" + run) + Search);
            StringAssert.Contains("<td>S" + run + "</td><td></td><td>3</td><td></td><td>21</td>", html);
            StringAssert.DoesNotContain("T" + run, html);
        }

        [Test]
        public void BookInformationAjaxAnswersTheBookAsJson()
        {
            string run = Run();
            db.ExecuteSQL("insert into TB_ExtBookInfo (sISBN, sBName) values ('J" + run + "', 'json" + run + "')");
            string json = Get(Site.SignedIn(), B + "extbookinfoajax.aspx?sType=sType&sValue=J" + run);
            StringAssert.Contains("\"sISBN\":\"J" + run + "\"", json);
            StringAssert.Contains("\"sIsDel\":\"\\u5176\\u5B83\"", json);
        }

        [Test]
        public void BookTypeAjaxDeleteHidesTheOtherNodesOfTheCode()
        {
            string run = Run();
            db.ExecuteSQL("insert into TB_ExtBookType (sTypeID, sTypeName, iDisplay) values ('Y" + run + "', 'a', 1), ('Y" + run + "', 'b', 1)");
            string keep = db.ExecuteSQLScalar("select min(iID) from TB_ExtBookType where sTypeID='Y" + run + "'");
            Get(Site.SignedIn(), B + "extbooktypetreeajax.aspx?techflg=delete&typeid=Y" + run + "&id=" + keep);
            Assert.AreEqual(keep, db.ExecuteSQLScalar("select iID from TB_ExtBookType where iDisplay=1 and sTypeID='Y" + run + "'"));
        }

        [Test]
        public void AutoPurchaseListShowsTheLinesOfItsPurchase()
        {
            var c = Site.SignedIn();
            string run = Run();
            db.ExecuteSQL("insert into TB_ExtBookPurchaseDetail (sBPID, sISBN, sBCount) values ('A" + run + "', '1" + run + "', '1'), ('A" + run + "', '2" + run + "', '2'), ('B" + run + "', '3', '3')");
            Assert.AreEqual(2, Rows(Get(c, B + "extbookpurchaseautolist.aspx?ips=A" + run)).Count);
        }
    }
}
