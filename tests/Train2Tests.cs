/*
 * Exercises the exttrain pages for plans, registrations, scores, certificates, rewards and penalty
 * details through signed-in posts. Post sends a page's view state plus fields, either from a page
 * the caller already holds or from a fresh GET, and asserts a 200 answer. Plan and Register build
 * the usual chain of a plan and then registrations under its iID, and return ids found by the
 * posted name or user. Shows checks that a reopened form carries a typed value in an input, text
 * area or drop-down. Run suffixes every key so one run's rows never collide with another's.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>Training registrations, scores, certificates and penalty details (exttrain), through the running pages.</summary>
    [TestFixture]
    public class Train2Tests
    {
        /// <summary>
        /// Six hex digits fixed for the class; the two-letter prefixes (rp, ra, rs, f, P, Q) keep
        /// each test's rows apart.
        /// </summary>
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);

        /// <summary>
        /// Percent-escapes a form value, such as a Chinese option text, for the urlencoded body.
        /// </summary>
        static string Enc(string s) { return Uri.EscapeDataString(s); }

        /// <summary>
        /// Unlike Site.Submit, this can post back a page the caller already has, with that page's
        /// own view state. The penalty test needs this to tick a checkbox the list rendered. With
        /// page null, it GETs the form first without checking that GET's status.
        /// </summary>
        internal static string Post(string path, CookieContainer cookies, string page, string fields)
        {
            HttpStatusCode status;
            // The GET's status is overwritten by the post's, so only the post's status is
            // asserted.
            if (page == null) page = Site.Get(path, cookies, out status);
            string reply = Site.Post(path, Site.Hidden(page) + fields, cookies, out status);
            // The reply is the failure message, so a server error page shows in the test output.
            Assert.AreEqual(HttpStatusCode.OK, status, reply);
            return reply;
        }

        /// <summary>
        /// Creates a plan whose registration window runs from `from` to `to`, holding one to nine
        /// people. It returns the iID found by the plan name, so the name must be unique per test.
        /// </summary>
        internal static string Plan(CookieContainer cookies, string name, string from, string to)
        {
            StringAssert.Contains("成功", Post("/admin/exttrain/exttrainplanmanager.aspx", cookies, null, "txtTrainName=" + name
                + "&drpTPState=1&drpExtTPState=1&txtMinNumber=1&txtMaxNumber=9&txtBMDate=" + from + "&txtBMEndDate=" + to + "&btnSubmit=save"));
            return Scalar("select iID from TB_ExtTrainPlan where sTrainName=@v", name);
        }

        /// <summary>
        /// Registers one person under the plan given by PlanID and returns the registration's iID
        /// found by the user id.
        /// </summary>
        internal static string Register(CookieContainer cookies, string plan, string user)
        {
            StringAssert.Contains("成功", Post("/admin/exttrain/exttrainregmanager.aspx?PlanID=" + plan, cookies, null,
                "drpBMType=" + Enc("个人") + "&txtUserID=" + user + "&txtUserName=" + user + "&btnSubmit=save"));
            return Scalar("select iID from TB_ExtTrainReg where sUserID=@v", user);
        }

        [Test]
        public void RegistrationsGetTheirOwnNumbersAndEditKeepsTheRow()
        {
            var cookies = Site.SignedIn();
            string plan = Plan(cookies, "rp" + Run, "2020-01-01", "2099-01-01");
            // A new plan is given its own training number starting with TP.
            StringAssert.StartsWith("TP", Scalar("select sTrainID from TB_ExtTrainPlan where iID=@v", plan));
            string one = Register(cookies, plan, "ra" + Run), two = Register(cookies, plan, "rb" + Run);
            // Each registration gets a number starting with TR, and two registrations of the same
            // plan must get different numbers.
            string n1 = Scalar("select sSTNumber from TB_ExtTrainReg where iID=@v", one);
            StringAssert.StartsWith("TR", n1);
            Assert.AreNotEqual(n1, Scalar("select sSTNumber from TB_ExtTrainReg where iID=@v", two));
            // Posting to ?id= edits the existing row rather than adding one; the name changes from
            // ra to rx on the same iID.
            StringAssert.Contains("成功", Post("/admin/exttrain/exttrainregmanager.aspx?id=" + one, cookies, null,
                "drpBMType=" + Enc("单位") + "&txtUserID=ra" + Run + "&txtUserName=rx" + Run + "&btnSubmit=save"));
            Assert.AreEqual("rx" + Run, Scalar("select sUserName from TB_ExtTrainReg where iID=@v", one));
        }

        [Test]
        public void ClosedRegistrationWindowStopsTheSaveButton()
        {
            var cookies = Site.SignedIn();
            // The registration window lies wholly in the past, so the registration form must show
            // the closed text instead of letting a save go through.
            string plan = Plan(cookies, "rc" + Run, "2020-01-01", "2020-02-01");
            HttpStatusCode status;
            StringAssert.Contains("时间已截止", Site.Get("/admin/exttrain/exttrainregmanager.aspx?PlanID=" + plan, cookies, out status));
        }

        [Test]
        public void OwnPlansListShowsThePlansTheUserAdded()
        {
            var cookies = Site.SignedIn();
            // The search list shows plans the signed-in user added; the plan's name appears in a
            // cell of its own.
            Plan(cookies, "ro" + Run, "2020-01-01", "2099-01-01");
            HttpStatusCode status;
            StringAssert.Contains("<td>ro" + Run + "</td>", Site.Get("/admin/exttrain/exttrainplanlistsearch.aspx", cookies, out status));
        }

        [Test]
        public void ScoreAndCertificateAreRecordedAndTheCertificateListFindsThem()
        {
            var cookies = Site.SignedIn();
            string plan = Plan(cookies, "rs" + Run, "2020-01-01", "2099-01-01");
            // A registration entered with its score (报名状态 是) is one the certificate list takes.
            StringAssert.Contains("Success", Post("/admin/exttrain/exttrainregscoremanager.aspx?ipid=" + plan, cookies, null, "drpBMType=" + Enc("个人")
                + "&txtUserID=rs" + Run + "&txtUserName=rs" + Run + "&drpCJState=" + Enc("合格") + "&drpCertIsHave=" + Enc("是") + "&btnSubmit=save"));
            // The score form wrote the registration itself, so its iID is found by the user id
            // posted there.
            string reg = Scalar("select iID from TB_ExtTrainReg where sUserID=@v", "rs" + Run);
            // Records the certificate as handed out to a named receiver on the same registration
            // row.
            StringAssert.Contains("成功", Post("/admin/exttrain/exttrainregcertmanager.aspx?ID=" + reg, cookies, null,
                "drpCertSendState=" + Enc("已发放") + "&txtCertReceive=me&btnSubmit=save"));
            string found = Post("/admin/exttrain/exttrainregcertlist.aspx", cookies, null, "txtUserID=rs" + Run + "&drpCJState=" + Enc("合格") + "&btnSearch=go");
            // The cells must come in this order on one line, since "." does not cross a line
            // break.
            StringAssert.IsMatch("<td>rs" + Run + "</td>.*<td>是</td><td>是</td><td>合格</td><td>是</td><td>已发放</td>", found);
            // The 培训 filter offers the plan manager's plans by the number their registrations keep, and filters by it.
            string train = Scalar("select sTrainID from TB_ExtTrainPlan where iID=@v", plan);
            const string certs = "/admin/exttrain/exttrainregcertlist.aspx";
            // The option's value is the plan's sTrainID and its text is the plan name, so
            // filtering uses the number the registrations keep.
            StringAssert.Contains("value=\"" + train + "\">rs" + Run + "</option>", Post(certs, cookies, null, "drpTrainID=" + train + "&btnSearch=go"));
            StringAssert.Contains("<td>rs" + Run + "</td>", Post(certs, cookies, null, "drpTrainID=" + train + "&btnSearch=go"));
            // A second plan gives another training number. Filtering by it must not return the
            // first plan's registration.
            string other = Scalar("select sTrainID from TB_ExtTrainPlan where iID=@v", Plan(cookies, "ro2" + Run, "2020-01-01", "2099-01-01"));
            StringAssert.DoesNotContain("<td>rs" + Run + "</td>", Post(certs, cookies, null, "drpTrainID=" + other + "&btnSearch=go"));
            // One registered on the registration form (报名状态 0) waits for its score: the certificate list leaves it out.
            Register(cookies, plan, "rw" + Run);
            // Register saves with 报名状态 0, so the certificate list leaves this registration out
            // even when searched by its own user id.
            StringAssert.DoesNotContain("<td>rw" + Run + "</td>", Post("/admin/exttrain/exttrainregcertlist.aspx", cookies, null, "txtUserID=rw" + Run + "&btnSearch=go"));
            HttpStatusCode status;
            // The export is asked for by the registration's number (SN), not its iID.
            string doc = Site.Get("/admin/exttrain/exttrainregexport.aspx?SN=" + Scalar("select sSTNumber from TB_ExtTrainReg where iID=@v", reg), cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status);
            // "PK" is the zip signature, which an Office Open XML document starts with.
            StringAssert.StartsWith("PK", doc);
        }

        /// <summary>The reopened form shows the value typed into each named control (box, text area or chosen item).</summary>
        static void Shows(string form, string control, string value)
        {
            // Three alternatives cover the three kinds of control. The first is an input whose
            // value attribute comes before its name. The second is a text area whose content is
            // the value. The third is a select whose selected option has that value; the
            // (?!</select>) guard keeps the match inside that one select. The control name is the
            // failure message, which shows which field was lost.
            StringAssert.IsMatch("value=\"" + value + "\"[^>]*name=\"" + control + "\"|name=\"" + control + "\"(?:[^>]*>\\s*" + value + "</textarea>"
                + "|[^>]*>(?:(?!</select>)[\\s\\S])*selected=\"selected\" value=\"" + value + "\")", form, control);
        }

        [Test]
        public void FormsKeepEveryFieldTypedAfterSavingAndReopening()
        {
            var cookies = Site.SignedIn();
            HttpStatusCode status;
            string t = "f" + Run;
            // Saves a plan with the unit (单位) type and every free-text field, each holding a
            // prefix plus t so the values can be told apart.
            StringAssert.Contains("成功", Post("/admin/exttrain/exttrainplanmanager.aspx", cookies, null, "txtTrainName=" + t + "&drpTPState=1&drpExtTPState=1&drpBMType="
                + Enc("单位") + "&txtUserTel=tel" + t + "&txtSPEmail=mail" + t + "&txtUserJTDZ=addr" + t + "&txtTPTntro=intro" + t + "&txtTPPlan=plan" + t + "&btnSubmit=save"));
            string plan = Scalar("select iID from TB_ExtTrainPlan where sTrainName=@v", t);
            string form = Site.Get("/admin/exttrain/exttrainplanmanager.aspx?ID=" + plan, cookies, out status);
            Shows(form, "drpBMType", "单位");
            // Each pair is control:prefix, and the expected value is the prefix plus t, so
            // txtUserTel must show "tel" + t.
            foreach (string c in new[] { "txtUserTel:tel", "txtSPEmail:mail", "txtUserJTDZ:addr", "txtTPTntro:intro", "txtTPPlan:plan" })
                Shows(form, c.Split(':')[0], c.Split(':')[1] + t);

            // Enters a registration with its score, sex, nationality and certificate fields
            // through the score form.
            StringAssert.Contains("Success", Post("/admin/exttrain/exttrainregscoremanager.aspx?ipid=" + plan, cookies, null, "drpBMType=" + Enc("个人") + "&txtUserID=" + t
                + "&txtUserName=" + t + "&drpUserSex=" + Enc("女") + "&txtSGuoBie=gb" + t + "&drpCJState=" + Enc("合格") + "&txtBMScore=88&txtCertName=cn" + t
                + "&txtCertNumber=no" + t + "&txtCertAddr=ca" + t + "&btnSubmit=save"));
            // Reopens that registration in the certificate manager, which must show the fields
            // that were entered on the score form.
            form = Site.Get("/admin/exttrain/exttrainregcertmanager.aspx?ID=" + Scalar("select iID from TB_ExtTrainReg where sUserID=@v", t), cookies, out status);
            Shows(form, "drpUserSex", "女");
            Shows(form, "txtBMScore", "88");
            foreach (string c in new[] { "txtSGuoBie:gb", "txtCertName:cn", "txtCertNumber:no", "txtCertAddr:ca" })
                Shows(form, c.Split(':')[0], c.Split(':')[1] + t);

            // Reward type 2 with company, policy and info texts; the reward is reopened below
            // through IDValue.
            StringAssert.Contains("成功", Post("/admin/exttrain/extrewardmanager.aspx", cookies, null, "txtRID=" + t + "&txtRName=" + t + "&drpRewardType=2&txtRCompany=co" + t
                + "&txtRPolicy=po" + t + "&txtRInfo=in" + t + "&btnSubmit=save"));
            form = Site.Get("/admin/exttrain/extrewardmanager.aspx?IDValue=" + Scalar("select iID from TB_ExtReward where sRID=@v", t), cookies, out status);
            foreach (string c in new[] { "txtRCompany:co", "txtRPolicy:po", "txtRInfo:in" })
                Shows(form, c.Split(':')[0], c.Split(':')[1] + t);

            // drpRID names the reward just saved by its sRID t, which links the penalty detail to
            // it.
            StringAssert.Contains("成功", Post("/admin/exttrain/extrewardcfdetailmanager.aspx", cookies, null, "drpRID=" + t + "&txtRDName=" + t + "&txtRDDate=2024-05-06&txtRDInfo=in" + t
                + "&txtRDSelfNote=sn" + t + "&txtRDCompanyNote=cn" + t + "&btnSubmit=save"));
            form = Site.Get("/admin/exttrain/extrewardcfdetailmanager.aspx?iID=" + Scalar("select iID from TB_ExtRewardDetail where sRDName=@v", t), cookies, out status);
            // The date must come back in the same year-month-day form it was typed in.
            Shows(form, "txtRDDate", "2024-05-06");
            foreach (string c in new[] { "txtRDInfo:in", "txtRDSelfNote:sn", "txtRDCompanyNote:cn" })
                Shows(form, c.Split(':')[0], c.Split(':')[1] + t);
        }

        [Test]
        public void PenaltyDetailIsAddedEditedFoundAndDeleted()
        {
            var cookies = Site.SignedIn();
            // A type-2 reward that the penalty detail below belongs to.
            StringAssert.Contains("成功", Post("/admin/exttrain/extrewardmanager.aspx", cookies, null,
                "txtRID=P" + Run + "&txtRName=p" + Run + "&drpRewardType=2&btnSubmit=save"));
            const string manager = "/admin/exttrain/extrewardcfdetailmanager.aspx";
            // A save with no iID adds a row, and the reply shows the new row's identifier after
            // 标识：.
            string added = Post(manager, cookies, null, "drpRID=P" + Run + "&txtRDName=d" + Run + "&btnSubmit=save");
            StringAssert.Contains("成功", added);
            string id = Scalar("select iID from TB_ExtRewardDetail where sRID=@v", "P" + Run);
            StringAssert.Contains("标识：" + id + "<br/>", added);
            // Posting with ?iID= edits that row, renaming it from d+Run to e+Run.
            StringAssert.Contains("成功", Post(manager + "?iID=" + id, cookies, null, "drpRID=P" + Run + "&txtRDName=e" + Run + "&btnSubmit=save"));

            const string bills = "/admin/exttrain/extrewardcfdetailbilllist.aspx";
            // The bill list is filtered to reward type 2, workflow state 1 and this reward, so
            // only this test's detail is listed.
            string list = Post(bills, cookies, null, "drpRewardType=2&drpWFState=1&drpRID=P" + Run + "&btnSearch=go");
            StringAssert.Contains("<td>e" + Run + "</td>", list);
            // The row's checkbox is found by the span whose title is the detail's iID, and its
            // name attribute is the field to send.
            string box = Regex.Match(list, "<span title=\"" + id + "\"><input id=\"[^\"]*\" type=\"checkbox\" name=\"([^\"]*)\"").Groups[1].Value;
            // Posts the list's own page so its view state holds that checkbox. The same filters go
            // with it, and __EVENTTARGET fires the delete link.
            Post(bills, cookies, list, Enc(box) + "=on&drpRewardType=2&drpWFState=1&drpRID=P" + Run + "&__EVENTTARGET=LnkBDelete");
            // Once the row is deleted, the lookup by the reward id is expected to answer an empty
            // string.
            Assert.AreEqual("", Scalar("select iID from TB_ExtRewardDetail where sRID=@v", "P" + Run));
        }

        [Test]
        public void RewardSumFiltersByDepartment()
        {
            var cookies = Site.SignedIn();
            // A type-1 reward whose row holds no department.
            StringAssert.Contains("成功", Post("/admin/exttrain/extrewardmanager.aspx", cookies, null,
                "txtRID=Q" + Run + "&txtRName=q" + Run + "&drpRewardType=1&btnSubmit=save"));
            const string sum = "/admin/exttrain/extrewarddetailsum.aspx";
            // With an empty txtTrainID the sum lists every reward, this one included.
            StringAssert.Contains("<td>Q" + Run + "</td>", Post(sum, cookies, null, "txtTrainID=&btnSearch=go"));
            // No page gives a reward its department (TB_ExtReward.sSkyDID): a department's sum leaves it out.
            StringAssert.DoesNotContain("<td>Q" + Run + "</td>", Post(sum, cookies, null, "txtTrainID=F" + Run + "&btnSearch=go"));
        }
    }
}
