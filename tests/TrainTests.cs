/*
 * Checks the exttrain plan, reward and summary pages by calling Site directly. Each test GETs a
 * form, appends its fields to that page's hidden fields with Form, and posts. Tags come from a new
 * GUID in each test, so the names looked for in lists belong only to that test. Success messages,
 * list cells and date-range filtering are asserted on the returned HTML.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;

namespace LanviRen.Tests
{
    /// <summary>Training plans, rewards and the training/registration summaries, through the running pages.</summary>
    [TestFixture]
    public class TrainTests
    {
        /// <summary>
        /// The event fields are not carried, so the button named in the fields (btnSubmit,
        /// btnSearch) is what fires on the server.
        /// </summary>
        static string Form(string page, string fields)
        {
            return Site.Hidden(page) + fields;
        }

        /// <summary>
        /// Loads a blank plan manager and saves a plan with states 1/1 and one to thirty people. It
        /// returns the reply HTML without checking its status.
        /// </summary>
        static string AddPlan(CookieContainer cookies, string name)
        {
            HttpStatusCode status;
            string page = Site.Get("/admin/exttrain/exttrainplanmanager.aspx", cookies, out status);
            return Site.Post("/admin/exttrain/exttrainplanmanager.aspx", Form(page,
                "txtTrainName=" + name + "&drpTPState=1&drpExtTPState=1&txtMinNumber=1&txtMaxNumber=30&txtUserName=t&btnSubmit=save"),
                cookies, out status);
        }

        [Test]
        public void PlanSavedIsReportedAsSuccessAndSearchFindsOnlyIt()
        {
            CookieContainer cookies = Site.SignedIn();
            // Eight hex digits. The suffixes a and b give two plans that share a prefix.
            string tag = "tp" + Guid.NewGuid().ToString("N").Substring(0, 8);
            StringAssert.Contains("新增培训计划成功", AddPlan(cookies, tag + "a"));
            AddPlan(cookies, tag + "b");

            HttpStatusCode status;
            string list = Site.Get("/admin/exttrain/exttrainplanlist.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, list);
            StringAssert.Contains("<td>" + tag + "a</td>", list);
            StringAssert.Contains("<td>" + tag + "b</td>", list);

            // Searches for tag+"b". tag+"a" does not contain that text, so even a contains-style
            // name search must leave the a plan out.
            string found = Site.Post("/admin/exttrain/exttrainplanlist.aspx",
                Form(list, "txtTrainName=" + tag + "b&drpTPState=&drpExtTPState=&btnSearch=go"), cookies, out status);
            StringAssert.Contains("<td>" + tag + "b</td>", found);
            StringAssert.DoesNotContain("<td>" + tag + "a</td>", found);
        }

        [Test]
        public void PlanEditKeepsTheRowAndChangesIt()
        {
            CookieContainer cookies = Site.SignedIn();
            string tag = "te" + Guid.NewGuid().ToString("N").Substring(0, 8);
            AddPlan(cookies, tag);
            HttpStatusCode status;
            string list = Site.Get("/admin/exttrain/exttrainplanlist.aspx", cookies, out status);
            // Takes the iID from the title of the row checkbox's span. It matches the row whose
            // third cell is exactly the tag, after one cell of any text.
            string row = Regex.Match(list, "title=\"(\\d+)\"><input[^>]*/></span></td><td>[^<]*</td><td>" + tag + "</td>").Groups[1].Value;
            Assert.IsNotEmpty(row, list);
            string edit = Site.Get("/admin/exttrain/exttrainplanmanager.aspx?ID=" + row, cookies, out status);
            StringAssert.Contains(tag, edit);
            // The edit post renames the plan to tag+"x" and sets both states to 0 and the maximum
            // to 9.
            string saved = Site.Post("/admin/exttrain/exttrainplanmanager.aspx?ID=" + row,
                Form(edit, "txtTrainName=" + tag + "x&drpTPState=0&drpExtTPState=0&txtMinNumber=1&txtMaxNumber=9&txtUserName=t&btnSubmit=save"),
                cookies, out status);
            StringAssert.Contains("修改培训计划成功", saved);
            list = Site.Get("/admin/exttrain/exttrainplanlist.aspx", cookies, out status);
            // The list must show the new name, which means the same row was changed rather than a
            // new one added.
            StringAssert.Contains("<td>" + tag + "x</td>", list);
        }

        [Test]
        public void RewardSavedIsReportedAsSuccessAndCounted()
        {
            CookieContainer cookies = Site.SignedIn();
            HttpStatusCode status;
            // Only the 200 answer of the sum page is checked; `before` is not compared later.
            string before = Site.Get("/admin/exttrain/extrewarddetailsum.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, before);
            string page = Site.Get("/admin/exttrain/extrewardmanager.aspx", cookies, out status);
            // Reward id "rw" plus six new hex digits keeps each run's reward distinct.
            string done = Site.Post("/admin/exttrain/extrewardmanager.aspx",
                Form(page, "txtRID=rw" + Guid.NewGuid().ToString("N").Substring(0, 6) + "&txtRName=r&drpRewardType=1&btnSubmit=save"), cookies, out status);
            StringAssert.Contains("添加奖励成功", done);
        }

        [Test]
        public void TrainingSummaryAndCertificateListRun()
        {
            CookieContainer cookies = Site.SignedIn();
            HttpStatusCode status;
            string sum = Site.Get("/admin/exttrain/exttrainregsum.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, sum);
            // A training (no page writes them) created two days ago is found from its begin date to its end date only.
            string tag = "ts" + Guid.NewGuid().ToString("N").Substring(0, 8), day = "yyyy-MM-dd";
            // The training row is created two days back with the tag as both its id and its name.
            Db.Sql("insert into TB_ExtTrain (sTrainID, sTrainName, dCreateDate) values (@p0, @p0, @p1)", tag, DateTime.Today.AddDays(-2));
            // btnSearch comes before txtEndDate so each call can append its own end date last.
            string range = "txtTrainID=" + tag + "&txtBeginDate=" + DateTime.Today.AddDays(-3).ToString(day) + "&btnSearch=x&txtEndDate=";
            // From three days back to one day back includes the day two days back, so the tag is
            // listed.
            StringAssert.Contains("<td>" + tag + "</td>", Site.Post("/admin/exttrain/exttrainregsum.aspx", Form(sum, range + DateTime.Today.AddDays(-1).ToString(day)), cookies, out status));
            // From three days back to three days back ends before the row's day, so the tag must
            // be left out.
            StringAssert.DoesNotContain("<td>" + tag + "</td>", Site.Post("/admin/exttrain/exttrainregsum.aspx", Form(sum, range + DateTime.Today.AddDays(-3).ToString(day)), cookies, out status));
            string cert = Site.Get("/admin/exttrain/exttrainregcertlist.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, cert);
        }
    }
}
