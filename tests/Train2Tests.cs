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
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);

        static string Enc(string s) { return Uri.EscapeDataString(s); }

        static string Post(string path, CookieContainer cookies, string page, string fields)
        {
            HttpStatusCode status;
            if (page == null) page = Site.Get(path, cookies, out status);
            string reply = Site.Post(path, Site.Hidden(page) + fields, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, reply);
            return reply;
        }

        static string Plan(CookieContainer cookies, string name, string from, string to)
        {
            StringAssert.Contains("成功", Post("/admin/exttrain/exttrainplanmanager.aspx", cookies, null, "txtTrainName=" + name
                + "&drpTPState=1&drpExtTPState=1&txtMinNumber=1&txtMaxNumber=9&txtBMDate=" + from + "&txtBMEndDate=" + to + "&btnSubmit=save"));
            return Scalar("select iID from TB_ExtTrainPlan where sTrainName=@v", name);
        }

        static string Register(CookieContainer cookies, string plan, string user)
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
            StringAssert.StartsWith("TP", Scalar("select sTrainID from TB_ExtTrainPlan where iID=@v", plan));
            string one = Register(cookies, plan, "ra" + Run), two = Register(cookies, plan, "rb" + Run);
            string n1 = Scalar("select sSTNumber from TB_ExtTrainReg where iID=@v", one);
            StringAssert.StartsWith("TR", n1);
            Assert.AreNotEqual(n1, Scalar("select sSTNumber from TB_ExtTrainReg where iID=@v", two));
            StringAssert.Contains("成功", Post("/admin/exttrain/exttrainregmanager.aspx?id=" + one, cookies, null,
                "drpBMType=" + Enc("单位") + "&txtUserID=ra" + Run + "&txtUserName=rx" + Run + "&btnSubmit=save"));
            Assert.AreEqual("rx" + Run, Scalar("select sUserName from TB_ExtTrainReg where iID=@v", one));
        }

        [Test]
        public void ClosedRegistrationWindowStopsTheSaveButton()
        {
            var cookies = Site.SignedIn();
            string plan = Plan(cookies, "rc" + Run, "2020-01-01", "2020-02-01");
            HttpStatusCode status;
            StringAssert.Contains("时间已截止", Site.Get("/admin/exttrain/exttrainregmanager.aspx?PlanID=" + plan, cookies, out status));
        }

        [Test]
        public void OwnPlansListShowsThePlansTheUserAdded()
        {
            var cookies = Site.SignedIn();
            Plan(cookies, "ro" + Run, "2020-01-01", "2099-01-01");
            HttpStatusCode status;
            StringAssert.Contains("<td>ro" + Run + "</td>", Site.Get("/admin/exttrain/exttrainplanlistsearch.aspx", cookies, out status));
        }

        [Test]
        public void ScoreAndCertificateAreRecordedAndTheCertificateListFindsThem()
        {
            var cookies = Site.SignedIn();
            string reg = Register(cookies, Plan(cookies, "rs" + Run, "2020-01-01", "2099-01-01"), "rs" + Run);
            // Approval (sBMState 1) is the job of the licence-checked auditing list.
            Scalar("update TB_ExtTrainReg set sBMState='1' where sUserID=@v", "rs" + Run);
            StringAssert.Contains("Success", Post("/admin/exttrain/exttrainregscoremanager.aspx?iID=" + reg, cookies, null,
                "drpCJState=" + Enc("合格") + "&drpCertIsHave=" + Enc("是") + "&btnSubmit=save"));
            StringAssert.Contains("成功", Post("/admin/exttrain/exttrainregcertmanager.aspx?ID=" + reg, cookies, null,
                "drpCertSendState=" + Enc("已发放") + "&txtCertReceive=me&btnSubmit=save"));
            string found = Post("/admin/exttrain/exttrainregcertlist.aspx", cookies, null, "txtUserID=rs" + Run + "&drpCJState=" + Enc("合格") + "&btnSearch=go");
            StringAssert.IsMatch("<td>rs" + Run + "</td>.*<td>合格</td><td>是</td><td>已发放</td>", found);
            HttpStatusCode status;
            string doc = Site.Get("/admin/exttrain/exttrainregexport.aspx?SN=" + Scalar("select sSTNumber from TB_ExtTrainReg where iID=@v", reg), cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status);
            StringAssert.StartsWith("PK", doc);
        }

        [Test]
        public void PenaltyDetailIsAddedEditedFoundAndDeleted()
        {
            var cookies = Site.SignedIn();
            Scalar("insert into SkyDepartment (sSkyDID, sSkyDName) values (@v, @v)", "D" + Run);
            Scalar("insert into SkyClass (sSkyCID, sSkyCName, sSkyDID) values (@v, @v, 'D" + Run + "')", "C" + Run);
            Scalar("insert into SkyStudent (sUserID, sUserName, sSkyDID, sSkyCID) values (@v, @v, 'D" + Run + "', 'C" + Run + "')", "S" + Run);
            StringAssert.Contains("成功", Post("/admin/exttrain/extrewardmanager.aspx", cookies, null,
                "txtRID=P" + Run + "&txtRName=p" + Run + "&drpRewardType=2&btnSubmit=save"));
            const string manager = "/admin/exttrain/extrewardcfdetailmanager.aspx";
            string fields = "drpSkyDID=D" + Run + "&drpSkyCID=C" + Run;
            string page = Post(manager, cookies, Post(manager, cookies, null, fields + "&__EVENTTARGET=drpSkyDID"), fields + "&__EVENTTARGET=drpSkyCID");
            fields += "&drpUserID=" + Enc("S" + Run + "#C" + Run) + "&drpRID=P" + Run;
            StringAssert.Contains("成功", Post(manager, cookies, page, fields + "&txtRDName=d" + Run + "&btnSubmit=save"));
            string id = Scalar("select iID from TB_ExtRewardDetail where sRID=@v", "P" + Run);
            StringAssert.Contains("成功", Post(manager + "?iID=" + id, cookies, null, fields + "&txtRDName=e" + Run + "&btnSubmit=save"));

            const string bills = "/admin/exttrain/extrewardcfdetailbilllist.aspx";
            string list = Post(bills, cookies, null, "drpRewardType=2&drpWFState=1&drpRID=P" + Run + "&btnSearch=go");
            StringAssert.Contains("<td>e" + Run + "</td>", list);
            string box = Regex.Match(list, "<span title=\"" + id + "\"><input id=\"[^\"]*\" type=\"checkbox\" name=\"([^\"]*)\"").Groups[1].Value;
            Post(bills, cookies, list, Enc(box) + "=on&drpRewardType=2&drpWFState=1&drpRID=P" + Run + "&__EVENTTARGET=LnkBDelete");
            Assert.AreEqual("", Scalar("select iID from TB_ExtRewardDetail where sRID=@v", "P" + Run));
        }

        [Test]
        public void RewardSumFiltersByDepartment()
        {
            var cookies = Site.SignedIn();
            StringAssert.Contains("成功", Post("/admin/exttrain/extrewardmanager.aspx", cookies, null,
                "txtRID=Q" + Run + "&txtRName=q" + Run + "&drpRewardType=1&btnSubmit=save"));
            Scalar("update TB_ExtReward set sSkyDID=@v where sRID='Q" + Run + "'", "E" + Run);
            const string sum = "/admin/exttrain/extrewarddetailsum.aspx";
            StringAssert.Contains("<td>Q" + Run + "</td>", Post(sum, cookies, null, "txtTrainID=E" + Run + "&btnSearch=go"));
            StringAssert.DoesNotContain("<td>Q" + Run + "</td>", Post(sum, cookies, null, "txtTrainID=F" + Run + "&btnSearch=go"));
        }
    }
}
