/*
 * Checks how the program uses its outside libraries. List paging and the Excel export are tested
 * through HTTP requests to the running site via Site. The Word helper runs in-process, and NPOI's
 * XWPF reader reads its file back. The barcode page's PNG is decoded with ZXing. Each web test
 * signs in first and reuses that cookie container, so every later request carries the session.
 * Rows a test creates carry a six-character run tag, so its assertions match only its own rows
 * among those left by other runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using NPOI.XWPF.UserModel;
using NUnit.Framework;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>The project's callers of the outside libraries: the pager of a list page, the Word helper, the barcode page.</summary>
    public class OutsideLibraryTests
    {
        static List<string> ShelfNames(string html, string run)
        {
            var names = new List<string>();
            // Collects the text of every cell that begins with shelf-, this run's tag and a dash,
            // up to the next tag, so shelves of other runs and tests are ignored.
            foreach (Match m in Regex.Matches(html, "<td>(shelf-" + run + "-[^<]*)</td>")) names.Add(m.Groups[1].Value);
            return names;
        }

        /// <summary>A shelf saved on the shelf manager (its message reads the save's 0 as 失败, see README).</summary>
        static void Shelf(CookieContainer cookies, string name, string keeper)
        {
            // The form body is the name and keeper fields followed by BookTests.Save, submitted to
            // the shelf manager page under BookTests.B.
            BookTests.Submit(cookies, BookTests.B + "extbookshelfmanager.aspx", BookTests.F("txtSName", name) + BookTests.F("txtSUser", keeper) + BookTests.Save);
        }

        [Test]
        public void ListPagerShowsTheNextRowsOnPageTwo()
        {
            string run = Guid.NewGuid().ToString("N").Substring(0, 6);
            CookieContainer cookies = Site.SignedIn();
            // 25 shelves make one full page of 20 and 5 left over, which is what the two counts
            // below expect.
            for (int i = 0; i < 25; i++) Shelf(cookies, "shelf-" + run + "-" + i, "");
            HttpStatusCode status;
            string page1 = Site.Get("/admin/extbook/extbookshelflist.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, page1);
            List<string> first = ShelfNames(page1, run);
            Assert.AreEqual(20, first.Count);

            // Page two is reached the way the pager link does it in a browser: the page's hidden
            // fields are posted back with __EVENTTARGET Pager and argument 2.
            string page2 = Site.Post("/admin/extbook/extbookshelflist.aspx",
                Site.Hidden(page1) + "__EVENTTARGET=Pager&__EVENTARGUMENT=2", cookies, out status);
            List<string> second = ShelfNames(page2, run);
            Assert.AreEqual(5, second.Count, page2);
            // No name may appear on both pages, so the second page holds new rows rather than a
            // repeat of the first.
            foreach (string name in second) CollectionAssert.DoesNotContain(first, name);
        }

        [Test]
        public void ListExportSendsTheListedRowsAsAWorkbook()
        {
            string run = Guid.NewGuid().ToString("N").Substring(0, 6);
            CookieContainer cookies = Site.SignedIn();
            Shelf(cookies, "export-" + run, "王老师");
            HttpStatusCode status;
            string list = Site.Get("/admin/extbook/extbookshelflist.aspx", cookies, out status);
            // The export answers a file, not text, so the request is built by hand to copy the raw
            // response stream instead of going through Site.Get or Site.Post.
            var request = (HttpWebRequest)WebRequest.Create(Site.Url + "/admin/extbook/extbookshelflist.aspx");
            request.CookieContainer = cookies;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // Posting back with __EVENTTARGET LnkBExcel fires the export link on the list page.
            byte[] body = System.Text.Encoding.UTF8.GetBytes(Site.Hidden(list) + "__EVENTTARGET=LnkBExcel&__EVENTARGUMENT=");
            using (var s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var file = new MemoryStream())
            {
                Assert.AreEqual("application/vnd.ms-excel", response.ContentType);
                response.GetResponseStream().CopyTo(file);
                // Rewinds after the copy, otherwise the workbook reader would start at the end of
                // the stream.
                file.Position = 0;
                var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(file).GetSheetAt(0);
                Assert.AreEqual("书架名称", sheet.GetRow(0).GetCell(1).StringCellValue);
                bool found = false;
                // Row 0 is the header; found ends true when the row with this run's shelf name in
                // column 1 has the keeper in column 2.
                for (int r = 1; r <= sheet.LastRowNum; r++)
                    if (sheet.GetRow(r).GetCell(1).StringCellValue == "export-" + run)
                        found = sheet.GetRow(r).GetCell(2).StringCellValue == "王老师";
                Assert.IsTrue(found, "the added shelf with its keeper is in the workbook");
            }
        }

        [Test]
        public void WordHelperWritesADocumentThatNpoiReadsBack()
        {
            // Needs no site: two paragraphs, the first bold at size 16, saved to a temporary file.
            var word = new LanviRen.Extend.AsposeWordApp();
            word.InsertText(new LanviRen.Extend.WordAppSet { fText = "学生登记表", fBold = true, fSize = 16 });
            word.InsertText(new LanviRen.Extend.WordAppSet { fText = "姓名：张三" });
            word.bSaveIsDir = true;
            string path = Path.Combine(Path.GetTempPath(), "lanviren-tests", "word.docx");
            // The subfolder is created first so SaveAs has a directory to write into.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            word.SaveAs(path);

            using (FileStream fs = File.OpenRead(path))
            {
                // The file is read with NPOI rather than the helper that wrote it, and each
                // inserted text must match one paragraph's text exactly.
                var doc = new XWPFDocument(fs);
                var texts = new List<string>();
                foreach (XWPFParagraph p in doc.Paragraphs) texts.Add(p.Text);
                CollectionAssert.Contains(texts, "学生登记表");
                CollectionAssert.Contains(texts, "姓名：张三");
            }
        }

        [Test]
        public void BarcodePageImageDecodesBackToItsCode()
        {
            // The code to encode goes in the sCode query value, and the same text must come back
            // from decoding the image.
            var request = (HttpWebRequest)WebRequest.Create(Site.Url + "/admin/extjob/extqrcode.aspx?sCode=STU2024001");
            request.CookieContainer = Site.SignedIn();
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var image = new Bitmap(response.GetResponseStream()))
            {
                Assert.AreEqual("image/png", response.ContentType);
                // BarcodeReader.Decode returns null when it finds no readable code, which the
                // IsNotNull check reports before the text is compared.
                var result = new ZXing.BarcodeReader().Decode(image);
                Assert.IsNotNull(result);
                Assert.AreEqual("STU2024001", result.Text);
            }
        }

        [Test]
        public void ModuleRegistrationCheckRefusesAnUnregisteredModule()
        {
            HttpStatusCode status;
            // The supplier manager must stop at the registration check: it shows the refusal
            // message and renders no form.
            string html = Site.Get("/admin/extbook/extbooksuppliersmanager.aspx", Site.SignedIn(), out status);
            StringAssert.Contains("模块未注册", html);
            StringAssert.DoesNotContain("<form", html);
        }
    }
}
