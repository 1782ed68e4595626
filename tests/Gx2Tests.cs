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
            Assert.AreEqual("admin", Scalar("select sCreateBy from TB_ExtChangeState where sUserID=@v", "ga" + Run));
            Assert.AreEqual("1", Scalar("select sWFState from TB_ExtChangeState where sUserID=@v", "gb" + Run));

            HttpStatusCode status;
            string list = Site.Get("/admin/extgx/extstudentchangestatelist.aspx", cookies, out status);
            StringAssert.Contains("ga" + Run, list);
            StringAssert.Contains("gb" + Run, list);
        }

        [Test]
        public void ListSkipsDashedPlaceholdersAndKeepsToTheCreator()
        {
            var service = new TB_ExtChangeStateService();
            service.AddByEntity(new TB_ExtChangeState { sUserID = "s" + Run, sCreateBy = "u1" + Run, sSkyDID = "D1" });
            service.AddByEntity(new TB_ExtChangeState { sUserID = "s" + Run, sCreateBy = "u2" + Run, sSkyDID = "D1" });

            PaginationPage page = new PaginationPage { iPageIndex = 1, iPageSize = 20, sKeyID = "iID" };
            new TB_ExtChangeStateService().GetList(new TB_ExtChangeState { sUserID = "s" + Run, sCreateBy = "u1" + Run, sSkyDID = "--请选择--" }, ref page);
            Assert.AreEqual(1, page.iRecordCount);
            Assert.AreEqual("u1" + Run, Convert.ToString(page.dt.Rows[0]["sCreateBy"]));

            page = new PaginationPage { iPageIndex = 1, iPageSize = 20, sKeyID = "iID" };
            new TB_ExtChangeStateService().GetList(new TB_ExtChangeState { sUserID = "s" + Run, sCreateBy = "u1" + Run, sSkyDID = "D2" }, ref page);
            Assert.AreEqual(0, page.iRecordCount);
        }

        [Test]
        public void GraduationListOffersTheDepartmentStatesOfTheClasses()
        {
            string dep = "GD" + Run;
            Scalar("insert into SkyClass (sSkyCName, sSkyDID, sSkyPID) values (@v, @v, @v)", dep);
            Scalar("insert into skydep (SkyDID, sState) values (@v, @v)", dep);
            Scalar("insert into SkyStudent (sUserID, sUserName, sSkyDID) values (@v, 'G', @v)", dep);

            string reply = Post("/admin/extgx/extstudentgraduationlist.aspx", Site.SignedIn(), "txtUserID=" + dep + "&btnSearch=x");
            StringAssert.Contains("value=\"" + dep + "\">" + dep + "</option>", reply.Replace("selected=\"selected\" ", ""));
        }
    }
}
