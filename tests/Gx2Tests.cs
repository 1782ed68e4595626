/*
 * Checks the student-status change requests in two ways: by posting the manager and list pages
 * over HTTP, and by calling the list service directly. The service call takes a filter entity and
 * a paging object passed by ref, and fills in the paging object's record count and table. A
 * six-character run string, shared by the fixture, keeps these student numbers apart from earlier
 * runs.
 */
using System;
using System.Net;
using NUnit.Framework;
using Us.BLL.Extend.extgx;
using Us.Entity.Extend.GX;
using Us.FrameWork;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>The student-status change (extgx) screens: the change request manager, its list, and the graduation list's lookups.</summary>
    public class Gx2Tests
    {
        /// <summary>
        /// Set once when the class loads, so all tests here share one suffix; each test adds its
        /// own prefix letter.
        /// </summary>
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);

        /// <summary>Posts a page's form back with the given fields, as a browser does.</summary>
        static string Post(string path, CookieContainer cookies, string fields)
        {
            return Site.Submit(cookies, path, fields);
        }

        [Test]
        public void NewChangeRequestsCarryTheirCreatorAndShowInTheCreatorsList()
        {
            var cookies = Site.SignedIn();
            const string manager = "/admin/extgx/extstudentchangestatemanager.aspx";
            foreach (string n in new[] { "a", "b" })
                StringAssert.Contains("成功", Post(manager, cookies, "txtUserID=g" + n + Run + "&txtUserName=N" + n + Run + "&txtSkyNote=x&btnSubmit=save"));
            // The creator is the signed-in admin, and a new request is stored with sWFState "1".
            Assert.AreEqual("admin", Scalar("select sCreateBy from TB_ExtChangeState where sUserID=@v", "ga" + Run));
            Assert.AreEqual("1", Scalar("select sWFState from TB_ExtChangeState where sUserID=@v", "gb" + Run));

            HttpStatusCode status;
            string list = Site.Get("/admin/extgx/extstudentchangestatelist.aspx", cookies, out status);
            StringAssert.Contains("ga" + Run, list);
            StringAssert.Contains("gb" + Run, list);
        }

        [Test]
        public void ListSkipsDashedPlaceholdersAndFiltersOnTheDepartment()
        {
            StringAssert.Contains("成功", Post("/admin/extgx/extstudentchangestatemanager.aspx", Site.SignedIn(), "txtUserID=s" + Run + "&txtUserName=S" + Run + "&btnSubmit=save"));

            PaginationPage page = new PaginationPage { iPageIndex = 1, iPageSize = 20, sKeyID = "iID" };
            // A department given as the dashed placeholder is ignored, so only student number and
            // creator filter and exactly one row matches.
            new TB_ExtChangeStateService().GetList(new TB_ExtChangeState { sUserID = "s" + Run, sCreateBy = "admin", sSkyDID = "--请选择--" }, ref page);
            Assert.AreEqual(1, page.iRecordCount);
            Assert.AreEqual("admin", Convert.ToString(page.dt.Rows[0]["sCreateBy"]));

            page = new PaginationPage { iPageIndex = 1, iPageSize = 20, sKeyID = "iID" };
            // With department D2, under which the request was not saved, nothing matches.
            new TB_ExtChangeStateService().GetList(new TB_ExtChangeState { sUserID = "s" + Run, sCreateBy = "admin", sSkyDID = "D2" }, ref page);
            Assert.AreEqual(0, page.iRecordCount);
        }

        [Test]
        public void GraduationListOffersTheDepartmentStatesOfTheClasses()
        {
            string id = "7" + Run;
            GxTests.Student(id, "G" + id);
            // Inserted under department '01', the department of the seeded class, so its state
            // should appear among the list's options.
            Scalar("insert into skydep (SkyDID, sState) values ('01', @v)", "GD" + Run);

            string reply = Post("/admin/extgx/extstudentgraduationlist.aspx", Site.SignedIn(), "txtUserID=" + id + "&btnSearch=x");
            // Strips the selected attribute so the option matches whether or not it is
            // preselected.
            StringAssert.Contains("value=\"01\">GD" + Run + "</option>", reply.Replace("selected=\"selected\" ", ""));
        }
    }
}
