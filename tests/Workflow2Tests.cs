/*
 * Posts the good-student and sign-up manager forms with WorkflowTests.Save under a signed-in
 * cookie. The saved rows are read back through the services' res.ExecuteSQLScalar, and the list
 * pages are fetched over HTTP. The good-student tests check two things: each add numbers only its
 * own row, and GetListWF matches a row only for the role the manager stored. NewID keeps every
 * user and name apart across runs.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;
using Us.BLL.Extend.extsignup;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;
using Us.FrameWork;
using static LanviRen.Tests.WorkflowTests;

namespace LanviRen.Tests
{
    /// <summary>Good-student manager and auditing list, sign-up manager numbering (admin/workflow, admin/signup).</summary>
    public class Workflow2Tests
    {
        static string NewID() { return "g" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        /// <summary>
        /// Reads the form number of that user's row; NewID makes the user unique.
        /// </summary>
        static string FormSN(string sUserID)
        {
            return new TB_ExtGoodStudentService().res.ExecuteSQLScalar("select sFormSN from TB_ExtGoodStudent where sUserID = '" + sUserID + "'");
        }

        [Test]
        public void GoodStudentAddNumbersOnlyTheNewRowAndReachesTheAuditList()
        {
            CookieContainer cookies = Site.SignedIn();
            string a = NewID(), b = NewID();
            StringAssert.Contains("成功", Save(cookies, "/admin/workflow/extgoodstudentmanager.aspx", "txtUserID=" + a + "&txtUserName=" + a));
            string snA = FormSN(a);
            StringAssert.StartsWith("p", snA);
            string saved = Save(cookies, "/admin/workflow/extgoodstudentmanager.aspx", "txtUserID=" + b + "&txtUserName=" + b);
            StringAssert.Contains("成功", saved);
            Assert.AreEqual(snA, FormSN(a), "the second add leaves the first row's number");
            string snB = FormSN(b);
            Assert.AreNotEqual(snA, snB);
            // The saved page's DirectView call carries the part of snB after its last "-000", so a
            // number ending in "-0001234" gives '1234'.
            StringAssert.Contains("DirectView('" + snB.Substring(snB.LastIndexOf("-000") + 4) + "'", saved);

            HttpStatusCode status;
            string list = Site.Get("/admin/workflow/extgoodstudentauditinglist.aspx", cookies, out status);
            StringAssert.Contains("<td>" + a + "</td>", list);
            StringAssert.Contains("<td>" + b + "</td>", list);
        }

        [Test]
        public void AuditListShowsOnlyTheSignedInUsersRoleRows()
        {
            string id = NewID();
            var service = new TB_ExtGoodStudentService();
            // The manager keeps the signed-in user's role (sUpdateBy); the audit list asks for the role of its user.
            StringAssert.Contains("成功", Save(Site.SignedIn(), "/admin/workflow/extgoodstudentmanager.aspx", "txtUserID=" + id + "&txtUserName=" + id));
            // This is the role the manager stored. Prefixing it with y gives a role that matches
            // no row.
            string role = service.res.ExecuteSQLScalar("select sUpdateBy from TB_ExtGoodStudent where sUserID = '" + id + "'");
            // Page() from WorkflowTests gives a fresh paging object. p is renewed for the second
            // call so the first count cannot carry over.
            PaginationPage p = Page();
            // GetListWF returns 0 in both calls; the matches are counted in p.iRecordCount.
            Assert.AreEqual(0, service.GetListWF(new TB_ExtGoodStudent { sUserID = id, sCreateBy = "admin", sUpdateBy = "y" + role }, ref p));
            Assert.AreEqual(0, p.iRecordCount);
            p = Page();
            Assert.AreEqual(0, service.GetListWF(new TB_ExtGoodStudent { sUserID = id, sCreateBy = "admin", sUpdateBy = role }, ref p));
            Assert.AreEqual(1, p.iRecordCount);
        }

        [Test]
        public void SignUpsAddedOnTheManagerGetDistinctAutoNumbers()
        {
            CookieContainer cookies = Site.SignedIn();
            string a = NewID(), b = NewID();
            StringAssert.Contains("成功", Save(cookies, "/admin/signup/extsignupmanager.aspx", "txtUserName=" + a + "&txtUserTel=1"));
            StringAssert.Contains("成功", Save(cookies, "/admin/signup/extsignupmanager.aspx", "txtUserName=" + b + "&txtUserTel=2"));
            var service = new TB_ExtSignUpService();
            string suA = service.res.ExecuteSQLScalar("select sSUID from TB_ExtSignUp where sUserName = '" + a + "'");
            string suB = service.res.ExecuteSQLScalar("select sSUID from TB_ExtSignUp where sUserName = '" + b + "'");
            // Both numbers must be filled and distinct, and the later one must appear in a cell of
            // the list.
            Assert.IsNotEmpty(suA);
            Assert.IsNotEmpty(suB);
            Assert.AreNotEqual(suA, suB);
            HttpStatusCode status;
            StringAssert.IsMatch("<td>" + Regex.Escape(suB) + "</td>", Site.Get("/admin/signup/extsignuplist.aspx", cookies, out status));
        }
    }
}
