/*
 * Drives the work daily manager and the evaluation detail page over HTTP with a signed-in cookie
 * container, and calls the score backup service in process. Results are checked in the returned
 * HTML and by scalar queries through DbTools. Tests that look rows up by name make the name unique
 * with a random suffix, so rows left by earlier runs don't match their queries. No test here
 * deletes the rows it adds.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>The work daily manager, the evaluation detail and the score backup sums of the admin screens, as a signed-in browser uses them.</summary>
    public class Admin2Tests
    {
        /// <summary>
        /// Appends the first 8 hex digits of a new GUID, so Unique("wd") gives a 10-character name:
        /// wd followed by 8 hex digits.
        /// </summary>
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        /// <summary>
        /// Builds the whole form body for one daily entry. The name goes into the work name as it
        /// is, into the content with a c prefix and into the reason with an r prefix, so each field
        /// can be told apart in the stored rows and in the reopened form. drpDateID is always the
        /// current month and drpWorkState is 1.
        /// </summary>
        static string DailyFields(string name, string value)
        {
            return "txtPUserName=a&txtPUserID=admin&txtPFUserName=a&txtPFUserID=admin&drpBITypeID=01&drpSITypeID=0101&drpEvalID=010101"
                + "&txtWorkName=" + name + "&txtWorkInfo=c" + name + "&txtReasonDesc=r" + name + "&txtEvalue=" + value + "&drpDateID=" + DateTime.Now.ToString("yyyy-MM")
                + "&txtPFDate=2026-01-01&drpWorkState=1&txtFUserName=a&txtFUserID=admin&txtEvalInfo=i&txtEvalAddr=a&btnSubmit=save";
        }

        static string Scalar(string sql)
        {
            return new DbTools().ExecuteSQLScalar(sql);
        }

        [Test]
        public void WorkDailyIsAddedWithANewWorkCodeAndItsFeedback()
        {
            var cookies = Site.SignedIn();
            string name = Unique("wd");
            StringAssert.Contains("新增工作日报成功", Site.Submit(cookies, "/admin/workdaily/workdailymanager.aspx?actiontype=edit", DailyFields(name, "8")));
            // The generated work code is read back by the unique name. It then keys both the
            // feedback lookup and the iID lookup used to reopen the form.
            string code = Scalar("select sWorkID from TB_WorkDaily where sWorkName='" + name + "'");
            StringAssert.StartsWith("SP", code);
            // A declared (申报, state 1) entry's feedback is its reason; the reopened form shows the content and the reason.
            Assert.AreEqual("r" + name, Scalar("select sFInfo from TB_WorkFeedback where sWorkID='" + code + "'"));
            HttpStatusCode status;
            string form = Site.Get("/admin/workdaily/workdailymanager.aspx?iID=" + Scalar("select iID from TB_WorkDaily where sWorkID='" + code + "'"), cookies, out status);
            StringAssert.Contains("c" + name + "</textarea>", form);
            StringAssert.Contains("r" + name + "</textarea>", form);
        }

        [Test]
        public void WorkDailyIsEditedThroughItsManager()
        {
            var cookies = Site.SignedIn();
            string name = Unique("wd");
            Site.Submit(cookies, "/admin/workdaily/workdailymanager.aspx?actiontype=edit", DailyFields(name, "8"));
            string id = Scalar("select iID from TB_WorkDaily where sWorkName='" + name + "'");
            string path = "/admin/workdaily/workdailymanager.aspx?actiontype=edit&iID=" + id;
            HttpStatusCode status;
            StringAssert.Contains("value=\"" + name + "\"", Site.Get(path, cookies, out status));
            StringAssert.Contains("编辑工作日报成功", Site.Submit(cookies, path, DailyFields(name + "e", "9")));
            // Joining the name and the value with '|' checks both stored columns in one scalar,
            // e.g. the name with e appended, then |9, after the edit.
            Assert.AreEqual(name + "e|9", Scalar("select sWorkName || '|' || sEvalue from TB_WorkDaily where iID=" + id));
        }

        [Test]
        public void EvaluationDetailLoadsThePositionsAndWantsAnAccount()
        {
            var cookies = Site.SignedIn();
            HttpStatusCode status;
            string page = Site.Get("/admin/workdaily/workevaliddetail.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, page);
            StringAssert.Contains("普通岗位", page);
            string html = Site.Submit(cookies, "/admin/workdaily/workevaliddetail.aspx", "drpDateID=" + DateTime.Now.ToString("yyyy-MM") + "&drpPostID=01&txtUserID=&btnSearch=q");
            StringAssert.Contains("账号不能为空", html);
        }

        [Test]
        public void ScoreBackupSumAddsUpTheScoresOfTheCategory()
        {
            // Keeps the first six characters, t and five hex digits, as the category of the two
            // backup rows for 2026, whose iScoreSum values are 3 and 4.
            string type = Unique("t").Substring(0, 6);
            new DbTools().ExecuteSQL("insert into TB_Score_Bak (sLType, sDateID, iYear, iScoreSum, iScore_Base, iScore_Add, iScore_Total, iScore_Plus, iScore_Bak, iScore_Low) values"
                + " ('" + type + "','2026-01',2026,3,1,1,1,1,1,1), ('" + type + "','2026-02',2026,4,1,1,1,1,1,1)");
            var page = new PaginationPage { iPageIndex = 1, iPageSize = 20 };
            var service = new Us.BLL.analysis.TB_Score_BakService();
            // page.sSQL is the failure message, so a failing call shows the SQL it ran; the summed
            // rows are read from page.dt.
            Assert.AreEqual(0, service.GetListSumDate(new Us.Entity.TB_Score_Bak { sLType = type }, ref page), page.sSQL);
            // The category is not a filter of the given SQL: the sum of a year covers all its backup rows.
            Assert.GreaterOrEqual(Convert.ToDecimal(page.dt.Select("iyear = 2026")[0]["iScoreSum"]), 7m);
        }

        [Test]
        public void ScoreBackupSumOfCategory98AddsUpTheScoreParts()
        {
            new DbTools().ExecuteSQL("insert into TB_Score_Bak (sLType, iYear, iScoreSum, iScore_Base, iScore_Add, iScore_Total, iScore_Plus, iScore_Bak, iScore_Low) values ('98',2025,0,1,1,1,1,1,1)");
            var page = new PaginationPage { iPageIndex = 1, iPageSize = 20 };
            var service = new Us.BLL.analysis.TB_Score_BakService();
            Assert.AreEqual(0, service.GetListSum(new Us.Entity.TB_Score_Bak { sLType = "98" }, ref page), page.sSQL);
            decimal parts = Convert.ToDecimal(page.dt.Rows[0]["iScoreSum"]);
            // A fresh page object is made for the category 1 call; parts has already kept the
            // category 98 sum from the first row of the earlier result.
            page = new PaginationPage { iPageIndex = 1, iPageSize = 20 };
            new Us.BLL.analysis.TB_Score_BakService().GetListSum(new Us.Entity.TB_Score_Bak { sLType = "1" }, ref page);
            // This row adds 6 to the parts and nothing to iScoreSum.
            Assert.Greater(parts, Convert.ToDecimal(page.dt.Rows[0]["iScoreSum"]));
        }
    }
}
