/*
 * Supplies the shared HTTP helpers that the other book test classes import statically, along with
 * tests of shelves, purchases, stock-in, outbound lines, the auto purchase refusal and book types.
 * Requests go through Get and Submit, and both fail the test on any status other than 200. Submit
 * posts a page's hidden fields followed by the given ones, so the server sees a postback of that
 * page. Fields are built with F, and answers are read back with Rows, Box and Cells. Each test
 * takes a fresh Run() value so its rows stay apart in the shared database.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>The book screens (admin/extbook) as a browser posts them.</summary>
    public class BookTests
    {
        /// <summary>
        /// One DbTools instance serves all the book test classes.
        /// </summary>
        internal static readonly DbTools db = new DbTools();
        internal const string B = "/admin/extbook/";
        /// <summary>
        /// Ticks the checkbox of the first repeater row (ctl01), which is the row the delete tests
        /// have narrowed the list to.
        /// </summary>
        const string Tick = "&rptInfo%24ctl01%24chkSkyChoose=on";
        internal static readonly string Save = F("btnSubmit", "保存"), Search = F("btnSearch", "查询");
        /// <summary>
        /// A Guid in N format is 32 hex digits, and Remove(6) keeps the first six.
        /// </summary>
        internal static string Run() { return Guid.NewGuid().ToString("N").Remove(6); }

        internal static string Get(CookieContainer c, string path)
        {
            HttpStatusCode s;
            string html = Site.Get(path, c, out s);
            Assert.AreEqual(HttpStatusCode.OK, s, html);
            return html;
        }

        /// <summary>Posts the form of html (or of the page, fetched) with the fields and an optional event target; answers 200.</summary>
        internal static string Submit(CookieContainer c, string path, string fields, string target = null, string html = null)
        {
            HttpStatusCode status;
            // The hidden fields come first, then the given fields, then the event pair when a
            // target is named. Passing html from an earlier answer posts that page's state instead
            // of a fresh one.
            string body = Site.Hidden(html ?? Get(c, path)) + fields + (target == null ? "" : "&__EVENTTARGET=" + target + "&__EVENTARGUMENT=");
            string answer = Site.Post(path, body, c, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, answer);
            return answer;
        }

        /// <summary>
        /// Values are escaped with Uri.EscapeDataString, so text such as the Chinese button
        /// captions travels percent-encoded. Names are not escaped, and the leading &amp; lets
        /// fields be joined in any order.
        /// </summary>
        internal static string F(string name, string value) { return "&" + name + "=" + Uri.EscapeDataString(value); }

        /// <summary>
        /// Matches lazily from a row that opens with a titled span up to its first &lt;/tr&gt;, one
        /// match per data row. Rows without that span are not counted.
        /// </summary>
        internal static MatchCollection Rows(string html) { return Regex.Matches(html, "<tr><td><span title=.*?</tr>"); }

        /// <summary>The value a reopened form shows in its text box.</summary>
        internal static string Box(string html, string name)
        {
            // The whole input tag is found by name first, so the value is taken from that tag
            // only. A missing box or value gives an empty string.
            string input = Regex.Match(html, "<input[^>]*name=\"" + name + "\"[^>]*>").Value;
            return WebUtility.HtmlDecode(Regex.Match(input, "value=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>A book in stock: a stock-in line of the ISBN (as extbookinmanager adds it) saved once per count, which
        /// takes the copies into the stock; answers the line's id.</summary>
        internal static string StockIn(CookieContainer c, string isbn, string price, params string[] counts)
        {
            // The same line fields are posted on every call. Only the count changes, and after the
            // first post the total is added as well.
            string page = B + "extbookinmanager.aspx", line = F("txtBPID", "IN") + F("txtISBN", isbn) + F("txtBName", "bk" + isbn) + F("txtBookPrice", price) + Save;
            StringAssert.Contains("成功", Submit(c, page, line + F("txtBCount", counts[0])));
            // The first post adds the line, and its id is the newest detail row for this ISBN.
            string id = db.ExecuteSQLScalar("select max(iID) from TB_ExtBookPurchaseDetail where sISBN='" + isbn + "'");
            // Every count, the first included, is then saved on the line by its id. The total is
            // price × count to two places, e.g. 2.5 × 9 = 22.50.
            foreach (string n in counts)
                StringAssert.Contains("导入学员备课本明细信息成功", Submit(c, page + "?id=" + id, line + F("txtBCount", n)
                    + F("txtBookALLPrice", (decimal.Parse(price) * int.Parse(n)).ToString("0.00"))));
            return id;
        }

        /// <summary>The cells of an exported workbook's first sheet, row by row ("|" after each cell).</summary>
        internal static string Cells(byte[] xls)
        {
            var sb = new System.Text.StringBuilder();
            // The bytes are read as an HSSF (xls) workbook, and only its first sheet is used.
            var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(new System.IO.MemoryStream(xls)).GetSheetAt(0);
            // Rows missing from the sheet are skipped, so each output line is one existing row.
            for (int i = 0; i <= sheet.LastRowNum; i++)
                if (sheet.GetRow(i) != null) { foreach (var cell in sheet.GetRow(i)) sb.Append(cell.ToString()).Append('|'); sb.Append('\n'); }
            return sb.ToString();
        }

        [Test]
        public void ShelfIsAddedFoundByNameEditedAndDeleted()
        {
            var c = Site.SignedIn();
            string run = Run(), list = B + "extbookshelflist.aspx", manager = B + "extbookshelfmanager.aspx";
            // The two shelves share a phone, picture and note and differ only in the final letter
            // of the name, a or b.
            foreach (string n in new[] { "a", "b" })
                StringAssert.Contains("添加extbookshelf成功！", Submit(c, manager, F("txtSName", "bs-" + run + n) + F("txtSUserTel", "139" + run)
                    + F("txtSPic", "/upload/" + run + ".png") + F("txtSInfo", "note" + run) + Save));

            var found = Rows(Submit(c, list, F("txtSName", "bs-" + run + "a") + Search));
            Assert.AreEqual(1, found.Count);
            // Shelves get an SH number. The row's iID link gives the id used to reopen the shelf.
            StringAssert.IsMatch("<td>SH\\d+</td>", found[0].Value);
            string id = Regex.Match(found[0].Value, "iID=(\\d+)").Groups[1].Value;

            string form = Get(c, manager + "?iID=" + id);
            Assert.AreEqual(new[] { "139" + run, "/upload/" + run + ".png", "note" + run },
                new[] { Box(form, "txtSUserTel"), Box(form, "txtSPic"), Box(form, "txtSInfo") });
            // The edit posts a new number and the name c on the reopened form.
            StringAssert.Contains("修改extbookshelf成功！", Submit(c, manager + "?iID=" + id, F("txtSID", "SHX" + run) + F("txtSName", "bs-" + run + "c") + Save, null, form));
            string edited = Submit(c, list, F("txtSName", "bs-" + run + "c") + Search);
            Assert.AreEqual(1, Rows(edited).Count);

            string after = Submit(c, list, F("txtSName", "bs-" + run + "c") + Tick, "LnkBDelete", edited);
            Assert.AreEqual(0, Rows(after).Count);
            // After c is deleted, bs-run_ matches one more character, so only shelf b remains.
            Assert.AreEqual("1", db.ExecuteSQLScalar("select count(*) from TB_ExtBookShelf where sSName like 'bs-" + run + "_'"));
        }

        [Test]
        public void PurchaseTotalsAreTheSumOfItsLinesRoundedPerLine()
        {
            var c = Site.SignedIn();
            string run = Run(), manager = B + "extbookpurchasemanager.aspx";
            string form = Get(c, manager);
            string bpid = Regex.Match(form, "value=\"([^\"]+)\" name=\"txtBPID\"").Groups[1].Value;
            // Per the test's name, totals are rounded per line: 3.333 × 3 = 9.999 gives 10.00, and
            // 2.50 × 2 gives 5.00. That makes 15.00 for a count of 5.
            foreach (string[] l in new[] { new[] { "3.333", "3" }, new[] { "2.50", "2" } })
                Submit(c, B + "extbookpurchasedetailmanager.aspx?sBPID=" + bpid, F("txtBPID", bpid) + F("txtBookPrice", l[0]) + F("txtBCount", l[1]) + Save);

            StringAssert.Contains("成功！", Submit(c, manager, F("txtBPID", bpid) + F("txtBPName", "plan" + run) + Save, null, form));
            string list = Submit(c, B + "extbookpurchaselist.aspx", F("txtBPName", "plan" + run) + Search);
            var rows = Rows(list);
            Assert.AreEqual(1, rows.Count);
            StringAssert.Contains("<td>15.00</td><td>5</td>", rows[0].Value);
            // The Excel export of the same list (LnkBExcel) must hold the purchase as a row of
            // number, name, one cell not checked, 15.00 and 5.
            StringAssert.IsMatch("\n" + bpid + "\\|plan" + run + "\\|[^|]*\\|15.00\\|5\\|", Cells(Site.File(c, B + "extbookpurchaselist.aspx", list, "__EVENTTARGET=LnkBExcel&__EVENTARGUMENT=", out _)));
            Assert.AreEqual(2, Rows(Get(c, B + "extbookpurchasedetaillist.aspx?sBPID=" + bpid)).Count);
        }

        [Test]
        public void StockInAddsUpCountsAtTheAveragedPriceAndTheSumByBookShowsIt()
        {
            var c = Site.SignedIn();
            string isbn = "979" + Run();
            // Ten copies at 10 and then five at 12 go into the same ISBN.
            StockIn(c, isbn, "10", "10");
            StockIn(c, isbn, "12", "5");
            string where = " from TB_ExtBookStock where sISBN='" + isbn + "'";
            // Both stock-ins merge into one stock row of 15 copies.
            Assert.AreEqual("1", db.ExecuteSQLScalar("select count(*)" + where));
            Assert.AreEqual("15", db.ExecuteSQLScalar("select iBCount" + where));
            // The averaged price is (100 + 60) / 15 = 10.666…, stored as 10.67.
            Assert.AreEqual(10.67m, Convert.ToDecimal(db.ExecuteSQLScalar("select eBookPrice" + where)));
            StringAssert.Contains("<td>" + isbn + "</td><td></td><td>15</td><td></td><td>112</td>", Submit(c, B + "extbooksumbybook.aspx", F("txtISBN", isbn) + Search));
        }

        [Test]
        public void OutboundLinesAreListedSearchedAndDeleted()
        {
            var c = Site.SignedIn();
            string run = Run(), bsid = "BS" + run, list = B + "extbookoutmaindetaillist.aspx?bsid1=" + bsid;
            // Adds two lines under one outbound number, with counts 1 and 2.
            foreach (string n in new[] { "1", "2" })
                StringAssert.Contains("添加图书出库明细操作成功", Submit(c, B + "extbookoutmainDetailmanager.aspx?sBSID=" + bsid, F("txtBSID", bsid) + F("txtISBN", "97" + run + n) + F("txtBCount", n) + Save));
            Assert.AreEqual(2, Rows(Get(c, list)).Count);

            // Filters to the ISBN ending in 2. Deleting it leaves one TB_ExtBookOut row for the
            // number.
            string f = F("txtBSID", bsid) + F("txtISBN", "97" + run + "2"), one = Submit(c, list, f + Search);
            Assert.AreEqual(1, Rows(one).Count);
            string after = Submit(c, list, f + Tick, "LnkBDelete", one);
            Assert.AreEqual(0, Rows(after).Count);
            Assert.AreEqual("1", db.ExecuteSQLScalar("select count(*) from TB_ExtBookOut where sBSID='" + bsid + "'"));
        }

        [Test]
        public void AutoPurchaseRefusesAnOrderWithNoBookTicked()
        {
            // Saving a freshly fetched page, with no line ticked, must give the refusal.
            StringAssert.Contains("请至少添加一项采购书籍内容", Submit(Site.SignedIn(), B + "extbookpurchaseautomanager.aspx", Save));
        }

        [Test]
        public void BookTypeIsAddedWithACodeAndRenamed()
        {
            var c = Site.SignedIn();
            string run = Run(), page = B + "extbooktypemanager.aspx", q = "select {0} from TB_ExtBookType where iID=";
            // A root type gets a BT code and the given show order of 7.
            StringAssert.Contains("成功！", Submit(c, page, F("txtTypeName", "ty" + run) + F("txtParentID", "0") + F("txtShowID", "7") + Save));
            string id = db.ExecuteSQLScalar("select iID from TB_ExtBookType where sTypeName='ty" + run + "'");
            StringAssert.StartsWith("BT", db.ExecuteSQLScalar(string.Format(q, "sTypeID") + id));
            Assert.AreEqual("7", db.ExecuteSQLScalar(string.Format(q, "iShowID") + id));
            // The rename posts without txtShowID, and the test checks only the new name.
            Submit(c, page + "?id=" + id, F("txtTypeName", "tz" + run) + F("txtParentID", "0") + Save);
            Assert.AreEqual("tz" + run, db.ExecuteSQLScalar(string.Format(q, "sTypeName") + id));
        }
    }
}
