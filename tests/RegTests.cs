using System;
using System.Net;
using NUnit.Framework;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>Student registration (extreg): the manager, its ajax checks and the Word export, through the running pages.</summary>
    [TestFixture]
    public class RegTests
    {
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);
        const string Manager = "/admin/extreg/extstudentregistrationmanager.aspx";

        static string Ajax(CookieContainer cookies, string query)
        {
            HttpStatusCode status;
            string reply = Site.Get("/admin/extreg/extstudentregistrationajax.aspx?" + query, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, reply);
            return reply.Trim();
        }

        /// <summary>Adds a registration with the given name and identity number; returns its key.</summary>
        static string Add(CookieContainer cookies, string name, string ind)
        {
            StringAssert.Contains("添加学生报名情况成功", Site.Submit(cookies, Manager, "txtUserName=" + name + "&txtsInd=" + ind + "&btnSubmit=save"));
            return Scalar("select iID from TB_ExtStudentRegistration where sUserName=@v", name);
        }

        [Test]
        public void ManagerAddsRegistrationsWithTheirOwnNumbersAndEdits()
        {
            var cookies = Site.SignedIn();
            string one = Add(cookies, "ga" + Run, "1" + Run), two = Add(cookies, "gb" + Run, "2" + Run);
            string u1 = Scalar("select sUserID from TB_ExtStudentRegistration where iID=@v", one);
            StringAssert.StartsWith("SR", u1);
            Assert.AreNotEqual(u1, Scalar("select sUserID from TB_ExtStudentRegistration where iID=@v", two));
            Assert.AreEqual("0", Scalar("select sExtRegState from TB_ExtStudentRegistration where iID=@v", one));
            StringAssert.Contains("修改学生报名情况成功", Site.Submit(cookies, Manager + "?iID=" + one, "txtUserName=gx" + Run + "&txtsInd=1" + Run + "&btnSubmit=save"));
            Assert.AreEqual("gx" + Run, Scalar("select sUserName from TB_ExtStudentRegistration where iID=@v", one));
        }

        [Test]
        public void AjaxTellsWhetherAStudentNumberIsTakenAndProposesTheNextOne()
        {
            var cookies = Site.SignedIn();
            string id = Add(cookies, "gc" + Run, "3" + Run);
            string user = Scalar("select sUserID from TB_ExtStudentRegistration where iID=@v", id);
            StringAssert.StartsWith("1", Ajax(cookies, "ssky=skydeptclass&sid=" + user));
            StringAssert.StartsWith("0", Ajax(cookies, "ssky=skydeptclass&sid=none" + Run));
            StringAssert.StartsWith("K" + Run + "01", Ajax(cookies, "ssky=skyuserid&sid=K" + Run));
            StringAssert.StartsWith("0", Ajax(cookies, "ssky=skysinds&sid=K" + Run + "&Code=c" + Run));
        }

        [Test]
        public void ExportGivesTheRegistrationAsAWordFile()
        {
            var cookies = Site.SignedIn();
            string id = Add(cookies, "gd" + Run, "4" + Run);
            HttpStatusCode status;
            string doc = Site.Get("/admin/extreg/extstudentregistrationexport.aspx?id=" + id, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, doc);
            StringAssert.StartsWith("PK", doc);
        }
    }
}
