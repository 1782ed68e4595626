/*
 * Drives the auto purchase screens over HTTP using the shared helpers of BookTests. The first test
 * builds a purchase and its three lines through the detail and purchase managers. It then ticks
 * lines on the auto purchase page and checks both the refusal and the totals stored in
 * TB_ExtBookPurchase. The second test posts the purchase list's LnkBAdd1 event to the auto page
 * and expects a form with a fresh CGA number.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;
using static LanviRen.Tests.BookTests;

namespace LanviRen.Tests
{
    /// <summary>The auto purchase (admin/extbook): its lines ticked by their books, its totals, and the list's link to it.</summary>
    public class Book2Tests
    {
        /// <summary>The checkbox of the auto purchase's line that shows text.</summary>
        static string Tick(string html, string text)
        {
            // Takes the name of the chk checkbox that comes before a td holding exactly text, and
            // turns it into a field set to on. The lookahead stops at </tr>, so a checkbox is only
            // paired with text in its own row. With no match the field name is empty.
            return F(Regex.Match(html, "name=\"(rptInfo\\$ctl\\d+\\$chk)\"(?:(?!</tr>).)*<td>" + text + "</td>", RegexOptions.Singleline).Groups[1].Value, "on");
        }

        [Test]
        public void AutoPurchaseTicksItsLinesRefusesABookWithoutPriceAndTotalsTheLines()
        {
            var c = Site.SignedIn();
            // The manager form is fetched once. Its txtBPID ties the lines to this purchase, and
            // its hidden state is reused for the later save.
            string run = Run(), manager = B + "extbookpurchasemanager.aspx", form = Get(c, manager);
            string bpid = Regex.Match(form, "value=\"([^\"]+)\" name=\"txtBPID\"").Groups[1].Value;
            // Line C has no price and a total of 0, so it is the line the auto page refuses. A and
            // B carry totals of 30.00 and 10.00.
            foreach (string[] l in new[] { new[] { "A", "10", "3", "30.00" }, new[] { "B", "5", "2", "10.00" }, new[] { "C", "", "1", "0" } })
                Submit(c, B + "extbookpurchasedetailmanager.aspx?sBPID=" + bpid, F("txtBPID", bpid) + F("txtISBN", l[0] + run)
                    + F("txtBookPrice", l[1]) + F("txtBCount", l[2]) + F("txtBookALLPrice", l[3]) + Save);
            Submit(c, manager, F("txtBPID", bpid) + F("txtBPName", "auto" + run) + Save, null, form);
            string id = db.ExecuteSQLScalar("select iID from TB_ExtBookPurchase where sBPID='" + bpid + "'");

            string auto = B + "extbookpurchaseautomanager.aspx?iId=" + id, page = Get(c, auto), fields = F("txtBPID", bpid) + F("txtBPName", "auto" + run);
            // Both submits post the same fetched page, so each one carries that page's original
            // hidden state.
            StringAssert.Contains("有1本书籍资料不全", Submit(c, auto, fields + Tick(page, "C" + run) + Save, null, page));
            StringAssert.Contains("编辑进货单成功", Submit(c, auto, fields + Tick(page, "A" + run) + Tick(page, "B" + run) + Save, null, page));
            string where = " from TB_ExtBookPurchase where iID=" + id;
            // Ticking A and B gives a total of 30.00 + 10.00 = 40 and a count of 3 + 2 = 6.
            Assert.AreEqual(40m, Convert.ToDecimal(db.ExecuteSQLScalar("select sBookALLPrice" + where)));
            Assert.AreEqual("6", db.ExecuteSQLScalar("select sBCount" + where));
        }

        [Test]
        public void PurchaseListsAutoPurchaseLinkOpensANewAutoPurchase()
        {
            var c = Site.SignedIn();
            string list = Get(c, B + "extbookpurchaselist.aspx");
            HttpStatusCode status;
            string auto = Site.Post(B + "extbookpurchaseautomanager.aspx", Site.Hidden(list) + "__EVENTTARGET=LnkBAdd1&__EVENTARGUMENT=", c, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, auto);
            StringAssert.IsMatch("value=\"CGA\\d+\" name=\"txtBPID\"", auto);
        }
    }
}
