/*
 * Covers subscription outbound, book information, the ajax pages and the book export. Each test
 * posts forms with the BookTests helpers, then checks the page answers and the database. Line and
 * ImportBooks make the data the tests start from. Line adds a subscription detail keyed by the run
 * value. ImportBooks writes book information through the export page's import, using the sheet and
 * import helpers of Course3Tests. Each test takes a fresh Run() value so its rows can be found by
 * ISBN or name.
 */
using System.Net;
using NUnit.Framework;
using static LanviRen.Tests.BookTests;

namespace LanviRen.Tests
{
    /// <summary>Outbound by subscription of the books in stock, book information, the ajax pages (admin/extbook) and the book export (extexport).</summary>
    public class Book3Tests
    {
        /// <summary>A subscription line of the book run, as extbookoutsubscribemanager adds it; answers its id.</summary>
        static string Line(CookieContainer c, string run, string count)
        {
            StringAssert.Contains("信息添加成功", Submit(c, B + "extbookoutsubscribemanager.aspx", F("txtBSID", "ZD" + run) + F("txtISBN", run) + F("txtBName", "bk" + run) + F("txtBCount", count) + Save));
            // The detail is looked up by ISBN alone, so the run value passed as ISBN must identify
            // this one line.
            return db.ExecuteSQLScalar("select iID from TB_ExtBookSubscribeDetail where sISBN='" + run + "'");
        }

        /// <summary>Book information as extexport's book import (exportbook, 导入) writes it: a row of ISBN and title ("info" + ISBN) each.</summary>
        static void ImportBooks(CookieContainer c, params string[] isbns)
        {
            // The first row holds the column headers. Each ISBN then adds a row titled info plus
            // the ISBN, which the tests later search on.
            var rows = new System.Collections.Generic.List<string[]> { new[] { "ISBN", "书名" } };
            foreach (string isbn in isbns) rows.Add(new[] { isbn, "info" + isbn });
            string page = "/admin/extexport/exportbook.aspx", file = Course3Tests.Sheet("book", rows.ToArray());
            // The first post selects the import radio. Its answer supplies the hidden state for
            // the second post, which sends the sheet's path. RunImport must then report one new
            // row per ISBN.
            string form = Submit(c, page, "&oi=radInput", "radInput");
            Submit(c, page, "&oi=radInput&opr=radUpdate&btnSubmit=x&txtPath=" + System.Uri.EscapeDataString(file), null, form);
            StringAssert.Contains("新增" + isbns.Length + "行", Course3Tests.RunImport(c));
        }

        [Test]
        public void ABookInStockGoesOutBySubscriptionAtItsStockPriceAndIsListedAmongOutboundLines()
        {
            var c = Site.SignedIn();
            string run = Run();
            // Nine copies go into stock at 2.5. The subscription line then asks for 4, which is
            // within that stock.
            StockIn(c, run, "2.5", "9");
            string id = Line(c, run, "4"), manager = B + "extbookoutsubscribemanager.aspx?ids=" + id, form = Get(c, manager);
            Assert.AreEqual("4", Box(form, "txtBCountSave"));
            StringAssert.Contains("信息添加成功", Submit(c, manager, Save, null, form));

            var rows = Rows(Submit(c, B + "extbookoutlist.aspx", F("txtISBN", run) + Search));
            Assert.AreEqual(1, rows.Count);
            // The outbound line carries the stock price: 2.50 × 4 = 10.00.
            StringAssert.Contains("<td>2.50</td><td>4</td><td>10.00</td>", rows[0].Value);
            string sold = Submit(c, B + "extbookoutsubscribelist.aspx", F("txtISBN", run) + Search);
            StringAssert.Contains("<td>已出库</td>", Rows(sold)[0].Value);
            StringAssert.Contains("extbookoutsubscribemanager.aspx?ids=" + id + "'", sold);
            // The detail's sSDDetail reads 1 once the line has gone out, matching the status the
            // subscription list shows.
            Assert.AreEqual("1", db.ExecuteSQLScalar("select sSDDetail from TB_ExtBookSubscribeDetail where iID=" + id));
        }

        [Test]
        public void SubscriptionOutboundIsRefusedWithoutEnoughStock()
        {
            var c = Site.SignedIn();
            string run = Run();
            StockIn(c, run, "1", "5");
            // Five copies are in stock against a request for 20, so the save is refused. The next
            // assertion checks that no TB_ExtBookOut row was written.
            StringAssert.Contains("没有查到该书的库存信息", Submit(c, B + "extbookoutsubscribemanager.aspx?ids=" + Line(c, run, "20"), Save));
            Assert.AreEqual("0", db.ExecuteSQLScalar("select count(*) from TB_ExtBookOut where sISBN='" + run + "'"));
        }

