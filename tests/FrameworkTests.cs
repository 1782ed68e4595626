/*
 * Drives the running site over HTTP as a signed-in browser would. List pages are posted back with
 * the export link as event target, the returned workbook is opened with NPOI, and its headers and
 * the rows added earlier in the same test are checked. Each test tags its data with a short random
 * run string so later runs find only their own rows. Scalar reads the database to confirm what a
 * save stored. Two exports instead run in-process on page instances, and the upload is posted as
 * hand-built multipart.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using NPOI.SS.UserModel;
using NUnit.Framework;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>The framework's jobs as the pages use them: list exports, form filling, sign-in state, read-only boxes,
    /// the site's language and host, messages and the editor's upload.</summary>
    public class FrameworkTests
    {
        /// <summary>
        /// Keeps the first seven hex characters of a new GUID, so names such as "BS" + run differ
        /// between runs.
        /// </summary>
        static string Run() { return Guid.NewGuid().ToString("N").Remove(7); }

        /// <summary>Posts the page's form (html) back with the fields; answers the file it sends and its name.</summary>
        static byte[] Download(CookieContainer c, string path, string html, string fields, out string name)
        {
            // The assertion message is the body decoded as UTF-8, so when the page answers with
            // HTML instead of a file, its text shows in the failure.
            byte[] file = Site.File(c, path, html, fields, out name);
            StringAssert.Contains("attachment", name, Encoding.UTF8.GetString(file));
            return file;
        }

        /// <summary>A list page's export (LnkBExcel) after opening it (and searching with the fields, if any): its first sheet.</summary>
        static ISheet Export(CookieContainer c, string path, string search = null)
        {
            HttpStatusCode status;
            // The opened page supplies the hidden fields that every postback below sends back.
            string html = Site.Get(path, c, out status);
            // With a search, the export is posted from the page that the search returned rather
            // than from the first one.
            if (search != null) html = Site.Post(path, Site.Hidden(html) + search, c, out status);
            string name;
            // Drops the search button so the postback raises only the LnkBExcel link event. For
            // example, "txtWorkName=wX&btnSearch=q" becomes "txtWorkName=wX" followed by the event
            // fields. With no search, only the event target and an empty argument are sent.
            return WorkbookFactory.Create(new MemoryStream(Download(c, path, html, (search ?? "").Replace("&btnSearch=q", "") + "&__EVENTTARGET=LnkBExcel&__EVENTARGUMENT=", out name))).GetSheetAt(0);
        }

        static string Cell(ISheet sheet, int row, int col)
        {
            IRow r = sheet.GetRow(row);
            // Answers null for a missing row or cell, so callers compare with text without
            // checking first; ToString gives a text form for a cell of any type.
            return r == null || r.GetCell(col) == null ? null : r.GetCell(col).ToString();
        }

        /// <summary>The row whose cell col holds text (-1 when none).</summary>
        static int RowOf(ISheet sheet, int col, string text)
        {
            // Scans rows 0 to LastRowNum inclusive, header row included, and stops at the first
            // match.
            for (int i = 0; i <= sheet.LastRowNum; i++) if (Cell(sheet, i, col) == text) return i;
            return -1;
        }

        [Test]
        public void FilteredListExportsTheRowsTheListShows()
        {
            var c = Site.SignedIn();
            string run = Run(), bsid = "BS" + run;
            foreach (string n in new[] { "1", "2" })
                BookTests.Submit(c, BookTests.B + "extbookoutmainDetailmanager.aspx?sBSID=" + bsid, BookTests.F("txtBSID", bsid) + BookTests.F("txtISBN", "97" + run + n) + BookTests.F("txtBCount", n) + BookTests.Save);
            // The list opens filtered by its batch (a parameterised query); its export runs it with that parameter.
            ISheet sheet = Export(c, BookTests.B + "extbookoutmaindetaillist.aspx?bsid1=" + bsid);
            // Row 0 is the header, so LastRowNum 2 means exactly the two books added for this
            // batch and no others.
            Assert.AreEqual("ISBN书号", Cell(sheet, 0, 2));
            Assert.AreEqual(2, sheet.LastRowNum);
            Assert.AreNotEqual(-1, RowOf(sheet, 2, "97" + run + "1"));
            Assert.AreNotEqual(-1, RowOf(sheet, 2, "97" + run + "2"));
        }

        [Test]
        public void ExportReadsKeysInEachFormThePagesWriteThem()
        {
            var c = Site.SignedIn();
            string run = Run();
            // [WorkName] ^^-separated
            Site.Submit(c, "/admin/work/workmanager.aspx", "txtWorkName=w" + run + "&drpBITypeID=01&drpSITypeID=0101&drpEvalID=010101&txtEvalue=5&drpWorkState=1&txtEvalInfo=i&txtPUserID=admin&txtPFUserID=admin&btnSubmit=save");
            ISheet work = Export(c, "/admin/work/worklist.aspx", "txtWorkName=w" + run + "&btnSearch=q");
            Assert.AreEqual("团队名称", Cell(work, 0, 0));
            Assert.AreNotEqual(-1, RowOf(work, 0, "w" + run));
            // a title list whose first entry names the sheet
            Site.Submit(c, "/admin/work/workscoregrademanager.aspx", "txtSGName=g" + run + "&txtShowID=1&btnSubmit=save");
            ISheet grade = Export(c, "/admin/work/workscoregradelist.aspx", "txtSGName=g" + run + "&btnSearch=q");
            Assert.AreEqual("评分等级", grade.SheetName);
            Assert.AreEqual("SGName", Cell(grade, 0, 1));
            Assert.AreNotEqual(-1, RowOf(grade, 1, "g" + run));
            // [iID] as ID
            Site.Submit(c, "/admin/extexam/extexamtypemanager.aspx", "txtTID=t" + run + "&txtTName=t" + run + "&txtIsShow=1&btnSubmit=ok");
            // The id is read before the export so that the exported ID column can be compared with
            // what the save stored.
            string id = Scalar("select iID from TB_ExtExamType where sTID=@v", "t" + run);
            ISheet type = Export(c, "/admin/extexam/extexamtypelist.aspx", "txtTName=t" + run + "&btnSearch=q");
            Assert.AreEqual("ID", Cell(type, 0, 1));
            // RowOf finds the row whose column 0 equals the id, and column 1 of that row must hold
            // the same id.
            Assert.AreEqual(id, Cell(type, RowOf(type, 0, id), 1));
            // titles joined with [&N]
            ISheet good = Export(c, "/admin/workflow/extgoodstudentauditinglist.aspx");
            Assert.AreEqual("班级名称", Cell(good, 0, 1));
            // #-separated
            ISheet bak = Export(c, "/admin/analysis/scorebakdatelist.aspx");
            Assert.AreEqual("所属部门", Cell(bak, 0, 1));
            // A header at column 24 shows that the whole #-separated title list was split into
            // columns.
            Assert.AreEqual("时间", Cell(bak, 0, 24));
        }

        [Test]
        public void ListKeepingItsSqlUnderItsOwnNameExportsIt()
        {
            var c = Site.SignedIn();
            string sort = "S" + Run();
            Exam2Tests.AddQuestion(c, sort, "q-" + sort);
            // The sort key in the query string picks the question just added, so the picker has at
            // least one row to export.
            string path = "/admin/extexam/extexamdatalistselect.aspx?DJXTKEY=" + sort, name;
            HttpStatusCode status;
            // This page exports through LnkBExcelDataQx rather than LnkBExcel.
            byte[] file = Download(c, path, Site.Get(path, c, out status), "&__EVENTTARGET=LnkBExcelDataQx&__EVENTARGUMENT=", out name);
            // LastRowNum above 0 means at least one data row below the header.
            Assert.Greater(WorkbookFactory.Create(new MemoryStream(file)).GetSheetAt(0).LastRowNum, 0, "the picker's question rows (ViewState sSQLW)");
        }

        [Test]
        public void ListOfMoreThan256ColumnsExportsItsWorkbook()
        {
            var c = Site.SignedIn();
            HttpStatusCode status;
            const string path = "/admin/extreg/extstudentregistrationlist.aspx";
            string html = Site.Get(path, c, out status), name;
            byte[] file = Download(c, path, html, "&__EVENTTARGET=LnkBExcel&__EVENTARGUMENT=", out name);
            // More columns than the 256 an .xls sheet can hold, so the file comes back as .xlsx.
            StringAssert.EndsWith(".xlsx", name);
            IRow head = WorkbookFactory.Create(new MemoryStream(file)).GetSheetAt(0).GetRow(0);
            // LastCellNum is one past the last cell index, so 293 means header cells 0 to 292.
            Assert.AreEqual(293, head.LastCellNum);
            Assert.AreEqual("出生日期", head.GetCell(0).ToString());
        }

        [Test]
        public void EditedChoiceQuestionKeepsItsAnswer()
        {
            var c = Site.SignedIn();
            string run = Run();
            const string manager = "/admin/extexam/extexamdatamanager.aspx";
            // Adds the choice-question type only when it is absent, so repeated runs add no
            // duplicates.
            if (Scalar("select count(*) from TB_ExtExamType where sTID=@v", "STCode.EXTXZT") == "0")
                Site.Submit(c, "/admin/extexam/extexamtypemanager.aspx", "txtTID=STCode.EXTXZT&txtTName=" + Uri.EscapeDataString("选择题") + "&txtIsShow=1&btnSubmit=ok");
            string fields = "txtSID=S" + run + "&txtShowID=1&txtDAsk=A&drpEnableState=1&drpTID=STCode.EXTXZT&drpDGrade=1&drpDNumber=3";
            HttpStatusCode status;
            // The first post raises a drpDNumber change event, and the save below is then posted
            // from the form that this change returns.
            string form = Site.Post(manager, Site.Hidden(Site.Get(manager, c, out status)) + fields + "&txtDTitle=q" + run + "&__EVENTTARGET=drpDNumber&__EVENTARGUMENT=", c, out status);
            Site.Post(manager, Site.Hidden(form) + fields + "&txtDTitle=q" + run + "&radDAnswer=B&btnSubmit=ok", c, out status);
            string id = Scalar("select iID from TB_ExtExamData where sDTitle=@v", "q" + run);
            Assert.AreEqual("B", Scalar("select sDAnswer from TB_ExtExamData where iID=@v", id));

            string edit = Site.Get(manager + "?iID=" + id, c, out status);
            // Either attribute order counts as option B rendered checked.
            StringAssert.IsMatch("value=\"B\" checked=\"checked\"|checked=\"checked\" value=\"B\"", edit);
            // Reads the option count the edit form shows selected, so the save posts that value
            // back rather than assuming 3.
            string shown = Regex.Match(edit, "name=\"drpDNumber\"[\\s\\S]*?selected=\"selected\" value=\"(\\d)\"").Groups[1].Value;
            Site.Post(manager + "?iID=" + id, Site.Hidden(edit) + fields.Replace("drpDNumber=3", "drpDNumber=" + shown) + "&txtDTitle=r" + run + "&radDAnswer=B&btnSubmit=ok", c, out status);
            // Title and answer are joined with || in one query, checking that the edit changed the
            // title and kept B.
            Assert.AreEqual("r" + run + "|B", Scalar("select sDTitle || '|' || sDAnswer from TB_ExtExamData where iID=@v", id));
        }

        /// <summary>An upload to the editor's upload page as the editor sends it; the answer read in the charset it declares.</summary>
        internal static string Upload(CookieContainer c, string fileName, string text, out string contentType)
        {
            // The boundary carries a run string, so it is unlikely to occur inside the file text.
            string b = "----fw" + Run();
            // One multipart part built by hand: the boundary line, the part headers, a blank line,
            // the text, then the closing boundary ending in --.
            byte[] body = Encoding.UTF8.GetBytes("--" + b + "\r\nContent-Disposition: form-data; name=\"skyupfile\"; filename=\"" + fileName
                + "\"\r\nContent-Type: text/plain\r\n\r\n" + text + "\r\n--" + b + "--\r\n");
            var r = (HttpWebRequest)WebRequest.Create(Site.Url + "/kindeditor/skyupload.aspx");
            r.CookieContainer = c; r.Method = "POST"; r.ContentType = "multipart/form-data; boundary=" + b;
            using (var s = r.GetRequestStream()) s.Write(body, 0, body.Length);
            using (var resp = (HttpWebResponse)r.GetResponse())
            using (var ms = new MemoryStream())
            {
                resp.GetResponseStream().CopyTo(ms);
                contentType = resp.ContentType;
                // Takes the charset from the Content-Type; for example, "text/html;
                // charset=gb2312" gives gb2312, and without one the body is decoded as UTF-8.
                string charset = Regex.Match(contentType, "charset=([\\w-]+)").Groups[1].Value;
                return Encoding.GetEncoding(charset == "" ? "utf-8" : charset).GetString(ms.ToArray());
            }
        }

        [Test]
        public void VisitorWithoutSignInGetsTheUploadsOwnMessageAndPagesSendHimToSignIn()
        {
            string type;
            // A new cookie container carries no sign-in, so the upload answers with its own
            // message rather than the sign-in page.
            StringAssert.Contains("-1*没有登录不能使用工具", Upload(new CookieContainer(), "v.txt", "x", out type));
            HttpStatusCode status;
            StringAssert.Contains("id=\"login\"", Site.Get("/admin/work/worklist.aspx", new CookieContainer(), out status));
        }

        [Test]
        public void UploadAnswersInTheCharsetItDeclares()
        {
            string type, run = Run();
            string answer = Upload(Site.SignedIn(), "课件" + run + ".txt", "x", out type);
            StringAssert.Contains("gb2312", type);
            // The answer gives the stored path and then the original name, each followed by *.
            StringAssert.Contains("/Extend/1/admin/课件" + run + ".txt*课件" + run + ".txt*", answer);
            StringAssert.Contains("很不错！上传成功", answer);
        }

        [Test]
        public void BoxesThePageUnlocksAfterMakingAllReadOnlyTakeTyping()
        {
            HttpStatusCode status;
            string html = Site.Get("/admin/extgx/extstudentchangestatemanager.aspx", Site.SignedIn(), out status);
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            // txtUserName must stay read-only while the two boxes below must not be; ToLower makes
            // that check ignore case.
            StringAssert.IsMatch("<input[^>]*name=\"txtUserName\"[^>]*readonly", html);
            foreach (string box in new[] { "txtSkyNote", "txtBNumber" })
            {
                // Matches input and textarea tags alike, since a box may render as either.
                Match tag = Regex.Match(html, "<(input|textarea)[^>]*name=\"" + box + "\"[^>]*>");
                Assert.IsTrue(tag.Success, box);
                StringAssert.DoesNotContain("readonly", tag.Value.ToLower(), box);
            }
        }

        [Test]
        public void WordExportPrintsDatesInChinese()
        {
            CookieContainer cookies = Site.SignedIn();
            string id = "k" + Run();
            Site.Submit(cookies, "/admin/extjob/extregcertificatemanager.aspx", "txtUserName=" + id + "&txtUserID=" + id + "&txtCName=Corp&txtRCNumber=N" + id + "&txtStartDate=2026-03-01&txtEndDate=2026-06-30&btnSubmit=x");
            string cert = Scalar("SELECT iID FROM TB_ExtRegCertificate WHERE sUserID=@v", id);
            // The document is checked as plain text: the start date must appear in Chinese form
            // and no English month name may occur.
            string doc = Job3Tests.WordText(cookies, "/admin/extjob/extregcertificateexport.aspx?skyID=" + cert);
            StringAssert.Contains("2026年3月1日", doc);
            StringAssert.DoesNotContain("March", doc);
        }

        [Test]
        public void HostRefusesWhatAspNetNeverServes()
        {
            HttpStatusCode status;
            var none = new CookieContainer();
            // A request without cookies shows what the host answers anyone: 403 for the config and
            // user-control files, and 404 for the bin folder.
            Site.Get("/Web.config", none, out status);
            Assert.AreEqual(HttpStatusCode.Forbidden, status);
            Site.Get("/admin/extbook/extbooksum.ascx", none, out status);
            Assert.AreEqual(HttpStatusCode.Forbidden, status);
            Site.Get("/bin/Us.FrameWork.dll", none, out status);
            Assert.AreEqual(HttpStatusCode.NotFound, status);
        }

        [Test]
        public void MessagesShowLineBreaksAndTheTextOfMarkupAsABrowserDoes()
        {
            var c = Site.SignedIn();
            string saved = Site.Submit(c, "/admin/work/workmanager.aspx", "txtWorkName=m" + Run() + "&drpBITypeID=01&drpSITypeID=0101&drpEvalID=010101&txtEvalue=5&drpWorkState=1&txtEvalInfo=i&txtPUserID=admin&txtPFUserID=admin&btnSubmit=save");
            // The success alert keeps its line break as an escaped \n inside the script string.
            StringAssert.Contains("sucess!\\n');", saved);

            string run = Run();
            // The row is inserted directly so the list has a known id to delete.
            Sql("insert into TB_Auto_Configuration (sCName, sCSName) values (@p0, 'x')", "D" + run);
            string id = Scalar("select iID from TB_Auto_Configuration where sCName=@v", "D" + run);
            HttpStatusCode s;
            string page = Site.Get("/admin/auto/list.aspx", c, out s);
            // Finds the grid's delete checkbox for this id; its generated name holds the row's
            // control index, so it is read from the page rather than built.
            var box = Regex.Match(page, "name=\"(gvList\\$ctl\\d+\\$iDeleteList)\" id=\"[^\"]*\" type=\"checkbox\" value=\"" + id + "\"");
            // The checkbox name is escaped like the event target, whose $ is sent as %24.
            string deleted = Site.Post("/admin/auto/list.aspx", Site.Hidden(page) + Uri.EscapeDataString(box.Groups[1].Value) + "=" + id + "&__EVENTTARGET=SearchControl2%24lnkbButton&__EVENTARGUMENT=", c, out s);
            StringAssert.Contains("alert('删除成功 ');", deleted);
        }
        /// <summary>A 005 export page created behind its licence check (SkyIsGoFunction in Page_Load), its export chosen and submitted: its sheet.</summary>
        static ISheet ExportBehind<T>(string path) where T : System.Web.UI.Page, new()
        {
            // Checking radOutput before calling the click handler selects the export; no HTTP
            // request is made, and the workbook is read from the bytes the page wrote.
            T page = Behind.Open<T>(path);
            Behind.Control<System.Web.UI.WebControls.RadioButton>(page, "radOutput").Checked = true;
            Behind.Call(page, "btnSubmit_Click");
            return WorkbookFactory.Create(new MemoryStream(Behind.Bytes(page))).GetSheetAt(0);
        }

        [Test]
        public void WorkPlanExportBehindTheLicenceCheckListsThisMonthsPlans()
        {
            string plan = "p" + Run();
            HttpStatusCode status;
            // Over HTTP the export page answers with its unregistered-module text, so its sheet is
            // reached only through ExportBehind.
            StringAssert.Contains("模块未注册", Site.Get("/admin/export/exportworkplan.aspx", Site.SignedIn(), out status));
            Site.Submit(Site.SignedIn(), "/admin/work/workplanmanager.aspx", "drpWPType=1&txtUserID=admin&txtPName=" + plan + "&txtPRate=0.5&txtPScore=8&btnSubmit=save");
            ISheet sheet = ExportBehind<LanviRen.admin.export.exportworkplan>("/admin/export/exportworkplan.aspx");
            Assert.AreEqual("工作项目", Cell(sheet, 0, 3));
            int row = RowOf(sheet, 3, plan);
            Assert.AreNotEqual(-1, row);
            // Column 7 of the plan's row holds the score 8 sent as txtPScore.
            Assert.AreEqual("8", Cell(sheet, row, 7));
        }

        [Test]
        public void WorkDailyExportBehindTheLicenceCheckListsTodaysEntries()
        {
            string name = "wd" + Run();
            // drpDateID is the current month as yyyy-MM, which the export shows back in column 0
            // of the entry's row.
            Site.Submit(Site.SignedIn(), "/admin/workdaily/workdailymanager.aspx?actiontype=edit", "txtPUserName=a&txtPUserID=admin&txtPFUserName=a&txtPFUserID=admin&drpBITypeID=01&drpSITypeID=0101&drpEvalID=010101"
                + "&txtWorkName=" + name + "&txtWorkInfo=c" + name + "&txtReasonDesc=r" + name + "&txtEvalue=8&drpDateID=" + DateTime.Now.ToString("yyyy-MM") + "&txtPFDate=2026-01-01&drpWorkState=1&txtFUserName=f" + name
                + "&txtFUserID=admin&txtEvalInfo=i&txtEvalAddr=a&btnSubmit=save");
            ISheet sheet = ExportBehind<LanviRen.admin.export.exportworkdaily>("/admin/export/exportworkdaily.aspx");
            Assert.AreEqual("姓名", Cell(sheet, 0, 1));
            int row = RowOf(sheet, 1, "f" + name);
            Assert.AreNotEqual(-1, row);
            Assert.AreEqual(DateTime.Now.ToString("yyyy-MM"), Cell(sheet, row, 0));
            // Checks both headers and the entry's content and reason in one string, so a failure
            // shows all four at once.
            Assert.AreEqual("工作内容|原因说明|c" + name + "|r" + name, Cell(sheet, 0, 2) + "|" + Cell(sheet, 0, 3) + "|" + Cell(sheet, row, 2) + "|" + Cell(sheet, row, 3));
        }
    }
}
