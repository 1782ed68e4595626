using System;
using System.IO;
using System.Net;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NUnit.Framework;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>The template list (admin/auto/list.aspx, template 63), a list's Excel export and the editor's upload.</summary>
    public class BaseTests
    {
        /// <summary>
        /// One DbTools is shared by every test in this class.
        /// </summary>
        static readonly DbTools db = new DbTools();
        const string L = "/admin/auto/list.aspx";
        /// <summary>
        /// Keeps the first eight hex characters of a new GUID, so each run's rows are its own.
        /// </summary>
        static string Run() { return Guid.NewGuid().ToString("N").Remove(8); }

        static string Post(CookieContainer c, string path, string fields)
        {
            return Site.Submit(c, path, fields);
        }

        /// <summary>
        /// Returns raw bytes because the export reply is a binary xls that a string reply would
        /// corrupt.
        /// </summary>
        static byte[] Raw(CookieContainer c, string path, string contentType, byte[] body)
        {
            var r = (HttpWebRequest)WebRequest.Create(Site.Url + path);
            r.CookieContainer = c; r.Method = "POST"; r.ContentType = contentType;
            using (var s = r.GetRequestStream()) s.Write(body, 0, body.Length);
            using (var resp = r.GetResponse()) using (var ms = new MemoryStream()) { resp.GetResponseStream().CopyTo(ms); return ms.ToArray(); }
        }

        /// <summary>
        /// Joins every cell of the first sheet with '|'. Rows never written come back null from
        /// GetRow and are skipped.
        /// </summary>
        static string Cells(byte[] xls)
        {
            var sb = new StringBuilder();
            ISheet sheet = new HSSFWorkbook(new MemoryStream(xls)).GetSheetAt(0);
            for (int i = 0; i <= sheet.LastRowNum; i++)
                if (sheet.GetRow(i) != null) foreach (ICell cell in sheet.GetRow(i)) sb.Append(cell.ToString()).Append('|');
            return sb.ToString();
        }

        static string AddConfigs(string run)
        {
            // A is dated a year before B; the date search below must fall between them. Returns
            // A's iID.
            db.ExecuteSQL("insert into TB_Auto_Configuration (sCName, sCSName, dCreateDate) values ('A" + run + "', 'sa" + run + "', '2020-01-05'), ('B" + run + "', 'sb" + run + "', '2021-03-05')");
            return db.ExecuteSQLScalar("select iID from TB_Auto_Configuration where sCName='A" + run + "'");
        }

        /// <summary>
        /// The encoded button value, posted so the page takes the request as a click on its search
        /// button.
        /// </summary>
        const string Search = "&btnSearch=%E6%9F%A5%E8%AF%A2";

        [Test]
        public void TemplateListFiltersByNameTitleAndDate()
        {
            var c = Site.SignedIn(); string run = Run(); AddConfigs(run);
            string byName = Post(c, L, "SearchControls0%24txtName=A" + run + Search);
            StringAssert.Contains("A" + run, byName); StringAssert.DoesNotContain("B" + run, byName);
            string byTitle = Post(c, L, "SearchControls1%24txtName=sb" + run + Search);
            StringAssert.Contains("B" + run, byTitle); StringAssert.DoesNotContain("A" + run, byTitle);
            // The run ID alone matches both names; the date bound must then drop A and keep B.
            string byDate = Post(c, L, "SearchControls0%24txtName=" + run + "&SearchControls2%24txtName=2021-01-01" + Search);
            StringAssert.Contains("B" + run, byDate); StringAssert.DoesNotContain("A" + run, byDate);
        }

        [Test]
        public void TemplateListDeletesTheCheckedRowOnly()
        {
            var c = Site.SignedIn(); string run = Run(); string id = AddConfigs(run);
            HttpStatusCode s;
            string page = Site.Get(L, c, out s);
            // Finds the delete box whose value is A's iID and captures its control name to post
            // back.
            var m = System.Text.RegularExpressions.Regex.Match(page, "name=\"(gvList\\$ctl\\d+\\$iDeleteList)\" id=\"[^\"]*\" type=\"checkbox\" value=\"" + id + "\"");
            Assert.IsTrue(m.Success, page);
            // Deleting with nothing checked must give the no-selection message and remove no row.
            string none = Site.Post(L, Site.Hidden(page) + "__EVENTTARGET=SearchControl2%24lnkbButton&__EVENTARGUMENT=", c, out s);
            StringAssert.Contains("您没有选择要操作的记录", none);
            Site.Post(L, Site.Hidden(page) + Uri.EscapeDataString(m.Groups[1].Value) + "=" + id + "&__EVENTTARGET=SearchControl2%24lnkbButton&__EVENTARGUMENT=", c, out s);
            Assert.AreEqual("0", db.ExecuteSQLScalar("select count(*) from TB_Auto_Configuration where sCName='A" + run + "'"));
            // Only the checked row may go; B must still be there.
            Assert.AreEqual("1", db.ExecuteSQLScalar("select count(*) from TB_Auto_Configuration where sCName='B" + run + "'"));
        }

        [Test]
        public void TemplateListExportsTheSearchedRowsAsXls()
        {
            var c = Site.SignedIn(); string run = Run(); AddConfigs(run);
            HttpStatusCode s;
            // The search is posted first so the export runs from a page whose state already holds
            // the filter.
            string page = Site.Post(L, Site.Hidden(Site.Get(L, c, out s)) + "SearchControls0%24txtName=" + run + Search, c, out s);
            string cells = Cells(Raw(c, L, "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(
                Site.Hidden(page) + "SearchControls0%24txtName=" + run + "&__EVENTTARGET=SearchControl1%24lnkbButton&__EVENTARGUMENT=")));
            // The sheet must hold A's name, B's title and the 名称 header.
            StringAssert.Contains("A" + run, cells); StringAssert.Contains("sb" + run, cells); StringAssert.Contains("名称", cells);
        }

        static string Upload(CookieContainer c, string fileName, string text)
        {
            string type;
            // The content type is discarded; only the reply text is checked.
            return FrameworkTests.Upload(c, fileName, text, out type);
        }

        [Test]
        public void EditorUploadLandsInTheUsersFolderAndRenamesARepeat()
        {
            var c = Site.SignedIn(); string run = Run();
            StringAssert.Contains("/Extend/1/admin/u" + run + ".txt*", Upload(c, "u" + run + ".txt", "one " + run));
            // A second upload of the same name must get a "1" before the extension, not overwrite
            // the first.
            StringAssert.Contains("/Extend/1/admin/u" + run + "1.txt*", Upload(c, "u" + run + ".txt", "two " + run));
            HttpStatusCode s;
            Assert.AreEqual("one " + run, Site.Get("/Extend/1/admin/u" + run + ".txt", c, out s));
            // Both files must keep their own text, proving the first was not overwritten.
            Assert.AreEqual("two " + run, Site.Get("/Extend/1/admin/u" + run + "1.txt", c, out s));
        }

        [Test]
        public void EditorUploadRefusesAnExtensionNotAllowed()
        {
            var c = Site.SignedIn(); string run = Run();
            StringAssert.Contains("切记", Upload(c, "e" + run + ".exe", "x"));
            HttpStatusCode s;
            Site.Get("/Extend/1/admin/e" + run + ".exe", c, out s);
            // A refused extension must leave no file to fetch.
            Assert.AreEqual(HttpStatusCode.NotFound, s);
        }
    }
}
