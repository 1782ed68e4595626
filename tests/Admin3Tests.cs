/*
 * End-to-end tests against the running site: rows are seeded directly through TB_UserInfoService,
 * then pages are requested through the Site helper with a signed-in cookie set and their HTML or
 * script text is checked. Two tests cover the user tree select pages and the
 * GetUserTreeJSSelect2020 query behind them, and three cover the upload handler behind uploadone2.
 * Each test builds its own names with Unique, so rows and files from earlier runs never match.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using NUnit.Framework;
using Us.BLL.basic;
using Us.Entity;

namespace LanviRen.Tests
{
    /// <summary>admin/basic user tree selects and admin/document/uploadone2, on the running program.</summary>
    public class Admin3Tests
    {
        /// <summary>
        /// Appends the first 8 hex digits of a new GUID, e.g. "da" becomes "da3f9c01b2", so names
        /// from different runs never collide.
        /// </summary>
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        static readonly TB_UserInfoService Users = new TB_UserInfoService();

        /// <summary>A department and one user in it; returns the user's name.</summary>
        static string AddDeptWithUser(string dept)
        {
            // Department and user are written straight to the database, not through the site, so
            // the pages under test only read them.
            Users.dbTools.AddByEntity(new TB_Department { sDeptID = dept, sDeptName = dept, sParentDeptID = "0", iShowID = "1", sIsDel = "0" });
            // The user id is the department id plus "u"; callers recover the department with
            // TrimEnd('u'), which strips exactly one character because the hex suffix never
            // contains a 'u'.
            Users.AddByEntity(new TB_UserInfo { sUserID = dept + "u", sLoginID = dept + "u", sUserName = dept + "u", sDeptID = dept, sIsDel = "0" });
            return dept + "u";
        }

        [Test]
        public void UserTreeSearchByNameKeepsTheMatchingUserAndItsDepartment()
        {
            string u1 = AddDeptWithUser(Unique("da")), u2 = AddDeptWithUser(Unique("db"));
            // A second user in u1's department whose name begins with a quote; the escaping check
            // at the end of this test depends on it.
            Users.AddByEntity(new TB_UserInfo { sUserID = u1 + "q", sLoginID = u1 + "q", sUserName = "O'" + u1, sDeptID = u1.TrimEnd('u'), sIsDel = "0" });
            var cookies = Site.SignedIn();
            HttpStatusCode status;
            string all = Site.Get("/admin/basic/usertreeselectbd.aspx", cookies, out status);
            StringAssert.Contains(u1, all);
            StringAssert.Contains(u2, all);
            // The page is fetched first so its hidden form fields can be posted back together with
            // the search text and the button name.
            string found = Site.Post("/admin/basic/usertreeselectbjgj.aspx", Site.Hidden(Site.Get("/admin/basic/usertreeselectbjgj.aspx", cookies, out status)) + "txtUserName=" + u1 + "&btnSearch=q", cookies, out status);
            StringAssert.Contains("sUserID:'" + u1 + "'", found);
            StringAssert.Contains("sKeyID:'" + u1.TrimEnd('u') + "'", found);
            StringAssert.DoesNotContain(u2, found);
            // The name must come out as O\' so the quote cannot end the script's single-quoted
            // string.
            StringAssert.Contains("O\\'" + u1, found, "a quote in a name stays inside the script's string");
        }

        [Test]
        public void UserTreeOfTheSignedInUserShowsOnlyThatUserOfItsDepartment()
        {
            string dept = Unique("dc");
            string u1 = AddDeptWithUser(dept);
            Users.AddByEntity(new TB_UserInfo { sUserID = dept + "v", sLoginID = dept + "v", sUserName = dept + "v", sDeptID = dept, sIsDel = "0" });
            // The service is called directly; ",," as the select list plus a department and user
            // id restrict the tree to that one user.
            string tree = Users.GetUserTreeJSSelect2020(new TB_UserSelectKey { sSelectList = ",,", sPJDeptID = dept, sPJUserID = u1 });
            StringAssert.Contains("sUserID:'" + u1 + ":", tree);
            StringAssert.DoesNotContain(dept + "v", tree);
        }

        static string Upload(CookieContainer cookies, string name, byte[] content, string query = "")
        {
            // A random boundary cannot occur inside the uploaded bytes.
            string boundary = "----b" + Guid.NewGuid().ToString("N");
            var request = (HttpWebRequest)WebRequest.Create(Site.Url + "/kindeditor/skyupload.aspx" + query);
            request.CookieContainer = cookies;
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            var body = new MemoryStream();
            // The file goes in the form field skyupfile, the field name the upload handler is
            // sent.
            byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"skyupfile\"; filename=\"" + name + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            body.Write(head, 0, head.Length); body.Write(content, 0, content.Length); body.Write(tail, 0, tail.Length);
            using (var s = request.GetRequestStream()) body.WriteTo(s);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(response.CharacterSet))) return reader.ReadToEnd();
        }

        [Test]
        public void UploadFormSendsASmallFileThatCanBeReadBack()
        {
            var cookies = Site.SignedIn();
            HttpStatusCode status;
            StringAssert.Contains("action=\"/kindeditor/skyupload.aspx\"", Site.Get("/admin/document/uploadone2.aspx", cookies, out status));
            string name = Unique("f") + ".txt", text = Unique("content");
            string result = Upload(cookies, name, Encoding.UTF8.GetBytes(text));
            StringAssert.Contains("上传成功", result);
            // The stored file's URL sits between "0*" and the next "*" in the reply.
            string url = System.Text.RegularExpressions.Regex.Match(result, "0\\*([^*]+)\\*").Groups[1].Value;
            Assert.AreEqual(text, Site.Get(url, cookies, out status));
        }

        [Test]
        public void UploadPathWithParentFolderStaysInTheUploadFolder()
        {
            var cookies = Site.SignedIn();
            string text = Unique("content");
            // A path that climbs out with ".." must still land under /Extend/, and the file must
            // be readable there.
            string result = Upload(cookies, Unique("f") + ".txt", Encoding.UTF8.GetBytes(text), "?skyuploadpath=/Extend/../admin");
            StringAssert.Contains("上传成功", result);
            string url = System.Text.RegularExpressions.Regex.Match(result, "0\\*([^*]+)\\*").Groups[1].Value;
            StringAssert.StartsWith("/Extend/", url);
            StringAssert.DoesNotContain("..", url);
            HttpStatusCode status;
            Assert.AreEqual(text, Site.Get(url, cookies, out status));
        }

        [Test]
        public void UploadRefusesAFileTypeNotAllowed()
        {
            // An .exe is refused with the allowed-type message instead of the success text.
            string result = Upload(Site.SignedIn(), Unique("f") + ".exe", new byte[] { 77, 90 });
            StringAssert.DoesNotContain("上传成功", result);
            StringAssert.Contains("只能是此类型", result);
        }

        [Test]
        public void UploadTakesTheFirstTypeOfTheAllowedList()
        {
            StringAssert.Contains("上传成功", Upload(Site.SignedIn(), Unique("f") + ".gif", new byte[] { 71, 73, 70 }));
        }
    }
}
