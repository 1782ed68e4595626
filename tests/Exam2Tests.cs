/*
 * Exercises the exam admin pages and the learner pages under /vip/exam through Site with a
 * signed-in cookie jar. Stored rows are checked through Db.Scalar or the exam services. Run, an x
 * plus eight hex characters, tags every code, name and title, so list filters and lookups see only
 * this run's rows. AddCourseType and AddQuestion post a manager form, then look the new row up by
 * name or title to return its generated code. ExamBehindTests also uses AddCourseType to make its
 * courses.
 */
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
            // n keeps the score, plan-line and user name codes distinct, while every score shares
            // paper P+Run. drpEPISOK and drpEppState are 1 and the question count is 6, which the
            // learner list test reads back.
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
            // Filtering by the b plan code must show the b score and not the a score, though both
            // share the same user and paper.
            string found = Post(cookies, "/admin/extexam/extexamscorelist.aspx", "txtEppID=PL" + Run + "b&btnSearch=q");
            StringAssert.Contains("S" + Run + "b", found);
            StringAssert.DoesNotContain("S" + Run + "a", found, "the plan filter keeps only that plan's score");
        }

        [Test]
        public void LearnerSeesOwnFinishedScoreWithQuestionCountAndScore()
        {
            CookieContainer cookies = Site.SignedIn();
            // The score is saved for 1-admin, the user whose cookies the later collection test
            // also checks, so it appears on the signed-in learner's list.
            StringAssert.Contains("成功", AddScore(cookies, "me", "1-admin", "77"));
            HttpStatusCode status;
            string list = Site.Get("/vip/exam/examtestlist.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, list);
            // The question count links back to the exam with answerQuestion=again, and the score
            // links to the analysis page. Both are matched as literal markup.
            StringAssert.Contains("ExamInfoID=S" + Run + "me&&answerQuestion=again\">6</a>", list);
            StringAssert.Contains("examtestanalyze.aspx?ExamInfoID=S" + Run + "me\">77</a>", list);
        }

        /// <summary>Adds a course type on its manager; returns its code (sCTID).</summary>
        public static string AddCourseType(CookieContainer cookies, string name, string kind, string parent)
        {
            StringAssert.Contains("成功", Post(cookies, "/admin/extexam/extexamcoursetypemanager.aspx", "txtCTName=" + name
                + "&drpCTType=" + kind + "&txtCTParentID=" + parent + "&txtShowID=1&btnSubmit=ok"));
            // The code is read back by kind and name, so if two rows match, ExecuteScalar returns
            // only the first row's code.
            return Db.Scalar("select sCTID from TB_ExtExamCourseType where sCTType='" + kind + "' and sCTName=@v", name);
        }

        /// <summary>Adds a question on its manager; returns its code (sDID).</summary>
        public static string AddQuestion(CookieContainer cookies, string sort, string title)
        {
            StringAssert.Contains("成功", Post(cookies, "/admin/extexam/extexamdatamanager.aspx", "txtSID=" + sort + "&txtShowID=1&txtDTitle=" + title
                + "&txtDAnswer=A&drpEnableState=1&drpTID=&drpDGrade=1&drpDNumber=4&btnSubmit=ok"));
            return Db.Scalar("select sDID from TB_ExtExamData where sDTitle=@v", title);
        }

        [Test]
        public void CourseMenuListsACourseUnderItsHeading()
        {
            CookieContainer cookies = Site.SignedIn();
            // A heading of kind 1 with no parent, then a course of kind 0 whose parent is that
            // heading's code.
            string head = AddCourseType(cookies, "head-" + Run, "1", "");
            string course = AddCourseType(cookies, "course-" + Run, "0", head);
            HttpStatusCode status;
            string page = Site.Get("/vip/exam/index.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, page);
            // Whitespace is collapsed to single spaces first. The pattern then needs the course
            // link to follow the heading's </h2> with no </ul> between them, that is, inside the
            // heading's own list.
            StringAssert.IsMatch("head-" + Run + "</h2>(?:(?!</ul>).)*exampapersortlist.aspx\\?QID=" + course + "&ctName=course-" + Run,
                Regex.Replace(page, "\\s+", " "));
        }

        [Test]
        public void PickedQuestionsAreSavedForThePaperAndShownAgain()
        {
            CookieContainer cookies = Site.SignedIn();
            var did = new System.Collections.Generic.Dictionary<string, string>();
            // All three questions share sort S+Run, which the picker URL passes as DJXTKEY. did
            // maps 1, 2 and 3 to their codes.
            foreach (string n in new[] { "1", "2", "3" })
                did[n] = AddQuestion(cookies, "S" + Run, "t-" + Run + n);
            // The paper type allows 3 questions, the limit the picker must show in labMust.
            StringAssert.Contains("成功", Post(cookies, "/admin/extexam/extexampapertypemanager.aspx", "txtEPTName=pt" + Run + "&txtEPID=P" + Run + "&txtEPTCount=3&btnSubmit=ok"));
            string type = Db.Scalar("select sEPTID from TB_ExtExamPaperType where sEPID=@v", "P" + Run);
            string path = "/admin/extexam/extexamdatalistselect.aspx?sPaperID=P" + Run + "&sPaperTypeID=" + type + "&DJXTKEY=S" + Run;
            HttpStatusCode status;
            string page = Site.Get(path, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, page);
            StringAssert.Contains("最多 <span id=\"labMust\">3</span> 题", page, "the picker reads the count the paper type manager wrote");
            string ids = "";
            // Rows are split on <tr>. For the rows titled with questions 1 and 3, the checkbox's
            // control name is posted as on, leaving question 2 unpicked.
            foreach (string row in page.Split(new[] { "<tr>" }, StringSplitOptions.None))
                if (row.Contains(">t-" + Run + "1<") || row.Contains(">t-" + Run + "3<"))
                    ids += "&" + Uri.EscapeDataString(Regex.Match(row, "name=\"(rptInfo\\$ctl\\d+\\$cbRow)\"").Groups[1].Value) + "=on";
            // Setting __EVENTTARGET to LnkBSelect runs that link's postback, which reports two
            // objects added. The save that follows posts the hidden fields of this response, not
            // those of the first page.
            page = Site.Post(path, Site.Hidden(page) + "__EVENTTARGET=LnkBSelect" + ids, cookies, out status);
            StringAssert.Contains("成功添加2个对象", page);
            Site.Post(path, Site.Hidden(page) + "btnSubmit=save", cookies, out status);
            // GetExamDataByIDList reads the saved picks for the paper and type. Their did values
            // must be questions 1 and 3, in any order.
            DataTable chosen = new TB_ExtExamDataService().GetExamDataByIDList("P" + Run, type);
            Assert.AreEqual(2, chosen.Rows.Count);
            CollectionAssert.AreEquivalent(new[] { did["1"], did["3"] },
                new[] { chosen.Rows[0]["did"].ToString(), chosen.Rows[1]["did"].ToString() });
            // The reopened picker must carry the saved pick as a comma-joined paper, type and
            // question entry.
            StringAssert.Contains(",P" + Run + "," + type + "," + did["1"], Site.Get(path, cookies, out status));
        }

        [Test]
        public void CollectAjaxRecordsTheLearnersQuestion()
        {
            HttpStatusCode status;
            // With function=1 the page answers with the collection text. One collection row for
            // 1-admin must then exist, although no question row is made for the D+Run code.
            string answer = Site.Get("/vip/exam/examplansaveajax.aspx?function=1&DID=D" + Run + "&ECCInfo=c", Site.SignedIn(), out status);
            Assert.AreEqual("收藏试题题干", answer);
            Assert.AreEqual("1", new TB_ExtExamCollectionService().dbTools.ExecuteSQLScalar(
                "select count(*) from TB_ExtExamCollection where sDID='D" + Run + "' and sEppUserID='1-admin'"));
        }
    }
}
