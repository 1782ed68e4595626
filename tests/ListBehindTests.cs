/*
 * Tests delete and Excel export on list pages that stop at the module-licence check over HTTP.
 * Each page is built in-process, marked as a postback and run through Page_Load, so the keys the
 * handlers read are set. Open gives each repeater a template with a ticked chkSkyChoose box whose
 * ToolTip is the row's iID, and StudentList adds key, tick-box and 修改 columns to GridView student
 * lists before searching. Bound runs BindRepeater and counts the items, Click calls the shared
 * SkyLnkBAMD_Click handler, and Workbook reads the export through TrainBehindTests.
 */
using System;
using System.Data;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using NPOI.SS.UserModel;
using NUnit.Framework;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>
    /// The 删除 and 导出 of lists behind the module-licence check (SkyIsGoFunction, "模块未注册" over HTTP): each test
    /// begins behind the check, on the page as its buttons post back (Page_Load sets the page's table and export keys
    /// and skips its first-load block with the check), on rows made through the pages that write them.
    /// </summary>
    public class ListBehindTests
    {
        static string NewID() { return "v" + Guid.NewGuid().ToString("N").Substring(0, 9); }

        /// <summary>A row's tick box (chkSkyChoose, its ToolTip the row's key), ticked, as the list's markup has it.</summary>
        class Ticked : ITemplate
        {
            /// <summary>
            /// The data field whose value becomes each box's ToolTip.
            /// </summary>
            readonly string key;
            public Ticked(string key) { this.key = key; }
            public void InstantiateIn(Control row)
            {
                var box = new CheckBox { ID = "chkSkyChoose", Checked = true };
                // The ToolTip is set at data binding from the row's data item, so it is filled
                // only once the list is bound.
                box.DataBinding += (s, e) => box.ToolTip = Convert.ToString(DataBinder.Eval(((IDataItemContainer)box.NamingContainer).DataItem, key));
                row.Controls.Add(box);
            }
        }

        /// <summary>The page posted back, its empty drop-downs holding an empty choice, its list's rows ticked by iID.</summary>
        static T Open<T>(string path) where T : Page, new()
        {
            T p = Behind.Open<T>(path);
            // Only the direct children of the page's first control are touched. Empty drop-downs
            // get an item with empty text and value, and every repeater gets the ticking template.
            foreach (Control c in p.Controls[0].Controls)
                if (c is DropDownList && ((DropDownList)c).Items.Count == 0) ((DropDownList)c).Items.Add(new ListItem("", ""));
                else if (c is Repeater) ((Repeater)c).ItemTemplate = new Ticked("iID");
            // The postback flag is set before Page_Load, so Page_Load skips its first-load block
            // and only sets the page's table and export keys.
            Behind.PostBack(p);
            Behind.Call(p, "Page_Load");
            return p;
        }

        static int Bound(Page p)
        {
            Behind.Call(p, "BindRepeater");
            // Counts the repeater's items after binding, which are the rows shown, each one
            // ticked.
            return Behind.Control<Repeater>(p, "rptInfo").Items.Count;
        }

        /// <summary>
        /// Calls the shared handler with a LinkButton whose ID names the button, LnkBExcel or
        /// LnkBDelete.
        /// </summary>
        static void Click(Page p, string button) { Behind.Call(p, "SkyLnkBAMD_Click", new LinkButton { ID = button }, EventArgs.Empty); }

        static string[] Workbook(Page p) { return TrainBehindTests.Workbook(p); }

        /// <summary>A 005 student list (GridView gvInfo) with its markup's key column, tick box and 修改 link, searched.</summary>
        static T StudentList<T>(string path, string key, string box, string text) where T : Page, new()
        {
            T p = Behind.Open<T>(path);
            // Reflection finds which of these drop-downs the page class declares as instance
            // non-public fields, and only those get a 0 item, so one list of names serves pages
            // with different filters.
            foreach (string drp in new[] { "drpSkyDID", "drpSkyPID", "drpSkyCID", "drpSState", "drpSGrade", "drpSIsPayment", "drpSZhuce" })
                if (typeof(T).GetField(drp, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null)
                    Behind.Control<DropDownList>(p, drp).Items.Add("0");
            if (typeof(T) == typeof(LanviRen.admin.student.newstudentsearchlist)) Behind.Control<DropDownList>(p, "drpUState2013").Items.Add("");
            var gv = Behind.Control<GridView>(p, "gvInfo");
            // Columns are added by hand: the key as 编号, a ticked box keyed on the same field, and
            // a 修改 link button with the edit command.
            gv.AutoGenerateColumns = false;
            gv.Columns.Add(new BoundField { DataField = key, HeaderText = "编号" });
            gv.Columns.Add(new TemplateField { ItemTemplate = new Ticked(key) });
            gv.Columns.Add(new ButtonField { ButtonType = ButtonType.Link, CommandName = "edit", Text = "修改" });
            // The postback and Page_Load run after the columns exist; then the search box is typed
            // and BtnSearch is called. Exactly one row must match, and the page type names any
            // failure.
            Behind.PostBack(p);
            Behind.Call(p, "Page_Load");
            Behind.Type(p, box, text);
            Behind.Call(p, "BtnSearch");
            Assert.AreEqual(1, gv.Rows.Count, typeof(T).Name);
            return p;
        }

        [Test]
        public void StudentListsExportTheirRowsAndDeleteTheTickedStudent()
        {
            // bID is kept because the nk list's export is checked for it, while that list is
            // searched by the name n plus b.
            string a = NewID(), b = NewID(), bID = AdminBehindTests.AddStudent(b);
            AdminBehindTests.AddStudent(a);
            const string search = "/admin/student/newstudentsearchlist.aspx", nk = "/admin/student/studentlistnk.aspx";
            var p = StudentList<LanviRen.admin.student.newstudentsearchlist>(search, "stuid", "txtID", a);
            Click(p, "LnkBExcel");
            // The export is read from the page output, and it must hold the ID as a table cell.
            StringAssert.Contains("<td>" + a + "</td>", Behind.Output(p));
            var q = StudentList<LanviRen.admin.student.studentlistnk>(nk, "UID", "txtName", "n" + b);
            Click(q, "LnkBExcel");
            StringAssert.Contains("<td>" + bID + "</td>", Behind.Output(q));

            // Each delete runs on a newly built and searched list, so the single row found is the
            // one ticked, and the student row must then be gone.
            Click(StudentList<LanviRen.admin.student.newstudentsearchlist>(search, "stuid", "txtID", a), "LnkBDelete");
            Assert.AreEqual("", Scalar("select iID from SkyStudent where sUserID=@v", a));
            Click(StudentList<LanviRen.admin.student.studentlistnk>(nk, "UID", "txtName", "n" + b), "LnkBDelete");
            Assert.AreEqual("", Scalar("select iID from SkyStudent where sUserID=@v", b));
        }

        [Test]
        public void JobListsExportTheirRowsAndDeleteTheTickedRows()
        {
            // An offer, a résumé of admin and an application to the offer give each of the four
            // lists one row to find.
            string name = NewID(), company = JobBehindTests.AddCompany("c" + name), offer = JobBehindTests.AddOffer(name, company);
            JobBehindTests.AddProfile(name);
            StringAssert.Contains("投递简历成功", Site.Submit(Site.SignedIn(), "/admin/extjob/extjobofferssearchmanager.aspx?id=" + offer, "btnSubmit=x"));
            const string path = "/admin/extjob/";
            // Each factory opens a fresh page and types its filter, so a list can be rebuilt after
            // a delete and counted again.
            Func<LanviRen.Extend.admin.extjob.extworkintentlist> intents = () => { var p = Open<LanviRen.Extend.admin.extjob.extworkintentlist>(path + "extworkintentlist.aspx"); Behind.Type(p, "txtJID", offer); return p; };
            Func<LanviRen.Extend.admin.extjob.extstudentprofilelist> profiles = () => { var p = Open<LanviRen.Extend.admin.extjob.extstudentprofilelist>(path + "extstudentprofilelist.aspx"); Behind.Type(p, "txtUserID", "admin"); Behind.Type(p, "txtUserName", name); return p; };
            Func<LanviRen.Extend.admin.extjob.extjobofferssearchlist> offers = () => { var p = Open<LanviRen.Extend.admin.extjob.extjobofferssearchlist>(path + "extjobofferssearchlist.aspx"); Behind.Type(p, "txtOName", name); Behind.Type(p, "txtCID", company); return p; };
            Func<LanviRen.Extend.admin.extjob.extjobcompanylist> companies = () => { var p = Open<LanviRen.Extend.admin.extjob.extjobcompanylist>(path + "extjobcompanylist.aspx"); Behind.Type(p, "txtCName", "c" + name); return p; };

            // The exports: the student and state of an application, the résumé's student, the offer's state and dates.
            Page list = intents(); Bound(list); Click(list, "LnkBExcel");
            // Entry 0 holds the titles and entry 1 the first listed row, as the sum test below
            // counts them.
            StringAssert.Contains("|admin|系统管理员|", Workbook(list)[1]);
            list = profiles(); Bound(list); Click(list, "LnkBExcel");
            StringAssert.StartsWith("admin|" + name + "|", Workbook(list)[1]);
            list = offers(); Bound(list); Click(list, "LnkBExcel");
            StringAssert.Contains("|正在招聘|20200101|20991231|", Workbook(list)[1]);

            // Each list must bind exactly one row, delete it when ticked, and bind none when it is
            // opened again; the page type names any failure.
            foreach (Func<Page> open in new Func<Page>[] { intents, profiles, offers, companies })
            {
                Page p = open();
                Assert.AreEqual(1, Bound(p), p.GetType().Name);
                Click(p, "LnkBDelete");
                Assert.AreEqual(0, Bound(open()), p.GetType().Name);
            }
        }

        [Test]
        public void ScoreSearchExportGivesTheTitlesOfItsList()
        {
            var p = Open<LanviRen.Extend.admin.extxjty.scorestudentsearch>("/admin/extxjty/scorestudentsearch.aspx");
            Assert.AreEqual(0, Bound(p), "nothing writes SkySubjectScore");
            // Even with no rows, the export must begin with its title cells.
            Click(p, "LnkBExcel");
            StringAssert.StartsWith("成绩|", Workbook(p)[0]);
        }

        [Test]
        public void BookSumsExportTheirTitlesAndARowForEachListedRow()
        {
            // A fresh ISBN from BookTests.Run, stocked in through BookTests.StockIn.
            string isbn = "978" + BookTests.Run();
            BookTests.StockIn(Site.SignedIn(), isbn, "10", "10");
            foreach (string sum in new[] { "extbooksumbyclass", "extbooksumbyfessional", "extbooksumbydepartment" })
            {
                Page p = sum == "extbooksumbyclass" ? Open<LanviRen.Extend.admin.extbook.extbooksumbyclass>(BookTests.B + sum + ".aspx")
                    : sum == "extbooksumbyfessional" ? (Page)Open<LanviRen.Extend.admin.extbook.extbooksumbyfessional>(BookTests.B + sum + ".aspx")
                    : Open<LanviRen.Extend.admin.extbook.extbooksumbydepartment>(BookTests.B + sum + ".aspx");
                Behind.Control<Us.FrameWork.UsChart>(p, "UsChart1").Visible = false;
                if (sum != "extbooksumbydepartment") Behind.Control<DropDownList>(p, "drpSkyDID").Items[0].Value = isbn; // the ISBN filter
                // The row count is taken before the export, so the workbook can be held to one
                // title row plus one line per listed row.
                int rows = Bound(p);
                Click(p, "LnkBExcel");
                string[] book = Workbook(p);
                // The title row is matched as a whole, and its second cell may vary from page to
                // page.
                StringAssert.IsMatch("^按(专业|院系)分类统计\\|[^|]+\\|类型\\|入库量\\|出库量\\|余量$", book[0], sum);
                Assert.AreEqual(rows + 1, book.Length, sum);
            }
        }

        [Test]
        public void RegistrationAdminListDeletesTheTickedRegistration()
        {
            string name = NewID();
            // Made over HTTP so the admin list has a row to find by the fresh name.
            StringAssert.Contains("添加学生报名情况成功", Site.Submit(Site.SignedIn(), "/admin/extreg/extstudentregistrationmanager.aspx", "txtUserName=" + name + "&txtsInd=1" + name + "&drpSkyDID=01&btnSubmit=save"));
            var p = Open<LanviRen.Extend.admin.extreg.extstudentregistrationadminlist>("/admin/extreg/extstudentregistrationadminlist.aspx");
            Behind.Type(p, "txtUserName", name);
            Assert.AreEqual(1, Bound(p));
            Click(p, "LnkBDelete");
            Assert.AreEqual("", Scalar("select iID from TB_ExtStudentRegistration where sUserName=@v", name));
        }

        [Test]
        public void RegistrationSumsExportTheirTitlesAndARowForEachListedRow()
        {
            string dept = NewID(); // a department under a company (tables nothing in the ten parts writes), as RegTests' sum test
            // The same fresh value is the key and the name of the department, the company and the
            // platform type, which ties the three rows together.
            Scalar("insert into SkyDepartment (sSkyDID, sSkyDName, sSkyCID) values (@v, @v, @v)", dept);
            Scalar("insert into SkyCompany (sSkyCID, sSkyCName, sPlType) values (@v, @v, @v)", dept);
            Scalar("insert into TB_ExtPlatformType (sPlType, sPlTypeName) values (@v, @v)", dept);
            StringAssert.Contains("添加学生报名情况成功", Site.Submit(Site.SignedIn(), "/admin/extreg/extstudentregistrationmanager.aspx", "txtUserName=" + dept + "&txtsInd=2" + dept + "&drpSkyDID=" + dept + "&btnSubmit=save"));
            const string path = "/admin/extreg/";
            foreach (string sum in new[] { "extstudentregistrationsum", "extstudentregistrationsumfessional", "extstudentregistrationsumclass" })
            {
                Page p = sum == "extstudentregistrationsum" ? Open<LanviRen.Extend.admin.extreg.extstudentregistrationsum>(path + sum + ".aspx")
                    : sum == "extstudentregistrationsumclass" ? (Page)Open<LanviRen.Extend.admin.extreg.extstudentregistrationsumclass>(path + sum + ".aspx")
                    : Open<LanviRen.Extend.admin.extreg.extstudentregistrationsumfessional>(path + sum + ".aspx");
                Behind.Control<Us.FrameWork.UsChart>(p, "UsChart1").Visible = false;
                int rows = Bound(p);
                // Each sum must list exactly one row for the new department, found in the bound
                // DataTable by sUserName, which holds the department value.
                Assert.AreEqual(1, ((DataTable)Behind.Control<Repeater>(p, "rptInfo").DataSource).Select("sUserName='" + dept + "'").Length, sum);
                Click(p, "LnkBExcel");
                string[] book = Workbook(p);
                // The first sum's titles begin with its professional columns, and the class and
                // fessional sums begin with the organisation and project columns.
                StringAssert.StartsWith(sum == "extstudentregistrationsum" ? "专业代码|专业|系|学院|" : "机构ID|机构名称|项目编号|项目名称|", book[0], sum);
                Assert.AreEqual(rows + 1, book.Length, sum);
                if (sum != "extstudentregistrationsum") Assert.Contains(dept + new string('|', book[0].Split('|').Length - 1), book, sum); // the department; the other keys name columns the sums do not select
            }
        }
    }
}
