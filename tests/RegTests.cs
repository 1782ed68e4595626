/*
 * Tests the student registration screens in two ways. Some tests make HTTP requests to the running
 * site through Site. Others create the pages' code-behind classes in-process through Behind, fill
 * their controls and call their methods by name. Add posts the manager form and reads the new
 * row's iID back by its unique name, and later steps use that key to reach the same registration.
 * Names and identity numbers join a per-test prefix to the class's run tag, so each test finds
 * only its own row.
 */
using System;
using System.IO;
using System.Net;
using System.Web.UI;
using System.Web.UI.WebControls;
using NPOI.HSSF.UserModel;
using NUnit.Framework;
using LanviRen.Extend.admin.extreg;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>Student registration (extreg): the manager, its ajax checks and the Word export, through the running pages.</summary>
    [TestFixture]
    public class RegTests
    {
        /// <summary>
        /// Set once for the fixture; each test prefixes it differently so names and numbers don't
        /// collide.
        /// </summary>
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);
        const string Manager = "/admin/extreg/extstudentregistrationmanager.aspx";

        static string Ajax(CookieContainer cookies, string query)
        {
            HttpStatusCode status;
            string reply = Site.Get("/admin/extreg/extstudentregistrationajax.aspx?" + query, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, reply);
            // Trimmed because callers compare only the first characters of the reply with
            // StartsWith.
            return reply.Trim();
        }

        /// <summary>Adds a registration with the given name and identity number (and other form fields); returns its key.</summary>
        static string Add(CookieContainer cookies, string name, string ind, string fields = "")
        {
            // Extra fields are appended as raw url-encoded pairs, so each must start with &. The
            // key is then looked up by name, so names must be unique.
            StringAssert.Contains("添加学生报名情况成功", Site.Submit(cookies, Manager, "txtUserName=" + name + "&txtsInd=" + ind + fields + "&btnSubmit=save"));
            return Scalar("select iID from TB_ExtStudentRegistration where sUserName=@v", name);
        }

        [Test]
        public void ManagerAddsRegistrationsWithTheirOwnNumbersAndEdits()
        {
            var cookies = Site.SignedIn();
            // Two adds in a row must each get a generated sUserID starting with SR, and the two
            // must differ; a new row starts in state 0.
            string one = Add(cookies, "ga" + Run, "1" + Run), two = Add(cookies, "gb" + Run, "2" + Run);
            string u1 = Scalar("select sUserID from TB_ExtStudentRegistration where iID=@v", one);
            StringAssert.StartsWith("SR", u1);
            Assert.AreNotEqual(u1, Scalar("select sUserID from TB_ExtStudentRegistration where iID=@v", two));
            Assert.AreEqual("0", Scalar("select sExtRegState from TB_ExtStudentRegistration where iID=@v", one));
            // Posting to the manager with ?iID= edits that row instead of adding one, and answers
            // a different message.
            StringAssert.Contains("修改学生报名情况成功", Site.Submit(cookies, Manager + "?iID=" + one, "txtUserName=gx" + Run + "&txtsInd=1" + Run + "&btnSubmit=save"));
            Assert.AreEqual("gx" + Run, Scalar("select sUserName from TB_ExtStudentRegistration where iID=@v", one));
        }

        [Test]
        public void AjaxTellsWhetherAStudentNumberIsTakenAndProposesTheNextOne()
        {
            var cookies = Site.SignedIn();
            string id = Add(cookies, "gc" + Run, "3" + Run);
            string user = Scalar("select sUserID from TB_ExtStudentRegistration where iID=@v", id);
            // skydeptclass answers 1 for a student number already in use and 0 for one no row has.
            StringAssert.StartsWith("1", Ajax(cookies, "ssky=skydeptclass&sid=" + user));
            StringAssert.StartsWith("0", Ajax(cookies, "ssky=skydeptclass&sid=none" + Run));
            // skyuserid proposes the next number for a prefix: with no row under K and the run tag
            // yet, it answers that prefix followed by 01.
            StringAssert.StartsWith("K" + Run + "01", Ajax(cookies, "ssky=skyuserid&sid=K" + Run));
            StringAssert.StartsWith("0", Ajax(cookies, "ssky=skysinds&sid=K" + Run + "&Code=c" + Run));
        }

        [Test]
        public void FormKeepsItsFieldsAndTheWordExportShowsTheHomeAddress()
        {
            var cookies = Site.SignedIn();
            // txtSFAddr is sent url-encoded, and the checks below expect its decoded text back.
            string id = Add(cookies, "gd" + Run, "4" + Run, "&drpSkyDID=01&txtSFAddr=%E5%8C%97%E4%BA%AC" + Run + "&txtSPTel=t" + Run
                + "&txtSPEmail=e" + Run + "&txtSStudentAdd7=a" + Run + "&txtSBJ3=b" + Run + "&txtSJMoney=m" + Run);
            HttpStatusCode status;
            string form = Site.Get(Manager + "?iID=" + id, cookies, out status);
            // Reopening the manager by iID must fill each text box from the saved row and select
            // department 01 in its drop-down.
            foreach (string v in new[] { "北京" + Run, "t" + Run, "e" + Run, "a" + Run, "b" + Run, "m" + Run })
                StringAssert.Contains("value=\"" + v + "\"", form);
            StringAssert.Contains("<option selected=\"selected\" value=\"01\">", form);

            var request = (HttpWebRequest)WebRequest.Create(Site.Url + "/admin/extreg/extstudentregistrationexport.aspx?id=" + id);
            request.CookieContainer = cookies;
            using (var response = request.GetResponse())
            using (var file = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(file);
                file.Position = 0;
                var doc = new NPOI.XWPF.UserModel.XWPFDocument(file);
                // The address must appear in one of the export's Word tables; their texts are
                // joined so one search covers all of them.
                StringAssert.Contains("北京" + Run, string.Join("|", System.Linq.Enumerable.Select(doc.Tables, t => t.Text)));
            }
        }

        [Test]
        public void RegistrationAddedOnTheManagerIsListed()
        {
            var cookies = Site.SignedIn();
            Add(cookies, "gl" + Run, "5" + Run, "&drpSkyDID=01");
            // The list is searched with the name box and btnSearch; the row must show the name,
            // the identity number and the department's name in adjacent cells.
            string list = Site.Submit(cookies, "/admin/extreg/extstudentregistrationlist.aspx", "txtUserName=gl" + Run + "&btnSearch=x");
            StringAssert.Contains("<td>gl" + Run + "</td><td>5" + Run + "</td><td>默认院系</td>", list);
        }

        /// <summary>A list page of extreg created behind its licence check, its filter lists holding their "all" item.</summary>
        static T List<T>(string path) where T : Page, new()
        {
            var p = Behind.Open<T>(path);
            // Only the direct children of the page's first control are searched, so a drop-down
            // nested deeper would get no empty item.
            foreach (Control c in p.Controls[0].Controls)
                if (c is DropDownList) ((DropDownList)c).Items.Add(new ListItem("", ""));
            return p;
        }

        static object State(Page p, string key)
        {
            // ViewState is not public on Control, so it is read through reflection; bag[key] is
            // null if the key was never set.
            var bag = (StateBag)typeof(Control).GetProperty("ViewState", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(p, null);
            return bag[key];
        }

        [Test]
        public void AdminListBehindTheCheckListsAndExportsTheRegistration()
        {
            // The row is added through the site and then read by the page class in-process, so
            // both must use the same database.
            Add(Site.SignedIn(), "ga" + Run + "x", "6" + Run, "&drpSkyDID=01");
            var p = List<extstudentregistrationadminlist>("/admin/extreg/extstudentregistrationadminlist.aspx");
            Behind.Type(p, "txtUserName", "ga" + Run + "x");
            // BindRepeater is called directly instead of through a page load, and it filters by
            // the text typed into txtUserName.
            Behind.Call(p, "BindRepeater");
            Assert.AreEqual(1, Behind.Control<Repeater>(p, "rptInfo").Items.Count);
            // The Excel link's handler is called with the link as sender, and the workbook it
            // produces is read from Behind.Bytes.
            Behind.Call(p, "SkyLnkBAMD_Click", Behind.Control<LinkButton>(p, "LnkBExcel"), EventArgs.Empty);
            var sheet = new HSSFWorkbook(new MemoryStream(Behind.Bytes(p))).GetSheetAt(0);
            int name = -1;
            // The header row holds column names, so the sUserName column is found by its header;
            // name stays -1 if no header matches.
            for (int c = 0; c < sheet.GetRow(0).LastCellNum; c++) if (sheet.GetRow(0).GetCell(c).ToString() == "sUserName") name = c;
            // Two physical rows are expected: the header and the one registration the name filter
            // leaves.
            Assert.AreEqual(2, sheet.PhysicalNumberOfRows);
            Assert.AreEqual("ga" + Run + "x", sheet.GetRow(1).GetCell(name).ToString());
        }

        [Test]
        public void AuditingListBehindTheCheckRunsItsListOfTheUsersRegistrations()
        {
            var p = List<extstudentregistrationauditinglist>("/admin/extreg/extstudentregistrationauditinglist.aspx");
            Behind.Call(p, "BindRepeater");
            // The auditing list keeps its query in ViewState under UsSQL, and that query must
            // limit sCreateBy to admin.
            StringAssert.Contains("sCreateBy='admin'", (string)State(p, "UsSQL"));
        }

        [Test]
        public void ClassBehindTheCheckOpensTheRegistrationByItsNumber()
        {
            string id = Add(Site.SignedIn(), "gk" + Run, "7" + Run, "&drpSkyDID=01");
            string number = Scalar("select sUserID from TB_ExtStudentRegistration where iID=@v", id);
            // The class page is opened with the generated student number as id, not with the iID.
            var p = Behind.Open<extstudentregistrationclass>("/admin/extreg/extstudentregistrationclass.aspx", "id=" + number);
            // The department drop-down is filled before UsLoadDefault, so the saved department 01
            // can be selected in it.
            Behind.Call(p, "UsToolsInitDepartmentInfo", Behind.Control<DropDownList>(p, "drpSkyDID"));
            Behind.Call(p, "UsLoadDefault");
            Assert.AreEqual("01", Behind.Control<DropDownList>(p, "drpSkyDID").SelectedValue);
            Assert.AreEqual(number, Behind.Control<TextBox>(p, "txtUserID").Text);
            Assert.IsTrue(Behind.Control<Button>(p, "btnSubmit").Enabled);
        }

        [Test]
        public void SumAndMajorSumBehindTheCheckListTheRegistrationUnderItsCompany()
        {
            // A department, a company and a platform type, all keyed with R and the run tag, are
            // inserted with the one value bound to every column, so the registration's department
            // leads to a company named the same.
            Scalar("insert into SkyDepartment (sSkyDID, sSkyDName, sSkyCID) values (@v, @v, @v)", "R" + Run);
            Scalar("insert into SkyCompany (sSkyCID, sSkyCName, sPlType) values (@v, @v, @v)", "R" + Run);
            Scalar("insert into TB_ExtPlatformType (sPlType, sPlTypeName) values (@v, @v)", "R" + Run);
            Add(Site.SignedIn(), "gs" + Run, "8" + Run, "&drpSkyDID=R" + Run);

            var sum = List<extstudentregistrationsum>("/admin/extreg/extstudentregistrationsum.aspx");
            // The chart is hidden before binding, so the check rests on the repeater's data alone.
            Behind.Control<Us.FrameWork.UsChart>(sum, "UsChart1").Visible = false;
            Behind.Type(sum, "txtTrainID", "R" + Run);
            Behind.Call(sum, "BindRepeater");
            var byMajor = List<extstudentregistrationsumfessional>("/admin/extreg/extstudentregistrationsumfessional.aspx");
            Behind.Control<Us.FrameWork.UsChart>(byMajor, "UsChart1").Visible = false;
            // The major page is filtered by setting its department drop-down's first item to the
            // new department; the sum page is filtered through txtTrainID.
            Behind.Control<DropDownList>(byMajor, "drpSkyDID").Items[0].Value = "R" + Run;
            Behind.Call(byMajor, "BindRepeater");
            foreach (Page p in new Page[] { sum, byMajor })
            {
                // Each page's rows are read from the table BindRepeater set as the repeater's
                // DataSource; both must hold the one registration under the new company's name.
                var rows = (System.Data.DataTable)Behind.Control<Repeater>(p, "rptInfo").DataSource;
                Assert.AreEqual(1, rows.Rows.Count, p.GetType().Name);
                Assert.AreEqual("gs" + Run, rows.Rows[0]["sUserName"].ToString());
                Assert.AreEqual("R" + Run, rows.Rows[0]["sSkyCName"].ToString());
            }
        }
    }
}
