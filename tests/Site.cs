using System;
using System.Net;
using System.Text;

namespace LanviRen.Tests
{
    /// <summary>Requests to the running program (./start.sh), as a browser sends them.</summary>
    public static class Site
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("LANVIREN_URL") ?? "http://127.0.0.1:8080";

        public static string Get(string path, CookieContainer cookies, out HttpStatusCode status)
        {
            var request = (HttpWebRequest)WebRequest.Create(Url + path);
            request.CookieContainer = cookies;
            request.AllowAutoRedirect = true;
            return Read(request, out status);
        }

        public static string Post(string path, string form, CookieContainer cookies, out HttpStatusCode status)
        {
            var request = (HttpWebRequest)WebRequest.Create(Url + path);
            request.CookieContainer = cookies;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] body = Encoding.UTF8.GetBytes(form);
            using (var s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            return Read(request, out status);
        }

        /// <summary>A browser's cookies after signing in as the seeded admin.</summary>
        public static CookieContainer SignedIn()
        {
            var cookies = new CookieContainer();
            HttpStatusCode status;
            string page = Get("/admin/default.aspx", cookies, out status);
            Post("/admin/default.aspx", Hidden(page) + "sLoginID=admin&sUserPwd=admin", cookies, out status);
            return cookies;
        }

        /// <summary>Opens a page and posts its form back with the given fields, as a browser does; both answer 200.</summary>
        public static string Submit(CookieContainer cookies, string path, string fields)
        {
            HttpStatusCode status;
            string form = Get(path, cookies, out status);
            NUnit.Framework.Assert.AreEqual(HttpStatusCode.OK, status, form);
            string html = Post(path, Hidden(form) + fields, cookies, out status);
            NUnit.Framework.Assert.AreEqual(HttpStatusCode.OK, status, html);
            return html;
        }

        /// <summary>Posts the form of html back with the fields, as a browser does; answers the file the page sends and its
        /// Content-Disposition.</summary>
        public static byte[] File(CookieContainer cookies, string path, string html, string fields, out string disposition)
        {
            var request = (HttpWebRequest)WebRequest.Create(Url + path);
            request.CookieContainer = cookies;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] body = Encoding.UTF8.GetBytes(Hidden(html) + fields);
            using (var s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            using (var response = request.GetResponse())
            using (var file = new System.IO.MemoryStream())
            {
                response.GetResponseStream().CopyTo(file);
                disposition = WebUtility.UrlDecode(response.Headers["Content-Disposition"] ?? "");
                return file.ToArray();
            }
        }

        /// <summary>The form's hidden fields (view state) of a page, as a browser posts them back; the event fields are the caller's.</summary>
        public static string Hidden(string html)
        {
            var form = new StringBuilder();
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(html,
                "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                if (!m.Groups[1].Value.StartsWith("__EVENT"))
                    form.Append(m.Groups[1].Value).Append('=').Append(Uri.EscapeDataString(WebUtility.HtmlDecode(m.Groups[2].Value))).Append('&');
            return form.ToString();
        }

        static string Read(HttpWebRequest request, out HttpStatusCode status)
        {
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response)
            using (var reader = new System.IO.StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                status = response.StatusCode;
                return reader.ReadToEnd();
            }
        }
    }
}
