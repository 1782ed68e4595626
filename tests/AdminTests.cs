using System;
using System.Net;
using NUnit.Framework;

namespace LanviRen.Tests
{
    /// <summary>The work screens of admin/work (plans, work items, score grades, sums) as a signed-in browser uses them.</summary>
    public class AdminTests
    {
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        static string AddPlan(CookieContainer cookies, string name)
        {
            // The name is escaped here, unlike the other form values in these tests.
            return Site.Submit(cookies, "/admin/work/workplanmanager.aspx", "drpWPType=1&txtUserID=admin&txtPName=" + Uri.EscapeDataString(name)
                + "&txtPPlan=p&txtPFinish=f&txtPRate=0.5&txtPScore=8&btnSubmit=save");
        }

        [Test]
        public void WorkPlanIsAddedAndListed()
        {
            var cookies = Site.SignedIn();
            string name = Unique("plan");
            StringAssert.Contains("成功", AddPlan(cookies, name));
            HttpStatusCode status;
            string list = Site.Get("/admin/work/workplanlist.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, list);
            StringAssert.Contains(name, list);
        }

        [Test]
        public void WorkPlanSearchByNameFiltersThePlans()
        {
            var cookies = Site.SignedIn();
            string name = Unique("plan");
            AddPlan(cookies, name);
            // Plans are found by their author's department name; admin's 系统管理员 finds the plan, and
            // an unknown name must find none.
            string found = Site.Submit(cookies, "/admin/work/workplanlist.aspx", "txtDeptName=" + Uri.EscapeDataString("系统管理员") + "&btnSearch=q");
            StringAssert.Contains(name, found);
            string none = Site.Submit(cookies, "/admin/work/workplanlist.aspx", "txtDeptName=" + Unique("nobody") + "&btnSearch=q");
            StringAssert.DoesNotContain(name, none);
        }

        [Test]
        public void WorkPlanIsDeletedFromTheList()
        {
            var cookies = Site.SignedIn();
            string name = Unique("plan");
            AddPlan(cookies, name);
            // newest first: the plan just added is the first row
            string html = Site.Submit(cookies, "/admin/work/workplanlist.aspx", "rptInfo%24ctl01%24chkSkyChoose=on&__EVENTTARGET=LnkBDelete&__EVENTARGUMENT=");
            StringAssert.DoesNotContain(name, html);
        }

        [Test]
        public void ScoreGradeIsAddedAndListed()
        {
            var cookies = Site.SignedIn();
            string name = Unique("grade");
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/work/workscoregrademanager.aspx", "txtSGName=" + name + "&txtShowID=1&txtSGInfo=i&btnSubmit=save"));
            HttpStatusCode status;
            StringAssert.Contains(name, Site.Get("/admin/work/workscoregradelist.aspx", cookies, out status));
        }

        [Test]
        public void WorkItemIsAddedAndShownToItsOwnerAndToScoring()
        {
            var cookies = Site.SignedIn();
            string name = Unique("work");
            // Posted without the type drop-downs; the item must still reach both the owner's list
            // and the scoring list.
            Site.Submit(cookies, "/admin/work/workmanager.aspx", "txtWorkName=" + name + "&txtEvalue=5&txtEvalInfo=i&txtPUserID=admin&txtPFUserID=admin&btnSubmit=save");
            HttpStatusCode status;
            string list = Site.Get("/admin/work/worklist.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, list);
            StringAssert.Contains(name, list);
            string scoring = Site.Get("/admin/work/workpflist.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, scoring);
            StringAssert.Contains(name, scoring);
        }

        [Test]
        public void SumsByUserAndDepartmentOpenForThePeriod()
        {
            var cookies = Site.SignedIn();
            HttpStatusCode status;
            foreach (string page in new[] { "worksumuser", "worksumdept" })
            {
                string html = Site.Get("/admin/work/" + page + ".aspx", cookies, out status);
                Assert.AreEqual(HttpStatusCode.OK, status, html);
                // Both sum pages must render the 总得分 column.
                StringAssert.Contains("总得分", html);
            }
        }
    }
}
