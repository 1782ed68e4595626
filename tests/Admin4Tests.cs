/*
 * Exercises the admin work, work daily, timetable, exam plan, student and export pages over HTTP
 * with signed-in cookie containers. Rows that no page writes are seeded straight into the tables
 * with DbTools, or with Db for parameterized inserts. Results are checked in the returned HTML or
 * JSON and by scalar queries, and an export passes when the response is not an HTML page. Postback
 * events are raised by fetching the page first and posting its hidden fields back with
 * __EVENTTARGET set, which Event wraps.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>The admin/work edits, deletes, exports and sums, the work analysis, the timetable views, the training money
    /// sums and the exports of part 005, as a signed-in browser uses them.</summary>
    public class Admin4Tests
    {
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }
        /// <summary>
        /// Evaluated on every use, so each call gives the current year and month as yyyy-MM, the
        /// form used here for drpDateID and for the sDateID of seeded rows.
        /// </summary>
        static string Month { get { return DateTime.Now.ToString("yyyy-MM"); } }
        static string Scalar(string sql) { return new DbTools().ExecuteSQLScalar(sql); }
        static void Sql(string sql) { new DbTools().ExecuteSQL(sql); }

        /// <summary>
        /// A minimal work item form: the type, subtype and evaluation codes are fixed at 01, 0101
        /// and 010101, the state is 1 and admin fills both user ids. Callers change it by string
        /// edits, as the department sums test does to switch to drpWorkState=3.
        /// </summary>
        static string WorkFields(string name, string value)
        {
            return "txtWorkName=" + name + "&drpBITypeID=01&drpSITypeID=0101&drpEvalID=010101&txtEvalue=" + value
                + "&drpWorkState=1&txtEvalInfo=i&txtPUserID=admin&txtPFUserID=admin&btnSubmit=save";
        }

        /// <summary>
        /// Fetches the page first so the post carries the hidden fields that Site.Hidden takes from
        /// it. It then posts them with the given fields and __EVENTTARGET set to a control name,
        /// which is how ASP.NET WebForms raises that control's postback event.
        /// </summary>
        static string Event(CookieContainer cookies, string path, string fields, string target)
        {
            HttpStatusCode status;
            string form = Site.Get(path, cookies, out status);
            return Site.Post(path, Site.Hidden(form) + fields + "&__EVENTTARGET=" + target + "&__EVENTARGUMENT=", cookies, out status);
        }

        [Test]
        public void WorkItemIsEditedSearchedAndDeleted()
        {
            var cookies = Site.SignedIn();
            string a = Unique("wa"), b = Unique("wb");
            Site.Submit(cookies, "/admin/work/workmanager.aspx", WorkFields(a, "5"));
            Site.Submit(cookies, "/admin/work/workmanager.aspx", WorkFields(b, "5"));
            string id = Scalar("select iID from TB_Work where sWorkName='" + a + "'");
            // With sID the manager edits item a instead of adding a new one. The stored name and
            // value are then read back together, as a followed by e|7.
            StringAssert.Contains("sucess", Site.Submit(cookies, "/admin/work/workmanager.aspx?sID=" + id, WorkFields(a + "e", "7")));
            Assert.AreEqual(a + "e|7", Scalar("select sWorkName || '|' || sEvalue from TB_Work where iID=" + id));
            // The search by b's unique name must not return a's row, whose edited name still
            // contains a.
            string found = Site.Submit(cookies, "/admin/work/worklist.aspx", "txtWorkName=" + b + "&btnSearch=q");
            StringAssert.Contains(b, found);
            StringAssert.DoesNotContain(a, found);
            // The save wrote b's feedback under its work code; deleting b deletes that feedback with it.
            string code = Scalar("select sWorkID from TB_Work where sWorkName='" + b + "'");
            Assert.AreEqual("1", Scalar("select count(1) from TB_WorkFeedback where sWorkID='" + code + "'"));
            // The search keeps b as the only row: the first check box is b's.
            Event(cookies, "/admin/work/worklist.aspx", "txtWorkName=" + b + "&rptInfo%24ctl01%24chkSkyChoose=on", "LnkBDelete");
            Assert.AreEqual("0", Scalar("select count(1) from TB_Work where sWorkName='" + b + "'"));
            Assert.AreEqual("0", Scalar("select count(1) from TB_WorkFeedback where sWorkID='" + code + "'"));
        }

        [Test]
        public void ManagersRefuseAnEmptyName()
        {
            var cookies = Site.SignedIn();
            StringAssert.Contains("不能为空", Site.Submit(cookies, "/admin/work/workmanager.aspx", WorkFields("", "5")));
            StringAssert.Contains("不能为空", Site.Submit(cookies, "/admin/work/workplanmanager.aspx", "drpWPType=1&txtUserID=admin&txtPName=&btnSubmit=save"));
            StringAssert.Contains("不能为空", Site.Submit(cookies, "/admin/work/workscoregrademanager.aspx", "txtSGName=&txtShowID=1&btnSubmit=save"));
        }

        [Test]
        public void WorkPlanAndScoreGradeAreEditedAndTheGradeDeleted()
        {
            var cookies = Site.SignedIn();
            string plan = Unique("p"), grade = Unique("g");
            Site.Submit(cookies, "/admin/work/workplanmanager.aspx", "drpWPType=1&txtUserID=admin&txtPName=" + plan + "&txtPRate=0.5&txtPScore=8&btnSubmit=save");
            string id = Scalar("select iID from TB_WorkPlan where sPName='" + plan + "'");
            // With sID the plan manager updates the plan and its answer holds 更新. The stored name
            // and score are then read back together as the plan name with e appended, then |9.
            StringAssert.Contains("更新", Site.Submit(cookies, "/admin/work/workplanmanager.aspx?sID=" + id, "drpWPType=1&txtUserID=admin&txtPName=" + plan + "e&txtPRate=0.5&txtPScore=9&btnSubmit=save"));
            Assert.AreEqual(plan + "e|9", Scalar("select sPName || '|' || sPScore from TB_WorkPlan where iID=" + id));
            Site.Submit(cookies, "/admin/work/workscoregrademanager.aspx", "txtSGName=" + grade + "&txtShowID=1&btnSubmit=save");
            id = Scalar("select iID from TB_WorkScoreGrade where sSGName='" + grade + "'");
            Site.Submit(cookies, "/admin/work/workscoregrademanager.aspx?sID=" + id, "txtSGName=" + grade + "e&txtShowID=2&btnSubmit=save");
            StringAssert.Contains(grade + "e", Site.Submit(cookies, "/admin/work/workscoregradelist.aspx", "txtSGName=" + grade + "e&btnSearch=q"));
            // The delete is posted with the search for the edited name, so the first and only
            // listed row is the grade just edited.
            Event(cookies, "/admin/work/workscoregradelist.aspx", "txtSGName=" + grade + "e&rptInfo%24ctl01%24chkSkyChoose=on", "LnkBDelete");
            Assert.AreEqual("0", Scalar("select count(1) from TB_WorkScoreGrade where iID=" + id));
        }

        [Test]
        public void WorkListsExportExcel()
        {
            var cookies = Site.SignedIn();
            // Each list's Excel link is raised as a postback. A response holding <html means the
            // page came back instead of a file, and the page name is the failure message.
            foreach (string page in new[] { "worklist", "workplanlist", "workscoregradelist", "workpfdetaillist", "worksumuser" })
                StringAssert.DoesNotContain("<html", Event(cookies, "/admin/work/" + page + ".aspx", "", "LnkBExcel"), page);
        }

        /// <summary>Two users of a new department, scored 3+3 and 4, with a finished work item and two plans (one fully achieved):
        /// the sums go to the scored user and their department.</summary>
        [Test]
        public void WorkScoreSumsAddUpTheScoredUsersAndTheirDepartment()
        {
            // The users are the department name with a or b appended, so ua and ub differ only in
            // their last character and the search by ua's name can't match ub.
            string dept = Unique("d"), ua = dept + "a", ub = dept + "b", work = Unique("w");
            var cookies = Site.SignedIn();
            Site.Submit(cookies, "/admin/work/workmanager.aspx", WorkFields(work, "5"));
            string code = Scalar("select sWorkID from TB_Work where sWorkName='" + work + "'");
            Sql("insert into TB_Department (sDeptID, sDeptName, sParentDeptID, sIsDel) values ('" + dept + "','" + dept + "','0','0')");
            Sql("insert into TB_UserInfo (sUserID, sLoginID, sUserName, sDeptID, sIsDel, sUserSex) values ('" + ua + "','" + ua + "','" + ua + "','" + dept + "','0','女'), ('" + ub + "','" + ub + "','" + ub + "','" + dept + "','0','男')");
            // ua gets two score rows of 3 and ub one row of 4, all in the current month under the
            // new work's code. This gives ua 2 rows and 6.00 in the user sums, and ub must not be
            // listed.
            Sql("insert into TB_WorkScore (sDateID, sWorkID, sEValue, sEvalInfo, sUserID, sIsDel) values ('" + Month + "','" + code + "','3','" + work + "','" + ua + "','0'), ('"
                + Month + "','" + code + "','3','" + work + "','" + ua + "','0'), ('" + Month + "','" + code + "','4','" + work + "','" + ub + "','0')");
            string users = Site.Submit(cookies, "/admin/work/worksumuser.aspx", "txtUserName=" + ua + "&btnSearch=q");
            StringAssert.Contains("<td>" + ua + "</td><td>2</td><td>6.00</td>", users);
            StringAssert.DoesNotContain(ub, users);
            // GetRow(1) is the second sheet row of the export, and its first two cells must give
            // ua's sex and score count, 女|2.
            NPOI.SS.UserModel.IRow sex = Workflow3Tests.Export(cookies, "/admin/work/worksumuser.aspx", "txtUserName=" + ua).GetRow(1);
            Assert.AreEqual("女|2", sex.GetCell(0) + "|" + sex.GetCell(1));
            // A second work item in state 3 with txtFUserID=ua is added, then one plan for each
            // user (ua at rate 100, ub at 50). The department row is checked after these; its last
            // cell, 10.00, matches 3 + 3 + 4.
            Site.Submit(cookies, "/admin/work/workmanager.aspx", WorkFields(work + "f", "5").Replace("drpWorkState=1", "drpWorkState=3") + "&txtFUserID=" + ua);
            foreach (string plan in new[] { ua + "&txtPRate=100", ub + "&txtPRate=50" })
                Site.Submit(cookies, "/admin/work/workplanmanager.aspx", "drpDateID=" + Month + "&drpWPType=1&txtPName=p&txtUserID=" + plan + "&btnSubmit=save");
            StringAssert.Contains("<td>" + dept + "</td><td>1</td><td>2</td><td>1</td><td>0</td><td>0</td><td>10.00</td>",
                Site.Submit(cookies, "/admin/work/worksumdept.aspx", "txtDeptName=" + dept + "&btnSearch=q"));
            StringAssert.Contains("UsChartLegend", Event(cookies, "/admin/work/worksumuser.aspx", "txtUserName=" + ua, "LnkBChart"));
            // The detail list filtered by the work name and ub must show ub's score of 4 and
            // neither of ua's scores of 3.
            string detail = Site.Submit(cookies, "/admin/work/workpfdetaillist.aspx", "txtWorkName=" + work + "&txtUserID=" + ub + "&btnSearch=q");
            StringAssert.Contains("<td>4</td>", detail);
            StringAssert.DoesNotContain("<td>3</td>", detail);
        }

        /// <summary>The personal analysis ranks the user among the users scored in the month (所内排名); a later run scores higher and lower.</summary>
        [Test]
        public void UserScoreAnalysisRanksTheUserByTheMonthsScores()
        {
            // The score is the current Unix time in seconds, which is larger on each run than on
            // any earlier one. So user a, with +score, outranks the users left from earlier runs,
            // and user b, with -score, falls below all of them.
            string user = Unique("r"), score = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            Sql("insert into TB_UserInfo (sUserID, sLoginID, sUserName, sIsDel) values ('" + user + "a','" + user + "a','" + user + "a','0'), ('" + user + "b','" + user + "b','" + user + "b','0')");
            Sql("insert into TB_WorkScore (sDateID, sEValue, sUserID, sIsDel) values ('" + Month + "','" + score + "','" + user + "a','0'), ('" + Month + "','-" + score + "','" + user + "b','0')");
            var cookies = Site.SignedIn();
            HttpStatusCode status;
            string top = Site.Get("/admin/workdaily/userscoreanalysis.aspx?sUserID=" + user + "a&sDateID=" + Month, cookies, out status);
            StringAssert.Contains("姓名：" + user + "a", top);
            StringAssert.Contains("部门排名：1/", top);
            string low = Site.Get("/admin/workdaily/userscoreanalysis.aspx?sUserID=" + user + "b&sDateID=" + Month, cookies, out status);
            // Captures the rank and the number of ranked users; equal values mean b is ranked
            // last.
            var rank = Regex.Match(low, "部门排名：(\\d+)/(\\d+)");
            Assert.AreEqual(rank.Groups[2].Value, rank.Groups[1].Value, low);
        }

        /// <summary>The work chart answers a day's values of the daily logs a user filled (3 + 4) as the 绩效风险款 series, and
        /// the pie their month total.</summary>
        [Test]
        public void WorkChartAddsUpTheDayOfTheUser()
        {
            var cookies = Site.SignedIn();
            string user = Unique("u");
            foreach (string value in new[] { "3", "4" })
                Site.Submit(cookies, "/admin/workdaily/workdailymanager.aspx?actiontype=edit", "txtPUserID=admin&txtPFUserID=admin&drpBITypeID=01&drpSITypeID=0101&drpEvalID=010101&txtWorkName="
                    + Unique("wd") + "&txtEvalue=" + value + "&drpDateID=" + Month + "&drpWorkState=1&txtFUserName=a&txtFUserID=" + user + "&btnSubmit=save");
            // Both entries were saved today, so the one-day range day-day covers both and the
            // series value is 3 + 4 = 7.0.
            string day = DateTime.Now.ToString("yyyy/MM/dd");
            HttpStatusCode status;
            string json = Site.Get("/admin/workdaily/workajax.aspx?key=jjfsum&sdate=" + day + "-" + day + "&userid=" + user + "&dateid=" + Month, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, json);
            StringAssert.EndsWith("{\"name\":\"绩效风险款\",\"data\":[7.0]}]}", json);
            json = Site.Get("/admin/workdaily/workajax.aspx?key=sumpie&userid=" + user + "&dateid=" + Month, cookies, out status);
            StringAssert.Contains("\"y\":7.0", json);
            // The month sums of the listed user (TB_Polulation) by evaluation group and in total; no page writes either table.
            Db.Sql("insert into TB_Polulation (sKeyID, sUserName, nOrder) values (@p0, @p1, 1)", user, user);
            // The group's sPostID is the user's id wrapped in commas; the same id is passed as
            // postid in the request below.
            Db.Sql("insert into TB_InfoSetGroup (sName, iPID, sPostID, iStatus) values ('完成情况', 0, @p0, 1)", "," + user + ",");
            json = Site.Get("/admin/workdaily/workajax.aspx?key=evalsumallb&userid=" + user + "&dateid=" + Month + "&postid=" + user, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, json);
            foreach (string series in new[] { "完成情况\"", "TotalFXC\"" })
                StringAssert.Contains("[7.0]", Regex.Match(json, "\\{[^{}]*" + series + "[^{}]*\\}").Value, json);
        }

        [Test]
        public void TimetableViewsOpenAndScoreBackupDatesChart()
        {
            var cookies = Site.SignedIn();
            HttpStatusCode status;
            foreach (string page in new[] { "viewschoolcourse_xj", "viewschoolcourse_xj_room", "viewschoolcourse_xj_zz" })
            {
                // Each timetable view must answer with status 200 and contain its drpShowType
                // list.
                string html = Site.Get("/admin/autocourse/" + page + ".aspx", cookies, out status);
                Assert.AreEqual(HttpStatusCode.OK, status, html);
                StringAssert.Contains("drpShowType", html);
            }
            StringAssert.Contains("UsChart1", Event(cookies, "/admin/analysis/scorebakdatelist.aspx", "", "LnkBViewTJ"));
        }

        /// <summary>The money sums by teacher and by class list the plan rows of the chosen term (the first one) only.</summary>
        [Test]
        public void TrainingMoneySumsListThePlanRowsOfTheChosenTerm()
        {
            // The random id and id + 1 tag two plan money rows. The first is in the term with the
            // highest sSkyTID and the second is in a term named other, so only the first may be
            // listed.
            int id = new Random().Next(100000, 999999);
            string term = Scalar("select top 1 sSkyTID from SkyTerm order by sSkyTID desc");
            Sql("insert into skyv_planmoney_part (SkyID, EntitySkyProfessionalSkyID, EntitySkyClassSkyID, EntitySkyTermSkyID) values ("
                + id + ", 1, 1, '" + term + "'), (" + (id + 1) + ", 1, 1, 'other')");
            var cookies = Site.SignedIn();
            HttpStatusCode status;
            string html = Site.Get("/admin/examplan/planmoneysumbyteacher.aspx", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            StringAssert.Contains("<td>" + id + "</td>", html);
            StringAssert.DoesNotContain("<td>" + (id + 1) + "</td>", html);
            // The class sum lists once its major and class lists are filled: a department chosen, then let go.
            string path = "/admin/examplan/planmoneysumbyclass.aspx";
            // The first post chooses department 01 with __EVENTTARGET=drpSkyDID, which raises that
            // list's postback. The second post starts from that answer's hidden fields, sets the
            // department, major and class lists back to 0 and searches.
            html = Site.Post(path, Site.Hidden(Site.Get(path, cookies, out status)) + "drpSkyTID=" + term + "&drpSkyDID=01&__EVENTTARGET=drpSkyDID&__EVENTARGUMENT=", cookies, out status);
            html = Site.Post(path, Site.Hidden(html) + "drpSkyTID=" + term + "&drpSkyDID=0&drpSkyPID=0&drpSkyCID=0&btnSearch=q", cookies, out status);
            StringAssert.Contains("<td>" + id + "</td>", html);
            StringAssert.DoesNotContain("<td>" + (id + 1) + "</td>", html);
        }

        [Test]
        public void NewStudentIsShownByItsID()
        {
            string name = Unique("s");
            HttpStatusCode status;
            // AddStudent's result is passed as stid, and the page must show the unique name after
            // 学号：.
            string html = Site.Get("/admin/student/newstudentsearchmanage.aspx?stid=" + AdminBehindTests.AddStudent(name), Site.SignedIn(), out status);
            StringAssert.Contains("学号：" + name, html);
        }

        [Test]
        public void TeacherSessionImportIsForBusinessAdministratorsOnly()
        {
            HttpStatusCode status;
            // For the signed-in account the page shows the 业务管理员 text; for the role 402 user added
            // below it doesn't.
            StringAssert.Contains("业务管理员", Site.Get("/admin/export/exportteacherjie.aspx", Site.SignedIn(), out status));
            string user = Unique("b");
            // The new user copies admin's stored sUserPwd and gets role 402. It therefore signs in
            // with the same password as admin, which the login below posts as admin.
            Sql("insert into TB_UserInfo (sUserID, sLoginID, sUserName, sUserPwd, sRoleID, sIsDel) select '" + user + "','" + user + "','" + user + "', sUserPwd, '402', '0' from TB_UserInfo where sUserID='admin'");
            var cookies = new CookieContainer();
            // Signs in with a fresh cookie container by posting the login form's hidden fields,
            // the login id and the password to default.aspx.
            Site.Post("/admin/default.aspx", Site.Hidden(Site.Get("/admin/default.aspx", cookies, out status)) + "sLoginID=" + user + "&sUserPwd=admin", cookies, out status);
            string form = Site.Submit(cookies, "/admin/export/exportteacherjie.aspx", "txtSFace=a.xls&btnSubmit1=go");
            StringAssert.DoesNotContain("业务管理员", form);
            StringAssert.Contains("txtSFace", form);
            // The same form posted back by a user without the role is refused as well.
            StringAssert.Contains("业务管理员", Site.Post("/admin/export/exportteacherjie.aspx", Site.Hidden(form) + "txtSFace=a.xls&btnSubmit1=go", Site.SignedIn(), out status));
        }

        /// <summary>Needs UserBasePage.UsExcelDataTable to export the table the page names in ViewState["TableName"].</summary>
        [Test]
        public void DefaultCoursesExportToExcel()
        {
            // The course is added through its manager and checked to exist, then the export page
            // is posted with the radOutput mode and the radCVS format.
            string name = Unique("c");
            var cookies = Site.SignedIn();
            Site.Submit(cookies, "/admin/extcourse/defaultcoursemanager.aspx", "txtCourseID=" + name + "&txtCourseName=" + name + "&btnSubmit=save");
            Assert.AreNotEqual("", Scalar("select iID from SkyDefaultCourse where sCourseName='" + name + "'"));
            string xls = Site.Submit(cookies, "/admin/export/exporuserstudentgzgy.aspx", "mode=radOutput&fmt=radCVS&btnSubmit1=ok");
            StringAssert.DoesNotContain("<html", xls);
        }
    }
}
