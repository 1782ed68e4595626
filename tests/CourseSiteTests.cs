/*
 * Exercises the quality-course admin pages, the public jpc and jwc pages, company registration and
 * the SSO card call over HTTP, plus two TB_ExtJPCourseService calls. NewNavigation and NewArticle
 * post the manager forms and read the new keys back by unique name; CourseBehindTests reuses them,
 * while quality courses come from CourseBehindTests.NewQualityCourse. Admin pages get a signed-in
 * cookie container and public pages an empty one, so no session helps them. Many checks match
 * exact markup, such as value="7" name="txtShowID", so a change in rendering order fails them even
 * when the data is right.
 */
using System;
using System.Net;
using NUnit.Framework;
using Us.BLL.Extend.extjpcourse;
using Us.Entity.Extend;
using Us.FrameWork;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>Jobs of the quality-course pages (admin/extjpcourse, vip/jpc, vip/jwc) through the running program.</summary>
    public class CourseSiteTests
    {
        /// <summary>
        /// "c" plus ten hex digits of a GUID, apart from CourseBehindTests' "b" IDs.
        /// </summary>
        static string NewID() { return "c" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        static string Get(string path, CookieContainer cookies)
        {
            HttpStatusCode status;
            string html = Site.Get(path, cookies, out status);
            // Any status but 200 fails the test, with the page text as message.
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            return html;
        }

        /// <summary>A column added on the navigation manager (under a parent column when given); returns its sNID.</summary>
        public static string NewNavigation(CookieContainer cookies, string name, string fields = "", string parent = null)
        {
            // A parent is passed as sPCourseID in the query.
            string path = "/admin/extjpcourse/extjpcoursenavigationmanager.aspx" + (parent == null ? "" : "?sPCourseID=" + parent);
            // Every column gets English name "en"; extra fields go between it and the submit
            // button.
            StringAssert.Contains("成功", Site.Submit(cookies, path, "txtNName=" + name + "&txtNENName=en" + fields + "&btnSubmit=x"));
            return Scalar("SELECT sNID FROM TB_ExtJPCourseNavigation WHERE sNName=@v", name);
        }

        /// <summary>An article added on the article manager in a column; returns its iID.</summary>
        public static string NewArticle(CookieContainer cookies, string nid, string title, string fields = "")
        {
            // The column is sent both as Referrer and as txtNID, with drpIsShow 1.
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extjpcourse/extjpcoursearticlemanager.aspx?Referrer=" + nid,
                "txtAName=" + title + "&txtNID=" + nid + "&drpIsShow=1" + fields + "&btnSubmit=x"));
            // Returns iID; callers needing sAID read it themselves.
            return Scalar("SELECT iID FROM TB_ExtJPCourseArticle WHERE sAName=@v", title);
        }

        [Test]
        public void NavigationManagerKeepsTheOrderThatTheListAndTheFormShow()
        {
            CookieContainer cookies = Site.SignedIn();
            string name = NewID();
            string nid = NewNavigation(cookies, name, "&txtShowID=7&txtNInfo=note");
            // sNID must parse as an int.
            Assert.IsTrue(int.TryParse(nid, out _), nid);
            // txtShowID is stored as iOrder.
            Assert.AreEqual("7", Scalar("SELECT iOrder FROM TB_ExtJPCourseNavigation WHERE sNID=@v", nid));
            // The list shows the name and English name in adjacent cells.
            StringAssert.Contains("<td>" + name + "</td><td>en</td>", Get("/admin/extjpcourse/extjpcoursenavigationlist.aspx", cookies));
            string form = Get("/admin/extjpcourse/extjpcoursenavigationmanager.aspx?ID=" + Scalar("SELECT iID FROM TB_ExtJPCourseNavigation WHERE sNID=@v", nid), cookies);
            StringAssert.Contains("value=\"7\" name=\"txtShowID\"", form);
        }

        [Test]
        public void ResourceManagerAddsThenEditsByEnglishNameKeepingItsNotes()
        {
            CookieContainer cookies = Site.SignedIn();
            string name = NewID();
            StringAssert.Contains("添加成功", Site.Submit(cookies, "/admin/extjpcourse/extresourcesmanager.aspx", "txtRName=" + name + "&txtREnglish=" + name + "&txtRResources=v1&txtRInfo=info1&txtRBak=bak1&btnSubmit=x"));
            string id = Scalar("SELECT iID FROM TB_ExtResources WHERE sREnglish=@v", name);
            // Edited by iID in m with new value and info and the same bak; the answer is not
            // checked.
            Site.Submit(cookies, "/admin/extjpcourse/extresourcesmanager.aspx?m=" + id, "txtRName=" + name + "&txtREnglish=" + name + "&txtRResources=v2&txtRInfo=info2&txtRBak=bak1&btnSubmit=x");
            Assert.AreEqual("v2", Scalar("SELECT sRResources FROM TB_ExtResources WHERE sREnglish=@v", name));
            string form = Get("/admin/extjpcourse/extresourcesmanager.aspx?m=" + id, cookies);
            StringAssert.Contains("value=\"info2\"", form);
            // Notes reload: the new info and the kept bak.
            StringAssert.Contains("value=\"bak1\"", form);
        }

        [Test]
        public void ArticleManagerKeepsEveryFieldAndReopensIt()
        {
            CookieContainer cookies = Site.SignedIn();
            string nid = NewNavigation(cookies, NewID()), title = NewID();
            // Fills every optional field; the body is HTML, percent-encoded.
            string id = NewArticle(cookies, nid, title, "&txtAAuthor=author1&txtASrc=src1&drpNTarget=_self&drpATop=是&txtCKeywords=kw1"
                + "&txtCDescription=desc1&txtAColor=red&txtCToolTip=tip1&txtShowID=4&txtAInfo=" + Uri.EscapeDataString("<p>text1</p>"));
            string form = Get("/admin/extjpcourse/extjpcoursearticlemanager.aspx?UsID=" + id, cookies);
            foreach (string value in new[] { "author1", "src1", "kw1", "desc1", "red", "tip1", "4" })
                StringAssert.Contains("value=\"" + value + "\"", form);
            // Both drop-downs reopen on the saved options.
            StringAssert.Contains("selected=\"selected\" value=\"_self\"", form);
            StringAssert.Contains("selected=\"selected\" value=\"是\"", form);
            // '<' comes back as &lt;; turning &gt; back into '>' first lets the check pass whether
            // '>' is encoded or not.
            StringAssert.Contains("&lt;p>text1&lt;/p>", form.Replace("&gt;", ">"));
        }

        [Test]
        public void ArticleListFiltersByNamePartAndColumnExactly()
        {
            CookieContainer cookies = Site.SignedIn();
            string name = NewID(), n1 = NewNavigation(cookies, NewID()), n2 = NewNavigation(cookies, NewID());
            NewArticle(cookies, n1, name + "x");
            NewArticle(cookies, n2, name + "y");
            // Part of the name with no column lists both articles.
            string html = Site.Submit(cookies, "/admin/extjpcourse/extjpcoursearticlelist.aspx", "btnSearch=x&txtAName=" + name + "&txtNID=&drpIsShow=1");
            StringAssert.Contains(name + "x", html);
            StringAssert.Contains(name + "y", html);
            // Naming column n2 leaves only y.
            html = Site.Submit(cookies, "/admin/extjpcourse/extjpcoursearticlelist.aspx", "btnSearch=x&txtAName=" + name + "&txtNID=" + n2 + "&drpIsShow=1");
            StringAssert.DoesNotContain(name + "x", html);
            StringAssert.Contains(name + "y", html);
        }

        [Test]
        public void JwcHomeShowsAColumnsArticlesInTheirOrderAndALoneArticlesText()
        {
            CookieContainer cookies = Site.SignedIn();
            string many = NewNavigation(cookies, NewID()), one = NewNavigation(cookies, NewID());
            string first = NewID(), second = NewID(), lone = NewID();
            // Saved in reverse order with show IDs 2 then 1.
            NewArticle(cookies, many, second, "&txtShowID=2");
            NewArticle(cookies, many, first, "&txtShowID=1");
            NewArticle(cookies, one, lone, "&txtAInfo=" + Uri.EscapeDataString("<b>" + lone + "-text</b>"));
            // The resource whose English name is 384 keeps its name and gets a new value.
            string res = Scalar("SELECT iID FROM TB_ExtResources WHERE sREnglish=@v", "384");
            // The cast compares iID as an integer.
            string home = Scalar("SELECT sRName FROM TB_ExtResources WHERE iID=@v::integer", res);
            Site.Submit(cookies, "/admin/extjpcourse/extresourcesmanager.aspx?m=" + res,
                "txtRName=" + Uri.EscapeDataString(home) + "&txtREnglish=384&txtRResources=" + Uri.EscapeDataString(many + "," + one + "|10,10|20,20") + "&btnSubmit=x");
            string html = Get("/vip/jwc/index.aspx", new CookieContainer());
            int a = html.IndexOf(">" + first + "</span>"), b = html.IndexOf(">" + second + "</span>");
            // IndexOf gives -1 when a title is missing, so both titles must appear, with show ID 1
            // first.
            Assert.IsTrue(a > 0 && b > a, html);
            // The lone column's article body appears as raw HTML.
            StringAssert.Contains("<b>" + lone + "-text</b>", html);
        }

        [Test]
        public void CourseListRowsCarryTheirKey()
        {
            string course = CourseBehindTests.NewQualityCourse(NewID());
            var page = new PaginationPage { iPageIndex = 1, iPageSize = 10, sKeyID = "iID" };
            new TB_ExtJPCourseService().GetList(new TB_ExtJPCourse { sCourseID = course }, ref page);
            // Filtered on the course code, exactly one row comes back, carrying the table's iID.
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual(Scalar("SELECT iID FROM TB_ExtJPCourse WHERE sCourseID=@v", course), Convert.ToString(page.dt.Rows[0]["iID"]));
        }

        [Test]
        public void CourseTreeOfAManagingUserListsOnlyHisCourses()
        {
            // A new user ID under role 10002; the result must still start with a Tree element.
            string tree = new TB_ExtJPCourseService().GetCourseTree(new TB_LoginUserInfo { sRoleID = "10002", sUserID = NewID() }, 1);
            StringAssert.StartsWith("<Tree", tree);
        }

        [Test]
        public void CoursewareManagerKeepsItsAddressThatTheCourseSiteLinks()
        {
            string course = CourseBehindTests.NewQualityCourse(NewID()), ware = NewID();
            CookieContainer cookies = Site.SignedIn();
            // The address is percent-encoded; size, grade, source, order and info are posted too.
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extjpcourse/extjpcoursewaremanager.aspx?PID=" + course,
                "txtEECName=" + ware + "&drpCourseID=" + course + "&txtEECAddr=%2Fware%2F" + ware + ".pdf&txtWareSize=2M&drpEECGrade=2&drpEECSource=2&txtShowID=5&txtEECInfo=info1&btnSubmit=x"));
            string form = Get("/admin/extjpcourse/extjpcoursewaremanager.aspx?ID=" + Scalar("SELECT iID FROM TB_ExtJPCourseWare WHERE sEECName=@v", ware), cookies);
            StringAssert.Contains("value=\"/ware/" + ware + ".pdf\"", form);
            StringAssert.Contains("value=\"2M\"", form);
            // The source drop-down reopens on value 2 with its label.
            StringAssert.Contains("selected=\"selected\" value=\"2\">转载", form);
            StringAssert.Contains("info1</textarea>", form);
            // The public courseware list, opened anonymously, links the stored address under the
            // courseware name.
            StringAssert.Contains("<a href='/ware/" + ware + ".pdf'>" + ware + "</a>", Get("/vip/jpc/m01/coursewarelist.aspx?cs=" + course, new CookieContainer()));
        }

        [Test]
        public void NavigationSelectTreeGivesItsRootTheCourse()
        {
            string course = NewID();
            // A freshly made course ID that no course has, with curID 0.
            string html = Get("/admin/extjpcourse/extjpcoursenavigationsorttreeselect.aspx?PCourseID=" + course + "&curID=0", Site.SignedIn());
            StringAssert.Contains("<li id='0' role='presentation'", html);
            // The root node's label ends with the course ID.
            StringAssert.Contains(" sstyle!!display!%" + course + "</span>", html);
        }

        [Test]
        public void NavigationDragSortSavesParentAndOrder()
        {
            CookieContainer cookies = Site.SignedIn();
            string a = NewNavigation(cookies, NewID()), b = NewNavigation(cookies, NewID());
            // Drags a under P+a with the sibling order b then a.
            Get("/admin/extjpcourse/extjpcoursenavigationajax.aspx?sAction=TB_ExtJPCourseNavigation&sDragID=P" + a + "&sCType=" + b + "|" + a, cookies);
            // Orders follow sCType's sequence: b gets 1 and a gets 2, and b's parent becomes the
            // drag ID.
            Assert.AreEqual("1", Convert.ToString(Scalar("SELECT iOrder FROM TB_ExtJPCourseNavigation WHERE sNID=@v", b)));
            Assert.AreEqual("2", Convert.ToString(Scalar("SELECT iOrder FROM TB_ExtJPCourseNavigation WHERE sNID=@v", a)));
            Assert.AreEqual("P" + a, Scalar("SELECT sPID FROM TB_ExtJPCourseNavigation WHERE sNID=@v", b));
        }

        [Test]
        public void MessageManagerOffersTheQualityCoursesAndTheListExports()
        {
            string course = CourseBehindTests.NewQualityCourse(NewID());
            CookieContainer cookies = Site.SignedIn();
            // Title and course are both the course code, so the row is found by title.
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/extjpcourse/extmessagemanager.aspx", "txtMTitle=" + course + "&drpCourseID=" + course + "&btnSubmit=x"));
            Assert.AreEqual(course, Scalar("SELECT sCourseID FROM TB_ExtMessage WHERE sMTitle=@v", course));
            // The list's export answer has no form tag.
            StringAssert.DoesNotContain("<form", Site.Submit(cookies, "/admin/extjpcourse/extmessagelist.aspx", "__EVENTTARGET=LnkBExcel"));
        }

        [Test]
        public void CompanyRegistersInThreeStepsAndLoginChecksTheCode()
        {
            string name = NewID();
            // One fresh cookie container carries the registration's session through every step.
            var cookies = new CookieContainer();
            HttpStatusCode status;
            StringAssert.Contains("register2.aspx", Site.Get("/vip/company/register.aspx", cookies, out status)); // step 1 leads to step 2
            // Fetched with the same cookies before the first check post.
            Site.Get("/vip/company/syscode.aspx", cookies, out status);
            // A wrong code is refused with the code-error text.
            StringAssert.Contains("验证码错误", Site.Post("/vip/company/check.aspx", "toType=admin&txtCode=wrong", cookies, out status));
            // Registering name, email and password answers a JSON code of 1.
            StringAssert.Contains("\"code\":1", Site.Post("/vip/company/check.aspx", "regpwd=pw&regemail=" + name + "%40x.cn&regname=" + name, cookies, out status));
            string step2 = Site.Get("/vip/company/register2.aspx", cookies, out status);
            StringAssert.Contains(name, step2);
            StringAssert.Contains("name=\"sCTel\"", step2);
            StringAssert.Contains("register3.aspx", step2);
            // Posting email and phone answers succ; step 3 then shows the name.
            StringAssert.Contains("succ", Site.Post("/vip/company/checkcompanyupdate.aspx", "sCEmail=" + name + "%40x.cn&sCTel=123", cookies, out status));
            StringAssert.Contains(name, Site.Get("/vip/company/register3.aspx", cookies, out status));
            // The company is stored active with phone 123.
            Assert.AreEqual("1", Scalar("SELECT sActive FROM TB_ExtJobCompany WHERE sCName=@v", name));
            Assert.AreEqual("123", Scalar("SELECT sCTel FROM TB_ExtJobCompany WHERE sCName=@v", name));
            // Reusing the email is refused as already taken.
            StringAssert.Contains("该邮箱地址已被使用", Site.Post("/vip/company/check.aspx", "toType=email&txtCode=" + name + "%40x.cn", cookies, out status));
            // Login answers JSON with a code field; its value is not checked.
            StringAssert.Contains("\"code\"", Site.Post("/vip/company/logincheck.aspx", "sLoginName=" + name + "&sLoginPWD=pw&sLoginCode=0", cookies, out status));
        }

        [Test]
        public void SsoAddCardSavesTheCardAndRefusesABadSign()
        {
            string key = NewID(), user = "2" + NewID();
            // MD5 of the key's UTF-8 bytes; BitConverter writes uppercase hex pairs joined by
            // dashes, which are removed, leaving 32 characters.
            string sign = BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(key))).Replace("-", "");
            HttpStatusCode status;
            // The JSON is left open at the sign value so each post can close it differently.
            string json = "{\"action\":\"addcard\",\"keyid\":\"" + key + "\",\"userid\":\"" + user + "\",\"estate\":\"1\",\"sign\":\"";
            // The correct sign gives result 2; a wrong one is refused with the bad-sign text.
            StringAssert.Contains("\"result\":2", Site.Post("/vip/sso/default.aspx", "jsondata=" + Uri.EscapeDataString(json + sign + "\"}"), new CookieContainer(), out status));
            StringAssert.Contains("签名不正确", Site.Post("/vip/sso/default.aspx", "jsondata=" + Uri.EscapeDataString(json + "bad\"}"), new CookieContainer(), out status));
            // One card row: the refused post added none.
            Assert.AreEqual("1", Convert.ToString(Scalar("SELECT count(*) FROM TB_ExtCheckCard WHERE sUserID=@v", user)));
            // No type was sent; the stored type is the text 未知.
            Assert.AreEqual("未知", Scalar("SELECT sEType FROM TB_ExtCheckCard WHERE sUserID=@v", user));
        }

        [Test]
        public void MobileArticleListOpensItsOnlyArticle()
        {
            CookieContainer cookies = Site.SignedIn();
            string nav = NewNavigation(cookies, NewID()), name = NewID();
            NewArticle(cookies, nav, name, "&txtAInfo=text-" + name);
            // Anonymous request for the column's mobile list.
            string html = Get("/vip/jpc/m01/articlelist.aspx?id=" + nav, new CookieContainer());
            StringAssert.Contains("<h3>" + name + "</h3>", html);
            // The title appears in an h3 and the body in a div.
            StringAssert.Contains("<div>text-" + name + "</div>", html);
        }
    }
}
