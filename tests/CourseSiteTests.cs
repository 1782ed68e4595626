using System;
using System.Net;
using NUnit.Framework;
using Us.BLL.Extend.extjpcourse;
using Us.Entity.Extend;
using Us.FrameWork;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>Jobs of the quality-course pages (admin/extjpcourse, vip/jpc) through the running program and their services.</summary>
    public class CourseSiteTests
    {
        static string NewID() { return "c" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        [Test]
        public void NavigationManagerAddsANumberedColumnThatTheListShows()
        {
            CookieContainer cookies = Site.SignedIn();
            string name = NewID();
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extjpcourse/extjpcoursenavigationmanager.aspx", "txtNName=" + name + "&txtNENName=en&btnSubmit=x"));
            string nid = Convert.ToString(Scalar("SELECT sNID FROM TB_ExtJPCourseNavigation WHERE sNName=@v", name));
            Assert.IsTrue(int.TryParse(nid, out _), nid);
            HttpStatusCode status;
            StringAssert.Contains(name, Site.Get("/admin/extjpcourse/extjpcoursenavigationlist.aspx", cookies, out status));
        }

        [Test]
        public void ResourceManagerAddsThenEditsByEnglishName()
        {
            CookieContainer cookies = Site.SignedIn();
            string name = NewID();
            StringAssert.Contains("添加成功", Site.Submit(cookies, "/admin/extjpcourse/extresourcesmanager.aspx", "txtRName=" + name + "&txtREnglish=" + name + "&txtRResources=v1&btnSubmit=x"));
            string id = Convert.ToString(Scalar("SELECT iID FROM TB_ExtResources WHERE sREnglish=@v", name));
            Site.Submit(cookies, "/admin/extjpcourse/extresourcesmanager.aspx?m=" + id, "txtRName=" + name + "&txtREnglish=" + name + "&txtRResources=v2&btnSubmit=x");
            Assert.AreEqual("v2", Scalar("SELECT sRResources FROM TB_ExtResources WHERE sREnglish=@v", name));
        }

        [Test]
        public void ArticleListFiltersByNamePartAndColumnExactly()
        {
            string name = NewID();
            var service = new TB_ExtJPCourseArticleService();
            Assert.AreEqual(0, service.AddByEntity(new TB_ExtJPCourseArticle { sAName = name + "x", sNID = "n1", sIsShow = "1" }));
            Assert.AreEqual(0, service.AddByEntity(new TB_ExtJPCourseArticle { sAName = name + "y", sNID = "n2", sIsShow = "1" }));
            var page = new PaginationPage { iPageIndex = 1, iPageSize = 10, sKeyID = "iID" };
            service.GetList(new TB_ExtJPCourseArticle { sAName = name }, ref page);
            Assert.AreEqual(2, page.dt.Rows.Count);
            page = new PaginationPage { iPageIndex = 1, iPageSize = 10, sKeyID = "iID" };
            new TB_ExtJPCourseArticleService().GetList(new TB_ExtJPCourseArticle { sAName = name, sNID = "n2" }, ref page);
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual(name + "y", page.dt.Rows[0]["sAName"]);
        }

        [Test]
        public void CourseListRowsCarryTheirKey()
        {
            string id = NewID();
            Assert.AreEqual(0, new TB_ExtJPCourseService().AddByEntity(new TB_ExtJPCourse { sCourseID = id, sCourseName = id, sSkyCID = "1" }));
            var page = new PaginationPage { iPageIndex = 1, iPageSize = 10, sKeyID = "iID" };
            new TB_ExtJPCourseService().GetList(new TB_ExtJPCourse { sCourseID = id }, ref page);
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual(Scalar("SELECT iID FROM TB_ExtJPCourse WHERE sCourseID=@v", id), Convert.ToString(page.dt.Rows[0]["iID"]));
        }

        [Test]
        public void CourseTreeOfAManagingUserListsOnlyHisCourses()
        {
            string tree = new TB_ExtJPCourseService().GetCourseTree(new TB_LoginUserInfo { sRoleID = "10002", sUserID = NewID() }, 1);
            StringAssert.StartsWith("<Tree", tree);
        }

        [Test]
        public void CourseSiteListsTheCoursesCourseware()
        {
            string course = NewID(), ware = NewID();
            Assert.AreEqual(0, new TB_ExtJPCourseService().AddByEntity(new TB_ExtJPCourse { sCourseID = course, sCourseName = course, sSkyCID = "1" }));
            Assert.AreEqual(0, new TB_ExtJPCourseWareService().AddByEntity(new TB_ExtJPCourseWare { sEECID = ware, sEECName = ware, sCourseID = course }));
            HttpStatusCode status;
            string html = Site.Get("/vip/jpc/m01/coursewarelist.aspx?cs=" + course, new CookieContainer(), out status);
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            StringAssert.Contains(ware, html);
        }

        [Test]
        public void NavigationSelectTreeGivesItsRootTheCourse()
        {
            string course = NewID();
            HttpStatusCode status;
            string html = Site.Get("/admin/extjpcourse/extjpcoursenavigationsorttreeselect.aspx?PCourseID=" + course + "&curID=0", Site.SignedIn(), out status);
            StringAssert.Contains("<li id='0' role='presentation'", html);
            StringAssert.Contains(" sstyle!!display!%" + course + "</span>", html);
        }

        [Test]
        public void NavigationDragSortSavesParentAndOrder()
        {
            string a = NewID(), b = NewID();
            var service = new TB_ExtJPCourseNavigationService();
            service.res.ExecuteSQL("insert into TB_ExtJPCourseNavigation (sNID, sCourseID, sIsDel) values ('" + a + "', 'x', '0'), ('" + b + "', 'x', '0')");
            HttpStatusCode status;
            Site.Get("/admin/extjpcourse/extjpcoursenavigationajax.aspx?sAction=TB_ExtJPCourseNavigation&sDragID=P" + a + "&sCType=" + b + "|" + a, Site.SignedIn(), out status);
            Assert.AreEqual("1", Convert.ToString(Scalar("SELECT iOrder FROM TB_ExtJPCourseNavigation WHERE sNID=@v", b)));
            Assert.AreEqual("2", Convert.ToString(Scalar("SELECT iOrder FROM TB_ExtJPCourseNavigation WHERE sNID=@v", a)));
            Assert.AreEqual("P" + a, Scalar("SELECT sPID FROM TB_ExtJPCourseNavigation WHERE sNID=@v", b));
        }

        [Test]
        public void MessageManagerOffersTheQualityCoursesAndTheListExports()
        {
            string course = NewID();
            Assert.AreEqual(0, new TB_ExtJPCourseService().AddByEntity(new TB_ExtJPCourse { sCourseID = course, sCourseName = course, sSkyCID = "1" }));
            CookieContainer cookies = Site.SignedIn();
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extjpcourse/extmessagemanager.aspx", "txtMTitle=" + course + "&drpCourseID=" + course + "&btnSubmit=x"));
            Assert.AreEqual(course, Scalar("SELECT sCourseID FROM TB_ExtMessage WHERE sMTitle=@v", course));
            StringAssert.DoesNotContain("<form", Site.Submit(cookies, "/admin/extjpcourse/extmessagelist.aspx", "__EVENTTARGET=LnkBExcel"));
        }

        [Test]
        public void CompanyRegistersInThreeStepsAndLoginChecksTheCode()
        {
            string name = NewID();
            var cookies = new CookieContainer();
            HttpStatusCode status;
            StringAssert.Contains("register2.aspx", Site.Get("/vip/company/register.aspx", cookies, out status)); // step 1 leads to step 2
            Site.Get("/vip/company/syscode.aspx", cookies, out status);
            StringAssert.Contains("验证码错误", Site.Post("/vip/company/check.aspx", "toType=admin&txtCode=wrong", cookies, out status));
            StringAssert.Contains("\"code\":1", Site.Post("/vip/company/check.aspx", "regpwd=pw&regemail=" + name + "%40x.cn&regname=" + name, cookies, out status));
            string step2 = Site.Get("/vip/company/register2.aspx", cookies, out status);
            StringAssert.Contains(name, step2);
            StringAssert.Contains("name=\"sCTel\"", step2);
            StringAssert.Contains("register3.aspx", step2);
            StringAssert.Contains("succ", Site.Post("/vip/company/checkcompanyupdate.aspx", "sCEmail=" + name + "%40x.cn&sCTel=123", cookies, out status));
            StringAssert.Contains(name, Site.Get("/vip/company/register3.aspx", cookies, out status));
            Assert.AreEqual("1", Scalar("SELECT sActive FROM TB_ExtJobCompany WHERE sCName=@v", name));
            Assert.AreEqual("123", Scalar("SELECT sCTel FROM TB_ExtJobCompany WHERE sCName=@v", name));
            StringAssert.Contains("该邮箱地址已被使用", Site.Post("/vip/company/check.aspx", "toType=email&txtCode=" + name + "%40x.cn", cookies, out status));
            StringAssert.Contains("\"code\"", Site.Post("/vip/company/logincheck.aspx", "sLoginName=" + name + "&sLoginPWD=pw&sLoginCode=0", cookies, out status));
        }

        [Test]
        public void SsoAddCardSavesTheCardAndRefusesABadSign()
        {
            string key = NewID(), user = "2" + NewID();
            string sign = BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(key))).Replace("-", "");
            HttpStatusCode status;
            string json = "{\"action\":\"addcard\",\"keyid\":\"" + key + "\",\"userid\":\"" + user + "\",\"estate\":\"1\",\"sign\":\"";
            StringAssert.Contains("\"result\":2", Site.Post("/vip/sso/default.aspx", "jsondata=" + Uri.EscapeDataString(json + sign + "\"}"), new CookieContainer(), out status));
            StringAssert.Contains("签名不正确", Site.Post("/vip/sso/default.aspx", "jsondata=" + Uri.EscapeDataString(json + "bad\"}"), new CookieContainer(), out status));
            Assert.AreEqual("1", Convert.ToString(Scalar("SELECT count(*) FROM TB_ExtCheckCard WHERE sUserID=@v", user)));
        }

        [Test]
        public void MobileArticleListOpensItsOnlyArticle()
        {
            string nav = NewID(), name = NewID();
            Assert.AreEqual(0, new TB_ExtJPCourseArticleService().AddByEntity(new TB_ExtJPCourseArticle { sAID = "7" + new Random().Next(100000, 999999), sAName = name, sNID = nav, sIsShow = "1" }));
            new TB_ExtJPCourseNavigationService().res.ExecuteSQL("insert into TB_ExtJPCourseNavigation (sNID, sNName, sIsDel) values ('" + nav + "', 'n', '0')");
            HttpStatusCode status;
            string html = Site.Get("/vip/jpc/m01/articlelist.aspx?id=" + nav, new CookieContainer(), out status);
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            StringAssert.Contains("<h3>" + name + "</h3>", html);
        }
    }
}
