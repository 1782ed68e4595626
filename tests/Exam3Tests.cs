/*
 * Exercises the extended exam admin pages and the learner pages over HTTP with a signed-in cookie
 * container. Results are checked either in the returned HTML or by reading tables directly through
 * the sort service's database helper. Every name is tagged with Run, so rows from one run of the
 * class are told apart from rows left by earlier runs. AddSort creates a sort through its manager
 * form and reads its generated code back by name. Row and Click together drive the list pages'
 * repeater: Row finds a row's checkbox, and Click posts the page back with a chosen event target.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;
using Us.BLL.Extend.extexam;

namespace LanviRen.Tests
{
    /// <summary>The exam sort trees, lists and manager, score items, plans, paper types, collections and the learner's pages.</summary>
    public class Exam3Tests
    {
        /// <summary>
        /// The letter 'y' and seven hex digits, fixed once per class load and shared by every test
        /// in it.
        /// </summary>
        static readonly string Run = "y" + Guid.NewGuid().ToString("N").Substring(0, 7);
        const string A = "/admin/extexam/";
        static readonly TB_ExtExamSortService Sorts = new TB_ExtExamSortService();

        /// <summary>
        /// Returns the first value of a statement run through the service's own database helper,
        /// for checks the pages do not show.
        /// </summary>
        static string Scalar(string sql) { return Sorts.dbTools.ExecuteSQLScalar(sql); }

        /// <summary>Adds a sort on its manager; returns its code (sSID).</summary>
        static string AddSort(CookieContainer cookies, string name, string parent = "0")
        {
            StringAssert.Contains("成功", Site.Submit(cookies, A + "extexamsortmanager.aspx",
                "txtSID=&txtSName=" + name + "&txtParentID=" + parent + "&txtShowID=1&txtSInfo=x&btnSubmit=ok"));
            // The form is sent with an empty txtSID, so the new code is read back through the
            // Run-tagged name.
            return Scalar("select sSID from TB_ExtExamSort where sSName='" + name + "'");
        }

        static string Row(string page, string text, string field)
        {
            // Splitting on '<tr' gives one piece per table row, and the first piece that holds
            // text is used. From it the field's full repeater control name (rptInfo$ctlNN$field)
            // is returned, or an empty string when that row lacks the field. null comes back only
            // when no row holds text.
            foreach (string row in page.Split(new[] { "<tr" }, StringSplitOptions.None))
                if (row.Contains(text)) return Regex.Match(row, "name=\"(rptInfo\\$ctl\\d+\\$" + field + ")\"").Groups[1].Value;
            return null;
        }

        static string Click(CookieContainer cookies, string path, string page, string target, string fields)
        {
            HttpStatusCode status;
            // Resends the page's hidden fields with the given inputs and names target as
            // __EVENTTARGET, the way a link button posts back; __EVENTARGUMENT is sent empty.
            return Site.Post(path, Site.Hidden(page) + fields + "&__EVENTTARGET=" + target + "&__EVENTARGUMENT=", cookies, out status);
        }

        [Test]
        public void SortTreesShowEverySortAndTheAjaxMovesOneUnderAnother()
        {
            var cookies = Site.SignedIn();
            string a = AddSort(cookies, "ta" + Run), b = AddSort(cookies, "tb" + Run);
            HttpStatusCode status;
            // Each of the three tree pages must render sort b as a list item titled with its name.
            foreach (string tree in new[] { "extexamsorttree", "extexamsorttreedata", "extexamsorttreemove" })
                StringAssert.Contains("<li id=\"" + b + "\" title=\"tb" + Run + "\">", Site.Get(A + tree + ".aspx", cookies, out status));
            // The select tree renders each sort as a checkbox in group MenuGroup0, followed by a
            // label with its name.
            StringAssert.Contains("value=\"" + a + "\" name=\"MenuGroup0\" id=\"" + a + "\" /><label for=\"" + a + "\">ta" + Run,
                Site.Get(A + "extexamsorttreeselect.aspx", cookies, out status));
            // sValue '0;' followed by b asks to move b under a. Afterwards both parent columns of
            // b must hold a, and its iSort must read 2.
            Site.Get(A + "extexamsorttreeajax.aspx?ac=TB_ExtExamSort&sID=" + a + "&sValue=0;" + b, cookies, out status);
            Assert.AreEqual(a, Scalar("select sSParentID from TB_ExtExamSort where sSID='" + b + "'"));
            Assert.AreEqual(a, Scalar("select sParentID from TB_ExtExamSort where sSID='" + b + "'"), "the manager reads the parent the tree moved it to");
            Assert.AreEqual("2", Scalar("select iSort from TB_ExtExamSort where sSID='" + b + "'"));
        }

        [Test]
        public void SortsMadeUnderCode100FillTheExamSortAndPointListsAndTheSortListNamesTheirParent()
        {
            var cookies = Site.SignedIn();
            // Three levels: a sort under code 100, one under that sort, and one under the second.
            string subject = AddSort(cookies, "su" + Run, "100"), level = AddSort(cookies, "lv" + Run, subject), deeper = AddSort(cookies, "dp" + Run, level);
            HttpStatusCode status;
            // The page scripts are matched on the lower-cased code, so the code is lower-cased
            // before the check.
            StringAssert.Contains("$('#" + subject.ToLower() + "').click", Site.Get("/admin/exam/examsortlist.aspx", cookies, out status));
            string points = Site.Get("/admin/exam/exampointlist.aspx", cookies, out status);
            StringAssert.Contains("$('#" + level.ToLower() + "').click", points);
            // The third-level sort must not appear on the point list, which is expected to carry
            // only the direct children of sorts under 100.
            StringAssert.DoesNotContain("$('#" + deeper.ToLower() + "')", points, "a level's own sorts are no subject's levels");
            // In the searched list, the row's name cell must be followed directly by a cell
            // holding the parent's code.
            StringAssert.Contains(">lv" + Run + "</td><td>" + subject + "<", Site.Submit(cookies, A + "extexamsortlist.aspx", "txtSName=lv" + Run + "&btnSearch=q"));
        }

        [Test]
        public void QuestionPlanAndPaperTypeFormsKeepEveryFieldTyped()
        {
            var cookies = Site.SignedIn();
            // drpDNumber=5 is expected to come back selected and to build options up to 选项E.
            StringAssert.Contains("成功", Site.Submit(cookies, A + "extexamdatamanager.aspx", "txtSID=&txtDTitle=q" + Run
                + "&txtDAsk=ask" + Run + "&txtDAnalysis=why" + Run + "&drpDNumber=5&drpEnableState=1&drpTID=&drpDGrade=2&btnSubmit=ok"));
            HttpStatusCode status;
            string form = Site.Get(A + "extexamdatamanager.aspx?iID=" + Scalar("select iID from TB_ExtExamData where sDTitle='q" + Run + "'"), cookies, out status);
            StringAssert.Contains("ask" + Run + "</textarea>", form);
            StringAssert.Contains("why" + Run + "</textarea>", form);
            StringAssert.Contains("<option selected=\"selected\" value=\"5\">", form);
            StringAssert.Contains("选项E", form, "five options are built for the question");

            StringAssert.Contains("成功", Site.Submit(cookies, A + "extexamplanmanager.aspx", "txtEppName=pv" + Run + "&drpEppType=1&drpEppMode=1&drpEppNumber=&drpEppDate="
                + "&drpEppShowScoreType=1&txtEppShowScore=90&txtEppTeacher=t" + Run + "&drpEppIsPwd=&txtEppInfo=info" + Run + "&btnSubmit=ok"));
            form = Site.Get(A + "extexamplanmanager.aspx?TID=" + Scalar("select iID from TB_ExtExamPlan where sEppName='pv" + Run + "'"), cookies, out status);
            StringAssert.Contains("value=\"t" + Run + "\"", form);
            StringAssert.Contains("value=\"90\"", form);
            StringAssert.Contains("info" + Run + "</textarea>", form);
            StringAssert.Contains("<option selected=\"selected\" value=\"1\">不显示", form);

            StringAssert.Contains("成功", Site.Submit(cookies, A + "extexampapertypemanager.aspx", "txtEPTName=pk" + Run + "&txtEPID=K" + Run
                + "&txtEPTCount=4&txtEPTScore=5&txtShowID=2&btnSubmit=ok"));
            // The three numbers sent are stored in sEPTCount, sEPTScore and sShowID; they are
            // joined with '|' in SQL so one scalar checks all three.
            Assert.AreEqual("4|5|2", Scalar("select sEPTCount||'|'||sEPTScore||'|'||sShowID from TB_ExtExamPaperType where sEPID='K" + Run + "'"));
        }

        [Test]
        public void SortListSearchKeepsTheNamedSortAndTheManagerDeletesIt()
        {
            var cookies = Site.SignedIn();
            AddSort(cookies, "la" + Run);
            string b = AddSort(cookies, "lb" + Run);
            string list = A + "extexamsortlist.aspx";
            string found = Site.Submit(cookies, list, "txtSName=lb" + Run + "&btnSearch=q");
            StringAssert.Contains(">lb" + Run + "<", found);
            StringAssert.DoesNotContain("la" + Run, found, "the name filter keeps only the matching sort");
            // Submitting btnDelete on the manager opened with the sort's code removes its row, as
            // the count of zero confirms.
            StringAssert.Contains("成功", Site.Submit(cookies, A + "extexamsortmanager.aspx?sSID=" + b, "txtSID=" + b + "&txtSName=x&btnDelete=del"));
            Assert.AreEqual("0", Scalar("select count(*) from TB_ExtExamSort where sSID='" + b + "'"));
        }

        [Test]
        public void ScoreItemListFindsTheItemsOfAQuestionAndDeletesOne()
        {
            var cookies = Site.SignedIn();
            foreach (string n in new[] { "1", "2" })
                StringAssert.Contains("成功", Site.Submit(cookies, A + "extexamscoreitemmanager.aspx", "txtEESID=E" + Run + "&txtEPID=P" + Run
                    + "&txtEppID=L" + Run + "&txtDID=D" + Run + n + "&txtDAnswer=A&drpEESIsRight=1&txtEPScore=5&txtDUserAnswer=A&btnSubmit=ok"));
            string list = A + "extexamscoreitemlist.aspx";
            string found = Site.Submit(cookies, list, "txtEPID=P" + Run + "&txtEppID=L" + Run + "&txtDID=D" + Run + "2&btnSearch=q");
            StringAssert.Contains(">D" + Run + "2<", found);
            StringAssert.DoesNotContain(">D" + Run + "1<", found, "the question filter keeps only that question's item");
            // Ticks the checkbox in the row for question 2 and posts the delete link; the filter
            // field is sent again so the result keeps the same search.
            string after = Click(cookies, list, found, "LnkBDelete", "txtDID=D" + Run + "2&" + Row(found, ">D" + Run + "2<", "chkSkyChoose") + "=on");
            StringAssert.DoesNotContain(">D" + Run + "2<", after);
        }

        [Test]
        public void PlanWithItsPasswordAndItsPaperQuestionTypesAreAddedAndEdited()
        {
            var cookies = Site.SignedIn();
            StringAssert.Contains("成功", Site.Submit(cookies, A + "extexamplanmanager.aspx", "txtEppName=pl" + Run
                + "&drpEppType=1&drpEppMode=1&drpEppNumber=1&drpEppDate=&drpEppShowScoreType=1&drpEppIsPwd=&btnSubmit=ok"));
            string plan = Scalar("select iID from TB_ExtExamPlan where sEppName='pl" + Run + "'");
            // The edit sends a date range with drpEppDate=0 and the password Pw with
            // drpEppIsPwd=true; the saved start date is then read by the new name.
            StringAssert.Contains("修改", Site.Submit(cookies, A + "extexamplanmanager.aspx?TID=" + plan, "txtEppName=pl" + Run
                + "e&drpEppType=0&drpEppMode=1&drpEppNumber=1&drpEppDate=0&txtEppStartDate=2026-01-01&txtEppEndDate=2026-12-31&drpEppShowScoreType=1&drpEppIsPwd=true&txtEppPwd=Pw&btnSubmit=ok"));
            Assert.AreEqual("2026-01-01", Scalar("select sEppStartDate from TB_ExtExamPlan where sEppName='pl" + Run + "e'"));
            HttpStatusCode status;
            string pwd = A + "extexamsorttreeajax.aspx?ac=JudgeExtExamPlanPwd&sID=" + plan + "&PSD=";
            // The password is stored as Pw and asked as pW: the check answers 1 for a match that
            // ignores case, and 0 otherwise.
            Assert.AreEqual("1", Site.Get(pwd + "pW", cookies, out status), "the plan's password, in any case, is accepted");
            Assert.AreEqual("0", Site.Get(pwd + "x", cookies, out status));

            StringAssert.Contains("成功", Site.Submit(cookies, A + "extexampapertypemanager.aspx", "txtEPTName=pt" + Run + "&txtEPID=P" + Run + "&txtEPTCount=2&btnSubmit=ok"));
            StringAssert.Contains("成功", Site.Submit(cookies, A + "extexampapertypeitemmanager.aspx", "txtEPID=P" + Run + "&txtDID=D" + Run + "&btnSubmit=ok"));
            string item = Scalar("select iID from TB_ExtExamPaperTypeItem where sEPID='P" + Run + "'");
            // Editing the item by ValuesID changes its question id from D to E, while the paper
            // type row keeps its name.
            StringAssert.Contains("修改", Site.Submit(cookies, A + "extexampapertypeitemmanager.aspx?ValuesID=" + item, "txtEPID=P" + Run + "&txtDID=E" + Run + "&btnSubmit=ok"));
            Assert.AreEqual("E" + Run, Scalar("select sDID from TB_ExtExamPaperTypeItem where iID=" + item));
            Assert.AreEqual("pt" + Run, Scalar("select sEPTName from TB_ExtExamPaperType where sEPID='P" + Run + "'"));
        }

        [Test]
        public void LearnerCollectsTwoQuestionsSeesThemUnderTheirNameAndCollectingAgainRemovesOne()
        {
            var cookies = Site.SignedIn();
            HttpStatusCode status;
            foreach (string n in new[] { "1", "2" })
                Site.Get("/vip/exam/examplansaveajax.aspx?function=1&DID=C" + Run + n + "&ECCInfo=i" + Run + n, cookies, out status);
            string mine = Site.Get("/vip/exam/examcollectionlist.aspx", cookies, out status);
            StringAssert.Contains("欢迎您", mine, "the header control names the signed-in learner");
            StringAssert.Contains(">i" + Run + "1<", mine);
            StringAssert.Contains(">i" + Run + "2<", mine);
            // The same call for a question that is already collected removes it and answers the
            // exact message checked here.
            Assert.AreEqual("收藏试题题干删除成功", Site.Get("/vip/exam/examplansaveajax.aspx?function=1&DID=C" + Run + "1", cookies, out status));
            StringAssert.DoesNotContain(">i" + Run + "1<", Site.Get("/vip/exam/examcollectionlist.aspx", cookies, out status));
        }

        [Test]
        public void LearnerWhoseNameHasMarkupSeesItAsTextInTheHeader()
        {
            string user = "n" + Run;
            // The new learner takes admin's stored password value, so signing in with 'admin'
            // works; the user name carries bold tags.
            Sorts.dbTools.ExecuteSQL("insert into TB_UserInfo (sUserID, sLoginID, sUserName, sUserPwd, sIsDel) select '" + user + "','" + user + "','<b>" + user + "</b>', sUserPwd, '0' from TB_UserInfo where sUserID='admin'");
            var cookies = new CookieContainer();
            HttpStatusCode status;
            Site.Post("/admin/default.aspx", Site.Hidden(Site.Get("/admin/default.aspx", cookies, out status)) + "sLoginID=" + user + "&sUserPwd=admin", cookies, out status);
            foreach (string page in new[] { "examcollectionlist", "index" })
            {
                string html = Site.Get("/vip/exam/" + page + ".aspx", cookies, out status);
                // The name must appear entity-encoded just before the welcome text, and never as
                // live markup.
                StringAssert.Contains("&lt;b&gt;" + user + "&lt;/b&gt;</a></span>欢迎您", html, page);
                StringAssert.DoesNotContain("<b>" + user, html, page);
            }
        }
    }
}
