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
        internal static readonly DbTools db = new DbTools();
        internal const string B = "/admin/extbook/";
        const string Tick = "&rptInfo%24ctl01%24chkSkyChoose=on";
        internal static readonly string Save = F("btnSubmit", "保存"), Search = F("btnSearch", "查询");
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
            string body = Site.Hidden(html ?? Get(c, path)) + fields + (target == null ? "" : "&__EVENTTARGET=" + target + "&__EVENTARGUMENT=");
            string answer = Site.Post(path, body, c, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, answer);
            return answer;
        }

        internal static string F(string name, string value) { return "&" + name + "=" + Uri.EscapeDataString(value); }

        internal static MatchCollection Rows(string html) { return Regex.Matches(html, "<tr><td><span title=.*?</tr>"); }

        [Test]
        public void ShelfIsAddedFoundByNameEditedAndDeleted()
        {
            var c = Site.SignedIn();
            string run = Run(), list = B + "extbookshelflist.aspx", manager = B + "extbookshelfmanager.aspx";
            foreach (string n in new[] { "a", "b" })
                Submit(c, manager, F("txtSName", "bs-" + run + n) + Save);

            var found = Rows(Submit(c, list, F("txtSName", "bs-" + run + "a") + Search));
            Assert.AreEqual(1, found.Count);
            StringAssert.IsMatch("<td>SH\\d+</td>", found[0].Value);
            string id = Regex.Match(found[0].Value, "iID=(\\d+)").Groups[1].Value;

            Submit(c, manager + "?iID=" + id, F("txtSID", "SHX" + run) + F("txtSName", "bs-" + run + "c") + Save);
            string edited = Submit(c, list, F("txtSName", "bs-" + run + "c") + Search);
            Assert.AreEqual(1, Rows(edited).Count);

            string after = Submit(c, list, F("txtSName", "bs-" + run + "c") + Tick, "LnkBDelete", edited);
            Assert.AreEqual(0, Rows(after).Count);
            Assert.AreEqual("1", db.ExecuteSQLScalar("select count(*) from TB_ExtBookShelf where sSName like 'bs-" + run + "_'"));
        }

        [Test]
        public void PurchaseTotalsAreTheSumOfItsLinesRoundedPerLine()
        {
            var c = Site.SignedIn();
            string run = Run(), manager = B + "extbookpurchasemanager.aspx";
            string form = Get(c, manager);
            string bpid = Regex.Match(form, "value=\"([^\"]+)\" name=\"txtBPID\"").Groups[1].Value;
            foreach (string[] l in new[] { new[] { "3.333", "3" }, new[] { "2.50", "2" } })
                Submit(c, B + "extbookpurchasedetailmanager.aspx?sBPID=" + bpid, F("txtBPID", bpid) + F("txtBookPrice", l[0]) + F("txtBCount", l[1]) + Save);

            Submit(c, manager, F("txtBPID", bpid) + F("txtBPName", "plan" + run) + Save, null, form);
            var rows = Rows(Submit(c, B + "extbookpurchaselist.aspx", F("txtBPName", "plan" + run) + Search));
            Assert.AreEqual(1, rows.Count);
            StringAssert.Contains("<td>15.00</td><td>5</td>", rows[0].Value);
            Assert.AreEqual(2, Rows(Get(c, B + "extbookpurchasedetaillist.aspx?sBPID=" + bpid)).Count);
        }

        [Test]
        public void StockInAddsUpCountsAndAveragesThePrice()
        {
            var c = Site.SignedIn();
            string isbn = "979" + Run(), page = B + "extbookinmanager.aspx";
            db.ExecuteSQL("insert into TB_ExtBookNewList (sISBN) values ('" + isbn + "')");
            string line = F("txtBPID", "IN") + F("txtISBN", isbn) + F("txtBookPrice", "10") + Save;
            Submit(c, page, line + F("txtBCount", "10") + F("txtBookALLPrice", "100"));
            string id = db.ExecuteSQLScalar("select max(iID) from TB_ExtBookPurchaseDetail where sISBN='" + isbn + "'");

            Submit(c, page + "?id=" + id, line + F("txtBCount", "10") + F("txtBookALLPrice", "100"));
            Submit(c, page + "?id=" + id, line + F("txtBCount", "5") + F("txtBookALLPrice", "60"));
            string where = " from TB_ExtBookStock where sISBN='" + isbn + "'";
            Assert.AreEqual("1", db.ExecuteSQLScalar("select count(*)" + where));
            Assert.AreEqual("15", db.ExecuteSQLScalar("select iBCount" + where));
            Assert.AreEqual(10.67m, Convert.ToDecimal(db.ExecuteSQLScalar("select eBookPrice" + where)));
        }

        [Test]
        public void OutboundLinesAreListedSearchedAndDeleted()
        {
            var c = Site.SignedIn();
            string run = Run(), bsid = "BS" + run, list = B + "extbookoutmaindetaillist.aspx?bsid1=" + bsid;
            foreach (string n in new[] { "1", "2" })
                Submit(c, B + "extbookoutmainDetailmanager.aspx?sBSID=" + bsid, F("txtBSID", bsid) + F("txtISBN", "97" + run + n) + F("txtBCount", n) + Save);
            Assert.AreEqual(2, Rows(Get(c, list)).Count);

            string f = F("txtBSID", bsid) + F("txtISBN", "97" + run + "2"), one = Submit(c, list, f + Search);
            Assert.AreEqual(1, Rows(one).Count);
            string after = Submit(c, list, f + Tick, "LnkBDelete", one);
            Assert.AreEqual(0, Rows(after).Count);
            Assert.AreEqual("1", db.ExecuteSQLScalar("select count(*) from TB_ExtBookOut where sBSID='" + bsid + "'"));
        }

        [Test]
        public void AutoPurchaseRefusesAnOrderWithNoBookTicked()
        {
            StringAssert.Contains("请至少添加一项采购书籍内容", Submit(Site.SignedIn(), B + "extbookpurchaseautomanager.aspx", Save));
        }

        [Test]
        public void BookTypeIsAddedWithACodeAndRenamed()
        {
            var c = Site.SignedIn();
            string run = Run(), page = B + "extbooktypemanager.aspx", q = "select {0} from TB_ExtBookType where iID=";
            Submit(c, page, F("txtTypeName", "ty" + run) + F("txtParentID", "0") + Save);
            string id = db.ExecuteSQLScalar("select iID from TB_ExtBookType where sTypeName='ty" + run + "'");
            StringAssert.StartsWith("BT", db.ExecuteSQLScalar(string.Format(q, "sTypeID") + id));
            Submit(c, page + "?id=" + id, F("txtTypeName", "tz" + run) + F("txtParentID", "0") + Save);
            Assert.AreEqual("tz" + run, db.ExecuteSQLScalar(string.Format(q, "sTypeName") + id));
        }

        [Test]
        public void SuppliersAreSearchedSummedAndOfferedToPurchases()
        {
            var c = Site.SignedIn();
            string run = Run();
            foreach (string n in new[] { "1", "2" })
            {
                string v = " values ('GY" + run + n + "', 'sup" + run + n + "', '13" + n + "')";
                db.ExecuteSQL("insert into TB_ExtBookSuppliers (sUserID, sCName, sCTel)" + v);
                db.ExecuteSQL("insert into TB_ExtShop (sUserID, sCName, sCTel)" + v);
            }
            var found = Rows(Submit(c, B + "extbooksupplierslist.aspx", F("txtCName", "sup" + run + "2") + Search));
            Assert.AreEqual(1, found.Count);
            StringAssert.Contains("<td>132</td>", found[0].Value);

            StringAssert.Contains("<td>sup" + run + "1</td>", Submit(c, B + "extbooksumbysuppliers.aspx", F("txtCName", "sup" + run + "1") + Search));

            StringAssert.Contains("<option value=\"GY" + run + "1\">sup" + run + "1</option>", Get(c, B + "extbookpurchasemanager.aspx"));
        }
    }
}
