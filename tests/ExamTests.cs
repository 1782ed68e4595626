using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;
using Us.BLL.Extend.extexam;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>The exam module's admin screens and the services they call (admin/extexam).</summary>
    public class ExamTests
    {
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);

        static string Submit(CookieContainer cookies, string path, string fields)
        {
            return Site.Submit(cookies, path, fields + "&btnSubmit=ok");
        }

        static string E(string s) { return Uri.EscapeDataString(s); }

        [Test]
        public void ExamTypesAreAddedSearchedAndDeleted()
        {
            CookieContainer cookies = Site.SignedIn();
            const string list = "/admin/extexam/extexamtypelist.aspx";
            foreach (string n in new[] { "mid", "end" })
                StringAssert.Contains("成功", Submit(cookies, "/admin/extexam/extexamtypemanager.aspx",
                    "txtTID=" + Run + n + "&txtTName=" + E("考-" + Run + n) + "&txtIsShow=1"));
            HttpStatusCode status;
            string page = Site.Get(list, cookies, out status);
            string found = Site.Post(list, Site.Hidden(page) + "txtTName=" + Run + "end&btnSearch=q", cookies, out status);
            StringAssert.Contains("考-" + Run + "end", found);
            StringAssert.DoesNotContain("考-" + Run + "mid", found, "the name filter keeps only the matching type");

            Match box = Regex.Match(found, "name=\"(rptInfo\\$ctl\\d+\\$chkSkyChoose)\"");
            string after = Site.Post(list, Site.Hidden(found) + "txtTName=" + Run + "end&" + box.Groups[1].Value
                + "=on&__EVENTTARGET=LnkBDelete&__EVENTARGUMENT=", cookies, out status);
            StringAssert.DoesNotContain("考-" + Run + "end", after);
        }

        [Test]
        public void SortsAndQuestionsAddedOnTheManagersShowInTheirLists()
        {
            CookieContainer cookies = Site.SignedIn();
            StringAssert.Contains("成功", Submit(cookies, "/admin/extexam/extexamsortmanager.aspx",
                "txtSID=S" + Run + "&txtSName=sort-" + Run + "&txtShowID=1&txtSInfo=x&drpSExamType="));
            StringAssert.Contains("成功", Submit(cookies, "/admin/extexam/extexamdatamanager.aspx",
                "txtSID=S" + Run + "&txtShowID=1&txtDTitle=q-" + Run + "&txtDAsk=A&txtDAnswer=A&drpEnableState=1&drpTID=&drpDGrade=1&drpDNumber=2"));
            HttpStatusCode status;
            StringAssert.Contains("sort-" + Run, Site.Get("/admin/extexam/extexamsortlist.aspx", cookies, out status));
            StringAssert.Contains("q-" + Run, Site.Get("/admin/extexam/extexamdatalist.aspx", cookies, out status));
        }

        [Test]
        public void CourseTypeListsOnlyEnabledRowsOfTheAskedKind()
        {
            DbTools db = new DbTools();
            Assert.AreEqual(0, db.AddByEntity(new TB_ExtExamCourseType { sCTID = "on" + Run, sCTName = "c" + Run, sCTType = "1" }));
            Assert.AreEqual(0, db.AddByEntity(new TB_ExtExamCourseType { sCTID = "off" + Run, sCTName = "c" + Run, sCTType = "1" }));
            db.ExecuteSQL("update TB_ExtExamCourseType set Enable=0 where sCTID='off" + Run + "'");
            var page = new PaginationPage { iPageIndex = 1, iPageSize = 20, sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtExamCourseTypeService().GetList(new TB_ExtExamCourseType { sCTName = "c" + Run, sCTType = "1" }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("on" + Run, page.dt.Rows[0]["sCTID"].ToString());
        }

        [Test]
        public void LearnersCollectionListsOwnRowsWithTheQuestionTitle()
        {
            DbTools db = new DbTools();
            db.AddByEntity(new TB_ExtExamData { sDID = "d" + Run, sDTitle = "title-" + Run });
            db.AddByEntity(new TB_ExtExamCollection { sDID = "d" + Run, sEECType = "1", sEppUserID = "u" + Run });
            db.AddByEntity(new TB_ExtExamCollection { sDID = "d" + Run, sEECType = "1", sEppUserID = "other" + Run });
            var page = new PaginationPage { iPageIndex = 1, iPageSize = 10 };
            Assert.AreEqual(0, new TB_ExtExamCollectionService().GetListFront(new TB_ExtExamCollection { sEppUserID = "u" + Run, sEECType = "1" }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("title-" + Run, page.dt.Rows[0]["sDTitle"].ToString());
        }

        [Test]
        public void ScoreItemsNameTheQuestionTheyAnswer()
        {
            DbTools db = new DbTools();
            db.AddByEntity(new TB_ExtExamData { sDID = "qd" + Run, sDTitle = "ask-" + Run });
            db.ExecuteSQL("insert into TB_ExtExamScoreItem (sEESID, sDID, sEESIsRight) values ('s" + Run + "', 'qd" + Run + "', '1')");
            var page = new PaginationPage { iPageIndex = 1, iPageSize = 10, sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtExamScoreItemService().GetList(new TB_ExtExamScoreItem { sEESID = "s" + Run }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("ask-" + Run, page.dt.Rows[0]["sEEPSDIDName"].ToString());
        }

        [Test]
        public void ScoreListKeepsOnlyTheAskedLearnersScores()
        {
            DbTools db = new DbTools();
            db.ExecuteSQL("insert into TB_ExtExamScore (sEESID, sEppUserID) values ('sc" + Run + "', 'me" + Run + "'), ('sc" + Run + "', 'you" + Run + "')");
            var page = new PaginationPage { iPageIndex = 1, iPageSize = 10, sKeyID = "iID" };
            Assert.AreEqual(0, new TB_ExtExamScoreService().GetList(new TB_ExtExamScore { sEESID = "sc" + Run, sEppUserID = "me" + Run }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("me" + Run, page.dt.Rows[0]["sEppUserID"].ToString());
        }
    }
}
