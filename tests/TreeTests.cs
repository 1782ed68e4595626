/*
 * Checks that the course-plan, course-picker and navigation tree pages render their node names and
 * click targets. Rows are written straight into the tables with parameter values through DbTools,
 * or through the navigation helpers of other test classes. Each tree page is then fetched with a
 * fresh sign-in. Run suffixes names and ids so the markup found belongs to this run's rows.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Net;
using NUnit.Framework;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>The tree pages of course plans (extcourse) and course navigation (extjpcourse) show the names of their nodes.</summary>
    public class TreeTests
    {
        /// <summary>
        /// Six hex digits fixed for the class and shared by every test in it.
        /// </summary>
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);

        static void Sql(string sql, params string[] values)
        {
            var para = new DbParameter[values.Length];
            for (int i = 0; i < values.Length; i++) para[i] = new SqlParameter("@p" + i, values[i]);
            new DbTools().ExecuteSQL(sql, para);
        }

        /// <summary>
        /// Signs in again for each page and asserts 200, passing the HTML as the failure message.
        /// </summary>
        static string Page(string path)
        {
            HttpStatusCode status;
            string html = Site.Get(path, Site.SignedIn(), out status);
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            return html;
        }

        [Test]
        public void ProfessionTreeShowsEachProfessionNameWithItsListLink()
        {
            // Two rows share type and name and differ in id and sSkyPTName, so the tree must show
            // a node for each sSkyPTName.
            Sql("insert into TB_ExtSkyProfessionType (sSkyPtID, sSkyPType, sSkyPName, sSkyPTName, sIP) values (@p0, @p1, @p2, @p3, 'x'), (@p4, @p1, @p2, @p5, 'x')",
                "P" + Run, "T" + Run, "n", "网络" + Run, "Q" + Run, "数控" + Run);
            string html = Page("/admin/extcourse/extcourseplantree.aspx");
            // Each node's text is its sSkyPTName followed by &nbsp;[ ].
            StringAssert.Contains(">网络" + Run + "&nbsp;[ ]", html);
            StringAssert.Contains(">数控" + Run + "&nbsp;[ ]", html);
            // The node's click passes its sSkyPTName as the query value.
            StringAssert.Contains("menu_click(\"&sSkyPTName=网络" + Run + "&sType=", html);
        }

        [Test]
        public void ClassTreeShowsThePlanNodeAndLinksTheFirstToTheCourseList()
        {
            // A plan row with sSkyPID '01'. The tree uses its sSkyCID as the li id and passes
            // sSkyCID, sType and the PT name on click.
            Sql("insert into TB_ExtCoursePlan (sSkyPID, sSkyCID, sSkyPTName, sSkyPType, sIP) values ('01', @p0, @p1, @p2, 'x')", "C" + Run, "网络" + Run, "T" + Run);
            string html = Page("/admin/extcourse/courseclasstree.aspx");
            StringAssert.Contains("<li id='C" + Run + "'  onclick='menu_click(\"&sSkyCID=C" + Run + "&sType=01&sSkyPTName=网络" + Run, html);
        }

        [Test]
        public void CoursePickerTreeShowsEachCourseWithItsIdAndClassType()
        {
            // A course and its plan row as the tree reads them (the plan manager writes no course name, which the tree needs).
            Sql("insert into TB_ExtCourse (sCourseID, sCourseType, sCourseClass, sCourseClassType) values (@p0, 'A', 'B', @p1)", "K" + Run, "CT" + Run);
            // The plan row gives the node its name, hours and credit.
            Sql("insert into TB_ExtCoursePlan (sCourseID, sCourseName, sCourseHours, sCourseCredit) values (@p0, @p1, '32', '2')", "K" + Run, "课" + Run);
            string html = Page("/admin/extcourse/extcoursedefaultcourse.aspx?sid=K" + Run);
            // The label combines type A, hours 32, credit 2, class B and the course name, giving
            // "01 A/32/2/B 课…". The click passes sCourseClassType.
            StringAssert.Contains("<li id='K" + Run + "'  onclick='menu_click(\"CT" + Run + "\",\"tj\",\"list.aspx\",event)' >01 A/32/2/B 课" + Run + "&nbsp;[ ]", html);
        }

        [Test]
        public void NavigationSortTreeShowsTheNavigationNames()
        {
            var cookies = Site.SignedIn();
            string course = CourseBehindTests.NewQualityCourse("J" + Run);
            // drpIsShow 1 and 2 give one navigation shown and one hidden. The value returned for
            // the first is expected as its node's li id.
            string shown = CourseSiteTests.NewNavigation(cookies, "简介" + Run, "&drpIsShow=1&drpCourseID=" + course);
            CourseSiteTests.NewNavigation(cookies, "大纲" + Run, "&drpIsShow=2&drpCourseID=" + course);
            string html = Page("/admin/extjpcourse/extjpcoursenavigationsorttree.aspx?PCourseID=" + course);
            StringAssert.Contains("<li id='" + shown + "'", html);
            StringAssert.Contains("简介" + Run + "<span class='glyphicon glyphicon-eye-open'", html);
            // The shown node carries the eye-open icon and the hidden one the eye-close icon.
            StringAssert.Contains("大纲" + Run + "<span class='glyphicon glyphicon-eye-close'", html);
        }

        [Test]
        public void NavigationSelectTreeMarksTheCurrentNode()
        {
            var cookies = Site.SignedIn();
            string course = CourseBehindTests.NewQualityCourse("K" + Run);
            string current = CourseSiteTests.NewNavigation(cookies, "选中" + Run, "&drpCourseID=" + course);
            CourseSiteTests.NewNavigation(cookies, "其他" + Run, "&drpCourseID=" + course);
            // curID names the current node among the course's two navigations.
            string html = Page("/admin/extjpcourse/extjpcoursenavigationsorttreeselect.aspx?PCourseID=" + course + "&curID=" + current);
            // The current node and the other node are each expected with a different marker text
            // in front of their names.
            StringAssert.Contains(" sstyle!!display!%选中" + Run, html);
            StringAssert.Contains("style='display:'' '其他" + Run, html);
        }
    }
}
