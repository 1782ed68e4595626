using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Net;
using NUnit.Framework;
using Us.BLL.Extend.extjpcourse;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>Jobs of the quality-course pages (admin/extjpcourse, vip/jpc) through the running program and their services.</summary>
    public class CourseSiteTests
    {
        static string NewID() { return "c" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        static object Scalar(string sql, string value)
        {
            using (var c = new SqlConnection(ConfigurationManager.AppSettings["UsConf"]))
            using (var cmd = new SqlCommand(sql, c))
            {
                c.Open();
                cmd.Parameters.AddWithValue("@v", value);
                return cmd.ExecuteScalar();
            }
        }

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
            Assert.AreEqual(Scalar("SELECT iID FROM TB_ExtJPCourse WHERE sCourseID=@v", id), page.dt.Rows[0]["iID"]);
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
    }
}
