/*
 * Exercises employment pages that stop at the module-licence check over HTTP, by building the page
 * classes in-process through Behind and calling their handlers directly. Open builds a page and
 * gives each empty drop-down an empty item. Choose adds a value and selects it, Rows reads the
 * repeater's bound DataTable, and Cells clicks the Excel link and flattens the first sheet to
 * text. AddCompany, AddOffer and AddProfile create the rows that tests here and in other classes
 * build on, and they return the keys. The first test checks that the pages still answer
 * unregistered over HTTP.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Web.UI;
using System.Web.UI.WebControls;
using NUnit.Framework;
using LanviRen.Extend.admin.extjob;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>
    /// The employment jobs behind the module-licence check (SkyIsGoFunction 就业信息系统22): each test begins right after
    /// the check, calling the page's own code that follows it (tests/Behind.cs). Over HTTP these pages answer "模块未注册".
    /// </summary>
    public class JobBehindTests
    {
        /// <summary>
        /// A key made of 'b' plus ten hex digits of a GUID.
        /// </summary>
        static string NewID() { return "b" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        /// <summary>The page, its empty drop-downs given the empty choice the markup starts with.</summary>
        internal static T Open<T>(string page, string query = "") where T : Page, new()
        {
            T p = Behind.Open<T>("/admin/extjob/" + page + ".aspx", query);
            // Only the direct children of the page's first control are checked; each DropDownList
            // with no items gets one empty item, the initial choice the markup has.
            foreach (Control c in p.Controls[0].Controls)
                if (c is DropDownList && ((DropDownList)c).Items.Count == 0) ((DropDownList)c).Items.Add("");
            return p;
        }

        static void Choose(Page p, string drp, string value)
        {
            DropDownList d = Behind.Control<DropDownList>(p, drp);
            // The value is added before it is selected, because SelectedValue must name an item
            // the list holds.
            d.Items.Add(value);
            d.SelectedValue = value;
        }

        static DataTable Rows(Page p)
        {
            // The repeater's DataSource as BindRepeater left it, cast to a DataTable.
            return (DataTable)Behind.Control<Repeater>(p, "rptInfo").DataSource;
        }

        static string Cells(Page p)
        {
            // Calls the shared link handler with a LinkButton whose ID is LnkBExcel as the sender;
            // Behind.Bytes then gives what the page wrote, read here as an .xls workbook.
            Behind.Call(p, "SkyLnkBAMD_Click", new LinkButton { ID = "LnkBExcel" }, EventArgs.Empty);
            var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(new MemoryStream(Behind.Bytes(p))).GetSheetAt(0);
            var text = new System.Text.StringBuilder();
            // Each cell of each non-null row is followed by '|', so a cell that is not the sheet's
            // very first can be matched as |value|.
            for (int i = 0; i <= sheet.LastRowNum; i++)
                if (sheet.GetRow(i) != null) foreach (NPOI.SS.UserModel.ICell cell in sheet.GetRow(i)) text.Append(cell).Append('|');
            return text.ToString();
        }

        /// <summary>An active company, added on its manager page; its iID.</summary>
        internal static string AddCompany(string name)
        {
            // Posted over HTTP with drpActive=1, and the answer must contain 成功. The row is then
            // found by its name, so callers must pass unique names.
            StringAssert.Contains("成功", Site.Submit(Site.SignedIn(), "/admin/extjob/extjobcompanymanager.aspx", "txtCName=" + name + "&txtUserID=" + name + "&drpActive=1&btnSubmit=x"));
            return Scalar("SELECT iID FROM TB_ExtJobCompany WHERE sCName=@v", name);
        }

        /// <summary>A job offer of the company, saved on extjoboffersmanager; its iID.</summary>
        internal static string AddOffer(string name, string company, string sEndDate = "20991231")
        {
            // Filled in-process because the page stops at the licence check over HTTP. The
            // recruiting state, 12 places, a release date and the given end date are set before
            // btnSubmit_Click.
            var p = Open<extjoboffersmanager>("extjoboffersmanager");
            Behind.Type(p, "txtOName", name);
            Choose(p, "drpCID", company);
            Choose(p, "drpWState", "正在招聘");
            Behind.Type(p, "txtRNumber", "12");
            Behind.Type(p, "txtReleaseDate", "20200101");
            Behind.Type(p, "txtEndDate", sEndDate);
            Behind.Call(p, "btnSubmit_Click");
            return Scalar("SELECT iID FROM TB_ExtJobOffers WHERE sOName=@v", name);
        }

        /// <summary>A résumé of the signed-in user (admin), saved on extstudentprofilemanager; its sProID.</summary>
        internal static string AddProfile(string name)
        {
            var p = Open<extstudentprofilemanager>("extstudentprofilemanager");
            Behind.Type(p, "txtProName", name);
            // The résumé belongs to admin, the signed-in user. The fixed trade and the name-tagged
            // address, supplement and self-recommendation let later tests find each field.
            Behind.Type(p, "txtUserID", "admin");
            Behind.Type(p, "txtUserName", name);
            Behind.Type(p, "txtSQZYX", "焊工");
            Behind.Type(p, "txtUserJTDZ", "南京路" + name);
            Behind.Type(p, "txtSStudentAdd30", "补充" + name);
            Behind.Type(p, "txtSZJX", "自荐" + name);
            Behind.Call(p, "btnSubmit_Click");
            return Scalar("SELECT sProID FROM TB_ExtStudentProfile WHERE sProName=@v", name);
        }

        [Test]
        public void ThePagesStillAnswerUnregisteredOverHttp()
        {
            CookieContainer cookies = Site.SignedIn();
            // Each page is requested with iSkyID=1, and the page name is the failure message.
            foreach (string page in new[] { "extjobcompanylist", "extjoboffersmanager", "extjobofferssearchlist", "extstudentprofileexport",
                "extstudentprofilelist", "extstudentprofilemanager", "extworkintentlist" })
                StringAssert.Contains("模块未注册", Site.Get("/admin/extjob/" + page + ".aspx?iSkyID=1", cookies, out _), page);
        }

        [Test]
        public void CompanyListFindsTheCompanyByNameAndExportsIt()
        {
            string name = NewID();
            AddCompany(name);
            var p = Open<extjobcompanylist>("extjobcompanylist");
            Behind.Type(p, "txtCName", name);
            // BindRepeater runs the search with the typed name, and exactly one company must
            // match.
            Behind.Call(p, "BindRepeater");
            Assert.AreEqual(1, Rows(p).Rows.Count);
            Assert.AreEqual(name, Rows(p).Rows[0]["sCName"]);
            StringAssert.Contains("|" + name + "|", Cells(p));
        }

        [Test]
        public void OfferIsSavedWithItsFieldsAndReopened()
        {
            string name = NewID(), company = AddCompany("c" + name);
            string id = AddOffer(name, company);
            Assert.AreEqual(company, Scalar("SELECT iCID FROM TB_ExtJobOffers WHERE sOName=@v", name));
            // Reopening with id= and calling UsLoadDefault must refill the boxes from the saved
            // offer.
            var p = Open<extjoboffersmanager>("extjoboffersmanager", "id=" + id);
            Behind.Call(p, "UsLoadDefault");
            Assert.AreEqual(name, Behind.Control<TextBox>(p, "txtOName").Text);
            Assert.AreEqual("12", Behind.Control<TextBox>(p, "txtRNumber").Text);
        }

        [Test]
        public void OfferSearchListShowsTheOffersBeingRecruited()
        {
            string name = NewID(), company = AddCompany("c" + name);
            AddOffer(name, company);
            var p = Open<extjobofferssearchlist>("extjobofferssearchlist");
            Behind.Type(p, "txtOName", name);
            // txtCID limits the search to the new company's offers.
            Behind.Type(p, "txtCID", company);
            Behind.Call(p, "BindRepeater");
            Assert.AreEqual(1, Rows(p).Rows.Count);
            Assert.AreEqual("12", Rows(p).Rows[0]["sRNumber"]);
        }

        [Test]
        public void ProfileIsSavedWithEveryBoxAndReopened()
        {
            string name = NewID(), pro = AddProfile(name);
            string id = Scalar("SELECT iID FROM TB_ExtStudentProfile WHERE sProID=@v", pro);
            // The manager is reopened by the row's iID, passed as ProID=, and not by sProID.
            var p = Open<extstudentprofilemanager>("extstudentprofilemanager", "ProID=" + id);
            Behind.Call(p, "UsLoadDefault");
            Assert.AreEqual("南京路" + name, Behind.Control<TextBox>(p, "txtUserJTDZ").Text);
            Assert.AreEqual("补充" + name, Behind.Control<TextBox>(p, "txtSStudentAdd30").Text);
            Assert.AreEqual("焊工", Behind.Control<TextBox>(p, "txtSQZYX").Text);
        }

        [Test]
        public void ProfileListShowsTheUsersResumes()
        {
            string name = NewID();
            AddProfile(name);
            var p = Open<extstudentprofilelist>("extstudentprofilelist");
            Behind.Type(p, "txtUserID", "admin");
            Behind.Type(p, "txtUserName", name);
            Behind.Call(p, "BindRepeater");
            Assert.AreEqual(1, Rows(p).Rows.Count);
            Assert.AreEqual(name, Rows(p).Rows[0]["sProName"]);
        }

        [Test]
        public void ProfileExportWritesTheResumeIntoItsTemplate()
        {
            string name = NewID(), pro = AddProfile(name);
            // iSkyID takes the résumé's sProID and sType asks for a .docx. UsLoadDefault writes
            // the document, which is read back from Behind.Bytes as a zip.
            var p = Open<extstudentprofileexport>("extstudentprofileexport", "iSkyID=" + pro + "&sType=docx");
            Behind.Call(p, "UsLoadDefault");
            var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(new MemoryStream(Behind.Bytes(p)));
            string doc = new StreamReader(zip.GetInputStream(zip.GetEntry("word/document.xml"))).ReadToEnd();
            StringAssert.Contains("南京路" + name, doc);
            StringAssert.Contains("自荐" + name, doc);
        }

        [Test]
        public void WorkIntentListShowsTheApplications()
        {
            string name = NewID(), company = AddCompany("c" + name);
            string offer = AddOffer(name, company);
            // Applied over HTTP with no résumé chosen.
            StringAssert.Contains("投递简历成功", Site.Submit(Site.SignedIn(), "/admin/extjob/extjobofferssearchmanager.aspx?id=" + offer, "btnSubmit=x"));
            var p = Open<extworkintentlist>("extworkintentlist");
            Behind.Type(p, "txtJID", offer);
            Behind.Call(p, "BindRepeater");
            Assert.AreEqual(1, Rows(p).Rows.Count);
            // The list row carries the offer's company; it is compared as text.
            Assert.AreEqual(company, Rows(p).Rows[0]["iCID"].ToString());
        }

        [Test]
        public void ApplyingToAnOfferPastItsEndDateAnswersAsForAnOpenOne()
        {
            string name = NewID();
            // The offer ends on 20200131, and applying to it must still answer with the success
            // text.
            string offer = AddOffer(name, AddCompany("c" + name), "20200131");
            StringAssert.Contains("投递简历成功", Site.Submit(Site.SignedIn(), "/admin/extjob/extjobofferssearchmanager.aspx?id=" + offer, "btnSubmit=x"));
        }
    }
}
