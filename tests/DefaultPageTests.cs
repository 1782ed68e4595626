/*
 * Drives the admin sign-in page and the single sign-on session check over HTTP, each test with its
 * own cookie container so no session carries from one test to another. SignIn first fetches the
 * page, then posts its hidden fields back with the credentials. The tests then read the returned
 * HTML and the SYS_USERINFO_COOKIES cookie to tell an accepted sign-in from a refused one.
 */
using System.Net;
using NUnit.Framework;

namespace LanviRen.Tests
{
    public class DefaultPageTests
    {
        /// <summary>
        /// The page must be fetched first, because the post sends the hidden fields from that
        /// response and uses the same container for any cookie it set. The user and password are
        /// sent without escaping, so they must need no URL encoding.
        /// </summary>
        static string SignIn(CookieContainer cookies, string user, string password, out HttpStatusCode status)
        {
            string page = Site.Get("/admin/default.aspx", cookies, out status);
            return Site.Post("/admin/default.aspx", Site.Hidden(page) + "sLoginID=" + user + "&sUserPwd=" + password, cookies, out status);
        }

        [Test]
        public void SignInPageRendersItsForm()
        {
            HttpStatusCode status;
            string html = Site.Get("/admin/default.aspx", new CookieContainer(), out status);
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            StringAssert.Contains("id=\"login\"", html);
            StringAssert.Contains("name=\"sUserPwd\"", html);
        }

        [Test]
        public void AdminSignsInAndTheCookieCarriesTheUser()
        {
            var cookies = new CookieContainer();
            HttpStatusCode status;
            string html = SignIn(cookies, "admin", "admin", out status);
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            StringAssert.DoesNotContain("id=\"login\"", html, "should have left the sign-in page for the user centre");
            // Cookies are looked up for the site's base URL. An accepted sign-in must leave this
            // cookie holding the user id and role 1.
            Cookie cookie = cookies.GetCookies(new System.Uri(Site.Url))["SYS_USERINFO_COOKIES"];
            Assert.IsNotNull(cookie);
            StringAssert.Contains("sUserID=admin", cookie.Value);
            StringAssert.Contains("sRoleID=1", cookie.Value);
        }

        [Test]
        public void WrongPasswordIsRefusedAndStaysOnTheSignInPage()
        {
            var cookies = new CookieContainer();
            HttpStatusCode status;
            string html = SignIn(cookies, "admin", "wrong", out status);
            StringAssert.Contains("id=\"login\"", html);
            StringAssert.Contains("alert(", html);
            Assert.IsNull(cookies.GetCookies(new System.Uri(Site.Url))["SYS_USERINFO_COOKIES"]);
        }

        /// <summary>The single sign-on session check answers the count it looks up, never the statement it runs.</summary>
        [Test]
        public void SsoSessionCheckAnswersNoStatement()
        {
            HttpStatusCode status;
            string json = Site.Get("/vip/sso/automsg.aspx?sso_ses=1", new CookieContainer(), out status);
            StringAssert.StartsWith("{\"recv\":\"ok\"", json);
            StringAssert.DoesNotContain("js_sess", json);
        }
    }
}
