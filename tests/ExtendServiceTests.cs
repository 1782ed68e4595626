/*
 * Exercises extension-module services against the database. Each test creates rows, either through
 * a signed-in admin page or by direct SQL, and then calls one service method with a filter entity.
 * Every key carries a six-character run tag, so rows from earlier runs never match. The list
 * services fill a PaginationPage passed by ref, and the tests require them to return 0.
 */
using System;
using NUnit.Framework;
using Us.BLL.Extend.extbook;
using Us.BLL.Extend.extpay;
using Us.BLL.Extend.extsignup;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>Extension services whose SQL the pages run: the SSO card lookup, subscription details, department users, a programme's update.</summary>
    public class ExtendServiceTests
    {
        static readonly DbTools db = new DbTools();
        /// <summary>
        /// Remove(6) keeps only the first six hex digits of a fresh GUID. For example, a 32-digit
        /// "N" string becomes a 6-digit tag.
        /// </summary>
        static string Run() { return Guid.NewGuid().ToString("N").Remove(6); }
        /// <summary>
        /// Each query needs a fresh page because the list services write their result table into
        /// it; this one is keyed on iID, newest first.
        /// </summary>
        static PaginationPage Page() { return new PaginationPage { sKeyID = "iID", sOrder = "desc" }; }

        [Test]
        public void SsoCardLookupFindsTheCardOfItsKeyOnly()
        {
            string run = Run();
            var service = new TB_ExtCheckCardService();
            PayTests.Save(Site.SignedIn(), "extcheckcardmanager", "txtKeyID=K" + run + "&drpRoleID=1&txtUserID=U" + run + "&drpEState=1&drpEType=0");
            // Reads back the database id of the card the manager page saved, to compare with what
            // the lookup fills in.
            string id = db.ExecuteSQLScalar("select iID from TB_ExtCheckCard where sKeyID='K" + run + "'");

            var exist = new TB_ExtCheckCard { sKeyID = "K" + run };
            // The lookup fills the entity it is given in place, so the test inspects exist
            // afterwards rather than a return value.
            service.GetEntityByEntitySQL(exist);
            Assert.AreEqual(id, exist.iID);
            Assert.AreEqual("U" + run, exist.sUserID);

            var unknown = new TB_ExtCheckCard { sKeyID = "N" + run };
            service.GetEntityByEntitySQL(unknown);
            // A key with no card must leave iID null or empty, not pick up another card's id.
            Assert.IsTrue(string.IsNullOrEmpty(unknown.iID));
        }

        [Test]
        public void SubscriptionDetailsAndDepartmentUsersAreSearchedByTheirKeys()
        {
            string run = Run();
            var c = Site.SignedIn();
            // Two subscriptions, S and T, are saved so that the detail search has a row it must
            // leave out.
            foreach (string n in new[] { "S", "T" })
                BookTests.Submit(c, BookTests.B + "extbookoutsubscribemanager.aspx", BookTests.F("txtBSID", n + run) + BookTests.F("txtBName", "b" + n) + BookTests.F("txtBCount", "4") + BookTests.Save);
            var details = Page();
            Assert.AreEqual(0, new TB_ExtBookSubscribeDetailService().GetList(new TB_ExtBookSubscribeDetail { sBSID = "S" + run }, ref details));
            Assert.AreEqual(1, details.dt.Rows.Count);
            Assert.AreEqual("bS", details.dt.Rows[0]["sBName"].ToString());

            // The department, user and link rows are written directly, and the query is expected
            // to join all three.
            db.ExecuteSQL("insert into TB_ExtDept (sdeptid, sdeptname) values ('D" + run + "', 'dept" + run + "')");
            db.ExecuteSQL("insert into TB_ExtUser (sUserID, sUserCName, sUserName) values ('U" + run + "', 'c" + run + "', 'n" + run + "')");
            db.ExecuteSQL("insert into TB_ExtDeptUser (sUserID, sdeptid) values ('U" + run + "', 'D" + run + "')");
            var users = Page();
            Assert.AreEqual(0, new TB_ExtDeptUserService().GetList(new TB_ExtDeptUser { sdeptid = "D" + run }, ref users));
            Assert.AreEqual(1, users.dt.Rows.Count);
            // The user's sUserCName comes back under the column suid, with the department name
            // beside it.
            Assert.AreEqual("c" + run, users.dt.Rows[0]["suid"].ToString());
            Assert.AreEqual("dept" + run, users.dt.Rows[0]["sdeptname"].ToString());
        }

        [Test]
        public void ProgrammeUpdateGivesItsSystemToTheOtherNotesOfItsGrade()
        {
            string run = Run(), path = "/admin/extcourse/extcourseplanmanager.aspx";
            var c = Site.SignedIn();
            foreach (string n in new[] { "M", "C" })
                StringAssert.Contains("增加", Site.Submit(c, path, "btnSubmit=x&txtSkyPID=" + n + run + "&txtSkyPName=p" + run));
            // Gives programme C the note type and the grade that M is about to be saved with, so
            // that C counts as another note of M's grade.
            db.ExecuteSQL("update SkyProfessional set NoteType='C', SkyTID='5' where sSkyPID='C" + run + "'");
            StringAssert.Contains("更新", Site.Submit(c, path + "?SkyPID=M" + run, "btnSubmit=x&txtSkyPID=M" + run + "&txtSkyPName=p" + run + "&drpSSystem=4&drpSkyTID=5"));
            // Updating M with system 4 and grade 5 must also write system 4 onto C.
            Assert.AreEqual("4", db.ExecuteSQLScalar("select SkySystem from SkyProfessional where sSkyPID='C" + run + "'"));
        }
    }
}
