using System;
using System.Data;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;
using Us.BLL.Extend.extexam;
using Us.Entity.Extend;

namespace LanviRen.Tests
{
    /// <summary>The exam score form and list, the learner's score list and course menu, and the question picker of a paper.</summary>
    public class Exam2Tests
    {
        static readonly string Run = "x" + Guid.NewGuid().ToString("N").Substring(0, 8);

        static string Post(CookieContainer cookies, string path, string fields)
        {
            return Site.Submit(cookies, path, fields);
        }

        static string AddScore(CookieContainer cookies, string n, string user, string score)
        {
            return Post(cookies, "/admin/extexam/extexamscoremanager.aspx", "txtEESID=S" + Run + n + "&txtEPID=P" + Run
                + "&txtEppID=PL" + Run + n + "&txtEppUserID=" + user + "&txtEppUserName=N" + Run + n + "&txtEPScore=" + score
                + "&drpEPISOK=1&drpEppState=1&txtEETCount=6&btnSubmit=ok");
        }

        [Test]
        public void ScoreFormSavesAndThePlanFilterFindsOnlyThatScore()
        {
            CookieContainer cookies = Site.SignedIn();
            StringAssert.Contains("新增得分表成功", AddScore(cookies, "a", "U" + Run, "81"));
            StringAssert.Contains("新增得分表成功", AddScore(cookies, "b", "U" + Run, "82"));
            string found = Post(cookies, "/admin/extexam/extexamscorelist.aspx", "txtEppID=PL" + Run + "b&btnSearch=q");
            StringAssert.Contains("S" + Run + "b", found);
            StringAssert.DoesNotContain("S" + Run + "a", found, "the plan filter keeps only that plan's score");
        }

        [Test]
        public void LearnerSeesOwnFinishedScoreWithQuestionCountAndScore()
        {
            CookieContainer cookies = Site.SignedIn();
            StringAssert.Contains("成功", AddScore(cookies, "me", "1-admin", "77"));
            HttpStatusCode status;
            string list = Site.Get("/vip/exam/examtestlist.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, list);
            StringAssert.Contains("ExamInfoID=S" + Run + "me&&answerQuestion=again\">6</a>", list);
            StringAssert.Contains("examtestanalyze.aspx?ExamInfoID=S" + Run + "me\">77</a>", list);
        }

        [Test]
        public void CourseMenuListsACourseUnderItsHeading()
        {
            var service = new TB_ExtExamCourseTypeService();
            service.AddByEntity(new TB_ExtExamCourseType { sCTID = "H" + Run, sCTName = "head-" + Run, sCTType = "1" });
            service.AddByEntity(new TB_ExtExamCourseType { sCTID = "C" + Run, sCTName = "course-" + Run, sCTType = "0" });
            service.dbTools.ExecuteSQL("update TB_ExtExamCourseType set 编码父='H" + Run + "' where sCTID='C" + Run + "'");
            HttpStatusCode status;
            string page = Site.Get("/vip/exam/index.aspx", Site.SignedIn(), out status);
            Assert.AreEqual(HttpStatusCode.OK, status, page);
            StringAssert.IsMatch("head-" + Run + "</h2>(?:(?!</ul>).)*ejCourseType=C" + Run + "&ctName=course-" + Run,
                Regex.Replace(page, "\\s+", " "));
        }

        [Test]
        public void PickedQuestionsAreSavedForThePaperAndShownAgain()
        {
            var data = new TB_ExtExamDataService();
            foreach (string n in new[] { "1", "2", "3" })
                data.dbTools.ExecuteSQL("insert into TB_ExtExamData(sDID,sDTitle,sTID,sDGrade,sEnableState,sIsDel) values ('D" + Run + n + "','t-" + Run + n + "','T1','5" + n + "','1','0')");
            data.dbTools.ExecuteSQL("insert into TB_ExtPaperType(sPaperID,sPaperTypeID,sPTContnetCount,iMaxCount) values ('P" + Run + "','T" + Run + "','3',3)");
            string path = "/admin/extexam/extexamdatalistselect.aspx?sPaperID=P" + Run + "&sPaperTypeID=T" + Run;
            CookieContainer cookies = Site.SignedIn();
            HttpStatusCode status;
            string page = Site.Get(path, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, page);
            string ids = "";
            foreach (string row in page.Split(new[] { "<tr>" }, StringSplitOptions.None))
                if (row.Contains("D" + Run + "1<") || row.Contains("D" + Run + "3<"))
                    ids += "&" + Uri.EscapeDataString(Regex.Match(row, "name=\"(rptInfo\\$ctl\\d+\\$cbRow)\"").Groups[1].Value) + "=on";
            page = Site.Post(path, Site.Hidden(page) + "__EVENTTARGET=LnkBSelect" + ids, cookies, out status);
            StringAssert.Contains("成功添加2个对象", page);
            Site.Post(path, Site.Hidden(page) + "btnSubmit=save", cookies, out status);
            DataTable chosen = data.GetExamDataByIDList("P" + Run, "T" + Run);
            Assert.AreEqual(2, chosen.Rows.Count);
            CollectionAssert.AreEquivalent(new[] { "D" + Run + "1", "D" + Run + "3" },
                new[] { chosen.Rows[0]["did"].ToString(), chosen.Rows[1]["did"].ToString() });
            StringAssert.Contains(",T1,P" + Run + ",T" + Run + ",D" + Run + "1", Site.Get(path, cookies, out status));
        }

        [Test]
        public void CollectAjaxRecordsTheLearnersQuestion()
        {
            HttpStatusCode status;
            string answer = Site.Get("/vip/exam/examplansaveajax.aspx?function=1&DID=D" + Run + "&ECCInfo=c", Site.SignedIn(), out status);
            Assert.AreEqual("收藏试题题干", answer);
            Assert.AreEqual("1", new TB_ExtExamCollectionService().dbTools.ExecuteSQLScalar(
                "select count(*) from TB_ExtExamCollection where sDID='D" + Run + "' and sEppUserID='1-admin'"));
        }
    }
}
