using System;
using System.Data;
using System.Net;
using NUnit.Framework;
using Us.BLL.Extend.extjob;
using Us.Entity.Extend;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>Jobs of the employment pages (admin/extjob) through the running program, as a browser posts them.</summary>
    public class JobTests
    {
        static string NewID() { return "j" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        [Test]
        public void CompanyIsAddedThenEdited()
        {
            CookieContainer cookies = Site.SignedIn();
            string name = NewID();
            StringAssert.Contains("添加成功", Site.Submit(cookies, "/admin/extjob/extjobcompanymanager.aspx", "txtCName=" + name + "&txtUserID=" + name + "&txtCTel=111&btnSubmit=x"));
            string id = Convert.ToString(Scalar("SELECT iID FROM TB_ExtJobCompany WHERE sCName=@v", name));
            StringAssert.Contains("修改成功", Site.Submit(cookies, "/admin/extjob/extjobcompanymanager.aspx?m=" + id, "txtCName=" + name + "&txtCTel=222&btnSubmit=x"));
            Assert.AreEqual("222", Scalar("SELECT sCTel FROM TB_ExtJobCompany WHERE sCName=@v", name));
        }

        [Test]
        public void OfferListSearchesByNameAndDeletesTheChecked()
        {
            string id = NewID();
            var service = new TB_ExtJobOffersService();
            Assert.AreEqual(0, service.AddByEntity(new TB_ExtJobOffers { sOName = id + "weld", sWState = "正在招聘" }));
            Assert.AreEqual(0, service.AddByEntity(new TB_ExtJobOffers { sOName = id + "desk", sWState = "正在招聘" }));
            CookieContainer cookies = Site.SignedIn();
            string html = Site.Submit(cookies, "/admin/extjob/extjobofferslist.aspx", "txtOName=" + id + "desk&btnSearch=x");
            StringAssert.Contains(id + "desk", html);
            StringAssert.DoesNotContain(id + "weld", html);

            string offer = Convert.ToString(Scalar("SELECT iID FROM TB_ExtJobOffers WHERE sOName=@v", id + "desk"));
            StringAssert.Contains("<span title=\"" + offer + "\"><input id=\"rptInfo_ctl01_chkSkyChoose", html);
            html = Site.Post("/admin/extjob/extjobofferslist.aspx", Site.Hidden(html) + "txtOName=" + id + "desk&rptInfo$ctl01$chkSkyChoose=on&__EVENTTARGET=LnkBDelete&__EVENTARGUMENT=", cookies, out _);
            StringAssert.Contains("删除1条记录", html);
            Assert.AreEqual(1L, Convert.ToInt64(Scalar("SELECT count(*) FROM TB_ExtJobOffers WHERE sOName LIKE @v", id + "%")));
        }

        [Test]
        public void ApplyingForAnOfferRecordsTheWorkIntent()
        {
            string id = NewID();
            var offer = new TB_ExtJobOffers { sOName = id, sWState = "正在招聘", sReleaseDate = "20200101", sEndDate = "20991231" };
            new TB_ExtJobOffersService().AddByEntity(offer);
            string offerID = Convert.ToString(Scalar("SELECT iID FROM TB_ExtJobOffers WHERE sOName=@v", id));
            CookieContainer cookies = Site.SignedIn();
            Site.Submit(cookies, "/admin/extjob/extjobcompanymanager.aspx", "txtCName=" + id + "&drpActive=1&btnSubmit=x");
            string html = Site.Submit(cookies, "/admin/extjob/extjobofferssearchmanager.aspx?id=" + offerID, "btnSubmit=x");
            StringAssert.Contains("投递简历成功", html);
            Assert.AreEqual("1", Convert.ToString(Scalar("SELECT count(*) FROM TB_ExtWorkIntent WHERE iJID=CAST(@v AS int) AND sUserID='admin'", offerID)));
        }

        [Test]
        public void NewsViewListShowsGradeThreeToEveryoneButNotAnotherUsersGradeOne()
        {
            CookieContainer cookies = Site.SignedIn();
            string id = NewID();
            Site.Submit(cookies, "/admin/extjob/extnewsmanager.aspx", "txtNTitle=" + id + "all&drpNGrade=3&drpNState=0&btnSubmit=x");
            Site.Submit(cookies, "/admin/extjob/extnewsmanager.aspx", "txtNTitle=" + id + "own&drpNGrade=1&drpNState=0&btnSubmit=x");

            string managed = Site.Submit(cookies, "/admin/extjob/extnewslist.aspx", "txtNTitle=" + id + "&btnSearch=x");
            StringAssert.Contains(id + "all", managed);
            StringAssert.Contains(id + "own", managed);

            string seen = Site.Submit(cookies, "/admin/extjob/extnewsviewlist.aspx", "txtNTitle=" + id + "&btnSearch=x");
            StringAssert.Contains(id + "all", seen);
            StringAssert.DoesNotContain(id + "own", seen);
        }

        [Test]
        public void RegistrationCertificateIsAddedAndFoundByStudentName()
        {
            CookieContainer cookies = Site.SignedIn();
            string id = NewID();
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extjob/extregcertificatemanager.aspx", "txtUserName=" + id + "a&txtRCNumber=RC1&btnSubmit=x"));
            Site.Submit(cookies, "/admin/extjob/extregcertificatemanager.aspx", "txtUserName=" + id + "b&txtRCNumber=RC2&btnSubmit=x");
            string html = Site.Submit(cookies, "/admin/extjob/extregcertificatelist.aspx", "txtUserName=" + id + "b&btnSearch=x");
            StringAssert.Contains(id + "b", html);
            StringAssert.DoesNotContain(id + "a", html);
        }

        [Test]
        public void InternshipDirectionsAreAddedAndListed()
        {
            CookieContainer cookies = Site.SignedIn();
            string id = NewID();
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extjob/extstudentdirectionsxmanaer.aspx", "txtUserName=" + id + "&txtUserID=" + id + "&txtCID=2&txtCName=Beta&btnSubmit=x"));
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extjob/extstudentdirectionmanager.aspx", "txtUserName=" + id + "w&txtUserID=" + id + "w&txtCID=1&txtCName=Acme&btnSubmit=x"));
            StringAssert.Contains(id, Site.Submit(cookies, "/admin/extjob/extstudentdirectionsxlist.aspx", "txtUserName=" + id + "&btnSearch=x"));
            StringAssert.Contains(id + "w", Site.Submit(cookies, "/admin/extjob/extstudentdirectionlist.aspx", "txtUserName=" + id + "w&btnSearch=x"));
        }
    }
}
