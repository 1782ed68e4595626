/*
 * Covers student records end to end. Students are created in-process through the student manage
 * page's own handlers, and photos are posted to the upload page. The change managers, lists and
 * sum export are driven over HTTP, and the returned HTML or workbook is checked. A run number
 * taken from the clock at load tags every record so repeated runs don't collide.
 */
using System;
using System.IO;
using System.Net;
using System.Web.UI.WebControls;
using NPOI.HSSF.UserModel;
using NUnit.Framework;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>Student records (extgx): students as the student manager writes them, photos, the change managers and lists, the sums.</summary>
    public class GxTests
    {
        /// <summary>
        /// The tick count modulo 100000000, that is, up to eight digits; prefixes such as "9", "a"
        /// and "s" keep apart the ids of different tests.
        /// </summary>
        static readonly string Run = (DateTime.Now.Ticks % 100000000).ToString();

        /// <summary>Adds a student through the student manager's own save (005 studentmanage, begun behind its licence check), in the seeded class.</summary>
        public static void Student(string id, string name, string sex = "男")
        {
            var p = Behind.Open<LanviRen.admin.student.studentmanage>("/admin/student/studentmanage.aspx");
            // The handlers are called in the order the cascading lists need: defaults first, then
            // department 01 fills professions, profession 0101 fills classes, and class 010101 is
            // chosen.
            Behind.Call(p, "SkyLoadDefault");
            Behind.Control<DropDownList>(p, "drpSkyDID").SelectedValue = "01";
            Behind.Call(p, "SkyProfessional");
            Behind.Control<DropDownList>(p, "drpSkyPID").SelectedValue = "0101";
            Behind.Call(p, "SkyClass");
            Behind.Control<DropDownList>(p, "drpSkyCID").SelectedValue = "010101";
            // The sex is added as a list item instead of being chosen from existing items.
            Behind.Control<DropDownList>(p, "drpSSex").Items.Add(sex);
            Behind.Type(p, "txtUserID", id);
            Behind.Type(p, "txtUserName", name);
            Behind.Type(p, "txtUserPwd", "pw" + id);
            Behind.Call(p, "btnSubmit_Click");
            // The page's output is the failure message, so a rejected save shows the page's own
            // reason.
            Assert.AreEqual(name, Scalar("select sUserName from SkyStudent where sUserID=@v", id), Behind.Output(p));
        }

        /// <summary>Uploads a photo named after the student number, as the photo list's uploader posts it; the page answers 200.</summary>
        public static void Photo(string sid)
        {
            var request = (HttpWebRequest)WebRequest.Create(Site.Url + "/admin/extgx/extstudentpicup.aspx");
            request.Method = "POST";
            request.CookieContainer = Site.SignedIn();
            request.Referer = Site.Url + "/admin/extgx/extstudentpiclist.aspx";
            request.ContentType = "application/x-www-form-urlencoded";
            // Uploadinf is a hand-built bracketed list that names the url and local file after the
            // student number, with a size of 2048.
            byte[] body = System.Text.Encoding.UTF8.GetBytes("istate=1&Uploadinf=" + Uri.EscapeDataString("[\"url," + sid + ".jpg\":\"localfile," + sid + ".jpg\":\"type\":\"localsize,2048\"]"));
            using (var s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            using (var reader = new StreamReader(request.GetResponse().GetResponseStream())) Assert.AreEqual("200", reader.ReadToEnd());
        }

        [Test]
        public void UploadedPhotoShowsInThePhotoList()
        {
            string sid = "9" + Run;
            Student(sid, "照" + sid);
            Photo(sid);
            string html = Site.Submit(Site.SignedIn(), "/admin/extgx/extstudentpiclist.aspx", "txtUserName=%E7%85%A7" + sid + "&drpSPic=%E6%9C%89%E6%88%B7&btnSearch=x");
            // The student number in a cell of its own shows that the student appears in the photo
            // list.
            StringAssert.Contains("<td>" + sid + "</td>", html);
        }

        [Test]
        public void AreaChangeIsAddedReopensWithItsAddressAndNoteAndIsFoundByStudentNumber()
        {
            var cookies = Site.SignedIn();
            const string manager = "/admin/extgx/extstudentchangemanager.aspx";
            string reply = Site.Submit(cookies, manager, "txtUserID=a" + Run + "&txtUserName=A" + Run + "&txtSPTel=tel" + Run + "&txtSkyAddr=addr" + Run + "&txtSkyNote=note" + Run + "&btnSubmit=save");
            StringAssert.Contains("添加区域变更信息成功", reply);
            // A new area change is stored with sWFState "0".
            string id = Scalar("select iID from TB_ExtChangeArea where sUserID=@v", "a" + Run);
            Assert.AreEqual("0", Scalar("select sWFState from TB_ExtChangeArea where iID=@v", id));
            HttpStatusCode status;
            // Reopening by ?ID= fills the form from the saved row.
            string form = Site.Get(manager + "?ID=" + id, cookies, out status);
            StringAssert.Contains("value=\"addr" + Run + "\"", form);
            StringAssert.Contains("note" + Run + "</textarea>", form);
            // Searching by student number fills the phone box from the saved request.
            form = Site.Submit(cookies, manager, "txtUserID=a" + Run + "&btnSearch=x");
            StringAssert.Contains("value=\"tel" + Run + "\"", form);
        }

        [Test]
        public void StateChangeKeepsItsNoteAndNewAddressAndItsNoteStaysEditable()
        {
            var cookies = Site.SignedIn();
            const string manager = "/admin/extgx/extstudentchangestatemanager.aspx";
            StringAssert.Contains("操作成功", Site.Submit(cookies, manager, "txtUserID=s" + Run + "&txtUserName=S" + Run + "&txtSkyNote=note" + Run
                + "&drpSState=" + Uri.EscapeDataString("企业信息或联系方式变更") + "&txtSkyAddr=addr" + Run + "&btnSubmit=save"));
            string id = Scalar("select iID from TB_ExtChangeState where sUserID=@v", "s" + Run);
            Assert.AreEqual("addr" + Run, Scalar("select sSkyAddr from TB_ExtChangeState where iID=@v", id));
            HttpStatusCode status;
            string form = Site.Get(manager + "?ID=" + id, cookies, out status);
            // The lookahead rejects any readonly attribute inside the textarea tag, ignoring case,
            // and the note text must follow the tag.
            StringAssert.IsMatch("(?i)<textarea (?![^>]*readonly)[^>]*name=\"txtSkyNote\"[^>]*>\\s*note" + Run + "</textarea>", form);
            StringAssert.Contains("value=\"addr" + Run + "\"", form, "the 新地址 box of a 企业信息或联系方式变更 request shows on reopening");
            // Replace turns the manager path into the matching list page.
            StringAssert.Contains("<td>s" + Run + "</td>", Site.Submit(cookies, manager.Replace("manager", "list"), "txtUserID=s" + Run + "&btnSearch=x"));
        }

        [Test]
        public void StateAuditingListOpens()
        {
            HttpStatusCode status;
            string html = Site.Get("/admin/extgx/extstudentchangestateauditinglist.aspx", Site.SignedIn(), out status);
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            StringAssert.Contains("毕业生去向变更审批", html);
        }

        /// <summary>Posts the page's form back (its view state may be longer than Uri escaping takes) with the given fields.</summary>
        static HttpWebResponse PostBack(CookieContainer cookies, string path, string html, string fields)
        {
            var form = new System.Text.StringBuilder();
            // Keeps the page's __ hidden fields but drops the __EVENT ones, which the fields
            // argument supplies; values are HTML-decoded from the markup, then form-encoded.
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(html, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                if (!m.Groups[1].Value.StartsWith("__EVENT")) form.Append(m.Groups[1].Value).Append('=').Append(WebUtility.UrlEncode(WebUtility.HtmlDecode(m.Groups[2].Value))).Append('&');
            var request = (HttpWebRequest)WebRequest.Create(Site.Url + path);
            request.Method = "POST";
            request.CookieContainer = cookies;
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] body = System.Text.Encoding.UTF8.GetBytes(form + fields);
            using (var s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            // The caller owns the response and disposes it.
            return (HttpWebResponse)request.GetResponse();
        }

        [Test]
        public void SumExportWithAnEmptyListGivesTheHeader()
        {
            var cookies = Site.SignedIn();
            const string sum = "/admin/extgx/extstudentsum.aspx";
            HttpStatusCode status;
            string html = Site.Get(sum, cookies, out status);
            // The report postback runs first, and the export is posted from the HTML it returns,
            // so it carries the state that search left.
            using (var response = PostBack(cookies, sum, html, "txtUserID=none" + Run + "&drpSumType=2&__EVENTTARGET=LnkBReport&__EVENTARGUMENT="))
                html = new StreamReader(response.GetResponseStream()).ReadToEnd();
            using (var response = PostBack(cookies, sum, html, "txtUserID=none" + Run + "&drpSumType=2&__EVENTTARGET=LnkBExcel&__EVENTARGUMENT="))
            {
                var file = new MemoryStream();
                response.GetResponseStream().CopyTo(file);
                file.Position = 0;
                var sheet = new HSSFWorkbook(file).GetSheetAt(0);
                // One physical row means the header only; string.Join writes the cells as text so
                // the key can be found.
                Assert.AreEqual(1, sheet.PhysicalNumberOfRows);
                StringAssert.Contains("sUserName", string.Join(",", sheet.GetRow(0).Cells));
            }
        }
    }
}