        [Test]
        public void BookInformationIsSearchedExportedAndDeleted()
        {
            var c = Site.SignedIn();
            string run = Run(), list = B + "extbookinfolist.aspx";
            ImportBooks(c, run + "1", run + "2");
            string found = Submit(c, list, F("txtBName", "info" + run + "2") + Search);
            Assert.AreEqual(1, Rows(found).Count);
            StringAssert.Contains("<td>" + run + "2</td>", found);

            // Ticks the first repeater row (ctl01), which is the one match, and posts LnkBDelete.
            // The other imported book stays, and since _ matches a single character, the like
            // pattern counts 1.
            string after = Submit(c, list, F("txtBName", "info" + run + "2") + "&rptInfo%24ctl01%24chkSkyChoose=on", "LnkBDelete", found);
            Assert.AreEqual(0, Rows(after).Count);
            Assert.AreEqual("1", db.ExecuteSQLScalar("select count(*) from TB_ExtBookInfo where sBName like 'info" + run + "_'"));
        }

        [Test]
        public void BookInformationAjaxAnswersTheBookAsJson()
        {
            string run = Run();
            var c = Site.SignedIn();
            ImportBooks(c, "J" + run);
            string json = Get(c, B + "extbookinfoajax.aspx?sType=sType&sValue=J" + run);
            StringAssert.Contains("\"sISBN\":\"J" + run + "\"", json);
            StringAssert.Contains("\"sIsDel\":\"\\u5176\\u5B83\"", json);
        }

        [Test]
        public void BookTypeAjaxDeleteHidesTheOtherNodesOfTheCode()
        {
            var c = Site.SignedIn();
            string run = Run(), page = B + "extbooktypemanager.aspx", q = "select {0} from TB_ExtBookType where sTypeName='{1}'";
            foreach (string n in new[] { "a", "b" })
                Submit(c, page, F("txtTypeName", n + run) + F("txtParentID", "0") + Save);
            // Both types were added at the root. Type a's code is read so that b can be saved with
            // it.
            string keep = db.ExecuteSQLScalar(string.Format(q, "iID", "a" + run)), code = db.ExecuteSQLScalar(string.Format(q, "sTypeID", "a" + run));
            Submit(c, page + "?id=" + db.ExecuteSQLScalar(string.Format(q, "iID", "b" + run)), F("txtTypeID", code) + F("txtTypeName", "b" + run) + F("txtParentID", "0") + Save);
            // After b is saved with a's code, two displayed rows share that code.
            Assert.AreEqual("2", db.ExecuteSQLScalar("select count(*) from TB_ExtBookType where iDisplay=1 and sTypeID='" + code + "'"));
            // The delete call passes the shared code and keep's id. Afterwards keep is the only
            // displayed row with that code.
            Get(c, B + "extbooktypetreeajax.aspx?techflg=delete&typeid=" + code + "&id=" + keep);
            Assert.AreEqual(keep, db.ExecuteSQLScalar("select iID from TB_ExtBookType where iDisplay=1 and sTypeID='" + code + "'"));
        }

        [Test]
        public void BookExportGivesTheStudentColumnsItNames()
        {
            var c = Site.SignedIn();
            string page = "/admin/extexport/exportbook.aspx";
            // The export is posted in the radCVS format. Cells reads the answer as an xls
            // workbook, and its first row must begin with these student columns.
            StringAssert.StartsWith("学号|姓名|性别|身份证|院系|", Cells(Site.File(c, page, Get(c, page), "oi=radOutput&fmt=radCVS&btnSubmit=x", out _)));
        }

        [Test]
        public void AutoPurchaseListShowsTheLinesOfItsPurchase()
        {
            var c = Site.SignedIn();
            string run = Run();
            // The lines go to two purchases: A+run gets two lines and B+run gets one. The auto
            // list filtered by ips=A+run must show only A's two.
            foreach (string[] l in new[] { new[] { "A", "1" }, new[] { "A", "2" }, new[] { "B", "3" } })
                Submit(c, B + "extbookpurchasedetailmanager.aspx?sBPID=" + l[0] + run, F("txtBPID", l[0] + run) + F("txtISBN", l[1] + run) + F("txtBCount", l[1]) + Save);
            Assert.AreEqual(2, Rows(Get(c, B + "extbookpurchaseautolist.aspx?ips=A" + run)).Count);
        }
    }
}
