/*
 * Runs extbook page classes in process through the Behind helpers, which open a page, type into
 * its controls and call its handlers. This reaches the jobs past the module check, which refuses
 * the same pages over HTTP. Results are read from the database, from the DataTable a page bound,
 * or from pages of the signed-in site. Supplier and Bound are shared by several tests. Some tests
 * first make their data over HTTP with StockIn or the purchase managers.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using NUnit.Framework;
using LanviRen.Extend.admin.extbook;
using static LanviRen.Tests.BookTests;

namespace LanviRen.Tests
{
    /// <summary>The extbook jobs behind the module check (SkyIsGoFunction, "模块未注册" over HTTP): each test begins behind it,
    /// in the page class (tests/Behind.cs), with the data made through the pages that write it.</summary>
    public class BookBehindTests
    {
        static DataTable Bound(System.Web.UI.Page p)
        {
            // Only meaningful after a call that binds the repeater, such as BindRepeater. The cast
            // expects the data source to be a DataTable.
            return (DataTable)Behind.Control<Repeater>(p, "rptInfo").DataSource;
        }

        /// <summary>A supplier saved by the supplier manager behind its check; answers its code.</summary>
        static string Supplier(string name, string tel)
        {
            var p = Behind.Open<extbooksuppliersmanager>(B + "extbooksuppliersmanager.aspx");
            Behind.Type(p, "txtCName", name); Behind.Type(p, "txtCTel", tel); Behind.Type(p, "txtCAddr", "addr-" + name);
            Behind.Call(p, "btnSubmit_Click");
            // The code is read back by name, so each name passed in must be unique. The callers
            // add the run value for that.
            return db.ExecuteSQLScalar("select sUserID from TB_ExtBookSuppliers where sCName='" + name + "'");
        }

        [Test]
        public void SuppliersSavedBehindTheCheckAreSearchedSummedAndOfferedToPurchases()
        {
            string run = Run(), one = Supplier("sup" + run + "1", "131"), two = Supplier("sup" + run + "2", "132");
            // Supplier codes saved this way start with GYS. The second supplier's address shows
            // the typed fields were stored.
            StringAssert.StartsWith("GYS", one);
            Assert.AreEqual("addr-sup" + run + "2", db.ExecuteSQLScalar("select sCAddr from TB_ExtBookSuppliers where sUserID='" + two + "'"));
            var c = Site.SignedIn();
            // Over HTTP the same manager is refused. Yet the list, the sum by supplier and the
            // purchase manager's drop-down still show the suppliers saved behind the check.
            StringAssert.Contains("模块未注册", Get(c, B + "extbooksuppliersmanager.aspx"));
            var found = Rows(Submit(c, B + "extbooksupplierslist.aspx", F("txtCName", "sup" + run + "2") + Search));
            Assert.AreEqual(1, found.Count);
            StringAssert.Contains("<td>132</td>", found[0].Value);
            StringAssert.Contains("<td>sup" + run + "1</td>", Submit(c, B + "extbooksumbysuppliers.aspx", F("txtCName", "sup" + run + "1") + Search));
            StringAssert.Contains("<option value=\"" + one + "\">sup" + run + "1</option>", Get(c, B + "extbookpurchasemanager.aspx"));
        }

        [Test]
        public void OutboundRecordsSavedBehindTheCheckAreFilteredByTypeAndDeleted()
        {
            string run = Run();
            // Two records share the number M+run and differ only in type, 0 or 1. Each type value
            // is added to drpBSType before its save.
            foreach (string type in new[] { "0", "1" })
            {
                var p = Behind.Open<extbookoutmainmanager>(B + "extbookoutmainmanager.aspx");
                Behind.Call(p, "UsLoadDefault");
                // UsLoadDefault fills in a new number starting with CKD. The test then replaces it
                // with the shared M+run.
                StringAssert.StartsWith("CKD", Behind.Control<TextBox>(p, "txtBSID").Text);
                Behind.Type(p, "txtBSID", "M" + run);
                Behind.Type(p, "txtBSName", "out" + run);
                Behind.Control<DropDownList>(p, "drpBSType").Items.Add(type);
                Behind.Call(p, "btnSubmit_Click");
            }
            var c = Site.SignedIn();
            string list = B + "extbookoutmainlist.aspx", team = Submit(c, list, F("txtBSID", "M" + run) + F("drpBSType", "1") + Search);
            // Filtering by type 1 leaves one of the two records.
            Assert.AreEqual(1, Rows(team).Count);
            // its export runs the list's filtered (parameterised) SQL: the header and the one record
            Assert.AreEqual(2, Cells(Site.File(c, list, team, F("txtBSID", "M" + run) + F("drpBSType", "1") + "&__EVENTTARGET=LnkBExcel&__EVENTARGUMENT=", out _)).Split('\n').Length - 1);
            Assert.AreEqual(0, Rows(Submit(c, list, F("txtBSID", "M" + run) + F("drpBSType", "1") + "&rptInfo%24ctl01%24chkSkyChoose=on", "LnkBDelete", team)).Count);
            // After the type 1 record is deleted, searching by number alone finds only the type 0
            // record.
            Assert.AreEqual(1, Rows(Submit(c, list, F("txtBSID", "M" + run) + Search)).Count);
        }

        [Test]
        public void PurchaseExportWritesThePurchaseItsSupplierAndItsLinesInWord()
        {
            var c = Site.SignedIn();
            string run = Run(), sup = Supplier("ws" + run, "133" + run), manager = B + "extbookpurchasemanager.aspx", form = Get(c, manager);
            string bpid = System.Text.RegularExpressions.Regex.Match(form, "value=\"([^\"]+)\" name=\"txtBPID\"").Groups[1].Value;
            Submit(c, B + "extbookpurchasedetailmanager.aspx?sBPID=" + bpid, F("txtBPID", bpid) + F("txtISBN", "W" + run) + F("txtBName", "wb" + run)
                + F("txtBookPrice", "8") + F("txtBCount", "2") + F("txtBookALLPrice", "16") + Save);
            Submit(c, manager, F("txtBPID", bpid) + F("txtBPName", "wp" + run) + F("drpUserID", sup) + Save, null, form);
            string id = db.ExecuteSQLScalar("select iID from TB_ExtBookPurchase where sBPID='" + bpid + "'");

            // The export page is opened with the purchase's iID as its query. UsLoadDefault then
            // writes the document whose bytes are read below.
            var p = Behind.Open<extbookpurchaselistexport>(B + "extbookpurchaselistexport.aspx", "iID=" + id);
            Behind.Call(p, "UsLoadDefault");
            // The bytes are read as a docx, and the extracted text must hold the purchase and its
            // line.
            string text = new NPOI.XWPF.Extractor.XWPFWordExtractor(new NPOI.XWPF.UserModel.XWPFDocument(new System.IO.MemoryStream(Behind.Bytes(p)))).Text;
            // The checked values are the number, the purchase name, the supplier name and phone,
            // the ISBN, the title and the line total 16 (8 × 2).
            foreach (string s in new[] { bpid, "wp" + run, "ws" + run, "133" + run, "W" + run, "wb" + run, "16" })
                StringAssert.Contains(s, text);
        }

        [Test]
        public void StockSumStockInListAndSumsByClassAndSpecialityListTheStockBehindTheCheck()
        {
            var c = Site.SignedIn();
            string isbn = "978" + Run();
            // Ten copies go into stock at 10.
            StockIn(c, isbn, "10", "10");

            var sum = Behind.Open<extbookstocksum>(B + "extbookstocksum.aspx");
            Behind.Type(sum, "txtISBN", isbn);
            Behind.Call(sum, "BindRepeater");
            // The first row's iStock and itotalamount are joined into one string, so a single
            // assertion checks both.
            Assert.AreEqual("10|70", Bound(sum).Rows[0]["iStock"] + "|" + Bound(sum).Rows[0]["itotalamount"]);

            var inlist = Behind.Open<extbookinlist>(B + "extbookinlist.aspx");
            Behind.Type(inlist, "txtISBN", isbn);
            Behind.Control<DropDownList>(inlist, "drpSDDetail").Items.Add("");
            Behind.Call(inlist, "BindRepeater");
            Assert.AreEqual("bk" + isbn, Bound(inlist).Rows[0]["sBName"]);

            // With an empty classification filter, each page lists the 10 copies. With X+isbn,
            // either no rows come back or the first iStock is blank.
            foreach (string filter in new[] { "", "X" + isbn })
                foreach (System.Web.UI.Page p in new System.Web.UI.Page[] { Behind.Open<extbooksumbyclass>(B + "extbooksumbyclass.aspx"), Behind.Open<extbooksumbyfessional>(B + "extbooksumbyfessional.aspx") })
                {
                    Behind.Control<DropDownList>(p, "drpSkyDID").Items.Add(isbn); // the page filters the ISBN by this list's value
                    Behind.Type(p, "txtTrainName", filter);                       // and the classification by this box
                    Behind.Call(p, "BindRepeater");
                    Assert.AreEqual(filter == "" ? "10" : "", Bound(p).Rows.Count > 0 ? Bound(p).Rows[0]["iStock"].ToString() : "", p.GetType().Name);
                }
        }

        [Test]
        public void SumByDepartmentListsTheSecondLevelDepartmentsBehindTheCheck()
        {
            var p = Behind.Open<extbooksumbydepartment>(B + "extbooksumbydepartment.aspx");
            Behind.Call(p, "BindRepeater");
            // Only the column names are checked, so the test holds whatever department data
            // exists.
            Assert.IsTrue(Bound(p).Columns.Contains("sCName") && Bound(p).Columns.Contains("sNum"));
        }

        [Test]
        public void SubscriptionManagerGivesANewNumberBehindTheCheckAndItsSaveStopsOnAHiddenString()
        {
            var p = Behind.Open<extbooksubscribemanager>(B + "extbooksubscribemanager.aspx");
            Behind.Call(p, "UsLoadDefault");
            // UsLoadDefault gives a new number starting with ZD.
            StringAssert.StartsWith("ZD", Behind.Control<TextBox>(p, "txtBSID").Text);
            // The save must throw NotSupportedException; the test fails if it completes.
            Assert.Throws<NotSupportedException>(() => Behind.Call(p, "btnSubmit_Click"));
        }
    }
}
