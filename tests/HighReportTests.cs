/*
 * Signs in, loads the high report page to collect its hidden form fields, and posts them back with
 * three year boxes and the Button2 export. The test passes when the answer is typed as an Excel
 * workbook and its first four bytes equal the fixed sequence below.
 */
using System.IO;
using System.Net;
using NUnit.Framework;

namespace LanviRen.Tests
{
    /// <summary>admin/signup/highreport: an export button answers with an Excel workbook.</summary>
    public class HighReportTests
    {
        [Test]
        public void YearExportAnswersAnExcelWorkbook()
        {
            const string path = "/admin/signup/highreport.aspx";
            CookieContainer cookies = Site.SignedIn();
            HttpStatusCode status;
            string page = Site.Get(path, cookies, out status);
            var request = (HttpWebRequest)WebRequest.Create(Site.Url + path);
            request.CookieContainer = cookies;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // Site.Hidden(page) comes first, so the post carries the state the GET handed out and
            // the page treats it as a postback.
            byte[] body = System.Text.Encoding.UTF8.GetBytes(Site.Hidden(page) + "TextBox2=2026&TextBox3=2026&TextBox4=2026&Button2=x");
            using (var s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var file = new MemoryStream())
            {
                Assert.AreEqual("application/vnd.ms-excel", response.ContentType);
                response.GetResponseStream().CopyTo(file);
                CollectionAssert.AreEqual(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, System.Linq.Enumerable.Take(file.ToArray(), 4));
            }
        }
    }
}
