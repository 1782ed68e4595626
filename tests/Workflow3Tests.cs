/*
 * Integration tests that drive the admin workflow pages over HTTP and then check the outcome in
 * the database or through the services. Each test signs in with Site.SignedIn and builds its flow,
 * step and record keys from NewID. It then posts forms whose bodies start with what Site.Hidden
 * returns for a page fetched earlier, so every GET comes before the POST built from it. The
 * helpers feed each other: FlowWithStudent builds a flow with two steps and a good-student row;
 * Scalar reads single values back with raw SQL; Click fires a WebForms postback; and Export runs a
 * list search and parses the Excel file that comes back.
 */
using System;
using System.Data.SqlClient;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;

namespace LanviRen.Tests
{
    /// <summary>Flow self view/manage, auditing next step, step and JS editors, list approve/cancel/delete/export (admin/workflow).</summary>
    public class Workflow3Tests
    {
        /// <summary>
        /// The mask 0x3fffffff clears the top two bits of the GUID's hash, so the number is 0 to
        /// 1073741823 and the ID is "9" followed by at most ten digits, for example "9123456".
        /// </summary>
        static string NewID() { return "9" + (Guid.NewGuid().GetHashCode() & 0x3fffffff).ToString(); }

        /// <summary>
        /// One shared service instance; these tests only use its res member, to run SQL directly.
        /// </summary>
        static readonly TB_WorkFlowService Flows = new TB_WorkFlowService();

        static string Scalar(string sql, string value)
        {
            // Every "@v" in the SQL is replaced by the value wrapped in single quotes. For
            // example, Scalar("select ... where sFlowID = @v", "9123") runs "select ... where
            // sFlowID = '9123'". Queries on numeric keys such as iID therefore compare against a
            // quoted number.
            return Flows.res.ExecuteSQLScalar(sql.Replace("@v", "'" + value + "'"));
        }

        static string Click(CookieContainer cookies, string path, string page, string target, string fields = "")
        {
            HttpStatusCode status;
            // Builds a WebForms postback: the control name goes into __EVENTTARGET, escaped
            // because repeater names contain '$'. __EVENTARGUMENT is empty, and the extra fields
            // come last, so each call must repeat any search fields the list needs.
            string html = Site.Post(path, Site.Hidden(page) + "__EVENTTARGET=" + Uri.EscapeDataString(target) + "&__EVENTARGUMENT=&" + fields, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            return html;
        }

        /// <summary>
        /// A flow made on the flow manager whose form is the good-student info control, with two steps made on the step
        /// manager (a, then b under it, both assigned to the seeded admin role and user), and one good student made on its
        /// manager; returns the student's iID.
        /// </summary>
        static string FlowWithStudent(CookieContainer cookies, string flow)
        {
            StringAssert.Contains("成功", WorkflowTests.Save(cookies, "/admin/workflow/workflowmanager.aspx", "txtFlowID=" + flow + "&txtFLowName=f" + flow
                + "&txtFormName=TB_ExtGoodStudent&txtFormAddr=" + Uri.EscapeDataString("/admin/workflow/extgoodstudentinfo.ascx") + "&txtFlowInfo=i" + flow));
            // Step a has an empty parent and step b names "a"+flow as its parent, so b sits under
            // a.
            foreach (string step in new[] { "a", "b" })
                StringAssert.Contains("成功", WorkflowTests.Save(cookies, "/admin/workflow/workflowdetailmanager.aspx?id=" + flow, "txtFDetailID=" + step + flow
                    + "&txtFDetailName=" + (step == "a" ? "班主任审核" : "院系审核") + "&txtParentID=" + (step == "b" ? "a" + flow : "")
                    + "&txtRoleID=1&txtUserName=admin&txtUserID=admin"));
            StringAssert.Contains("成功", WorkflowTests.Save(cookies, "/admin/workflow/extgoodstudentmanager.aspx", "txtUserID=u" + flow + "&txtUserName=n" + flow));
            // The manager page does not return the new key, so it is looked up by the student's
            // user ID, "u"+flow.
            return Scalar("select iID from TB_ExtGoodStudent where sUserID = @v", "u" + flow);
        }

        /// <summary>Self submit offers the flow's own steps, logs the activity and the chosen step; the self view then shows the form and the role that took part.</summary>
        [Test]
        public void SelfSubmitOffersTheFlowsStepsAndTheViewShowsItsLog()
        {
            string flow = NewID();
            CookieContainer cookies = Site.SignedIn();
            string id = FlowWithStudent(cookies, flow);
            // sTBKey ties the activity to the student row made above; sTBTitle is a fixed
            // placeholder.
            string path = "/admin/workflow/workflowselfmanage.aspx?sFlowID=" + flow + "&sTBKey=" + id + "&sTBTitle=t";
            HttpStatusCode status;
            string form = Site.Get(path, cookies, out status);
            StringAssert.Contains("i" + flow, form);
            StringAssert.Contains("value=\"a" + flow + "\"", form);
            StringAssert.Contains("value=\"b" + flow + "\"", form);
            // Chooses step a through the radio list, posting the form's state together with the
            // user, role and message fields.
            string html = Site.Post(path, Site.Hidden(form) + "radLType=a" + flow + "&txtUserID=admin&txtSHToRoleID=1&txtFInfo=ok&btnSubmit=x", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            // The activity row's sFDetailName holds the flow's name "f"+flow, not the name of a
            // step.
            Assert.AreEqual("f" + flow, Scalar("select sFDetailName from TB_WorkFlowActivity where sFlowID = @v", flow));
            var acts = WorkflowTests.Page();
            // Substring(2) drops the first two characters, for example "9123456" becomes "23456",
            // so this lookup succeeds only because the activity filter matches part of the flow
            // code.
            new TB_WorkFlowActivityService().GetList(new TB_WorkFlowActivity { sFlowID = flow.Substring(2) }, ref acts);
            Assert.AreEqual(id, acts.dt.Rows[0]["sFormID"].ToString(), "the activity list's filter matches part of the flow code");
            Assert.AreEqual("a" + flow, Scalar("select sFDetailID from TB_WorkFlowActivityDetail where sFlowID = @v", flow));
            // The step row copies the form address that was set on the flow manager.
            Assert.AreEqual("/admin/workflow/extgoodstudentinfo.ascx", Scalar("select sFormAddr from TB_WorkFlowActivityDetail where sFlowID = @v", flow));

            string view = Site.Get("/admin/workflow/workflowselfview.aspx?sFlowID=" + flow + "&sTBKey=" + id, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, view);
            StringAssert.Contains("value=\"n" + flow + "\"", view);
            // The log cell shows an empty part before the comma, then the role that took part.
            StringAssert.Contains("<td>，系统管理员</td>", view);
        }

        /// <summary>The next step offers the flow's own steps; going on keeps a history row and opens the chosen step.</summary>
        [Test]
        public void AuditingNextStepKeepsAHistoryRowAndOpensTheChosenStep()
        {
            string flow = NewID();
            CookieContainer cookies = Site.SignedIn();
            string id = FlowWithStudent(cookies, flow);
            // Starts the activity at step a with no user or role fields, which creates the one
            // step row audited below.
            Site.Submit(cookies, "/admin/workflow/workflowselfmanage.aspx?sFlowID=" + flow + "&sTBKey=" + id + "&sTBTitle=t", "radLType=a" + flow + "&btnSubmit=x");
            string iID = Scalar("select iID from TB_WorkFlowActivityDetail where sFlowID = @v", flow);
            string path = "/admin/workflow/workflowauditingnext.aspx?iID=" + iID;
            HttpStatusCode status;
            StringAssert.Contains("value=\"b" + flow + "\"", Site.Get(path, cookies, out status));
            // Approves the current step and picks b as the next one.
            string html = Site.Submit(cookies, path, "audit=radYes&radLType=b" + flow + "&btnSubmit=x");
            StringAssert.Contains("审核流程并新增成功", html);
            // The audited row itself is marked approved with sYesNo "1".
            Assert.AreEqual("1", Scalar("select sYesNo from TB_WorkFlowActivityDetail where iID = " + iID + " and sFlowID = @v", flow));
            // Exactly one of this flow's step rows is left in state '1000'; a second row there
            // would make the count 2.
            Assert.AreEqual("1", Scalar("select count(*) from TB_WorkFlowActivityDetail where sAuditState = '1000' and sFlowID = @v", flow));
            // The new row for step b takes the name given to b on the step manager.
            Assert.AreEqual("院系审核", Scalar("select sFDetailName from TB_WorkFlowActivityDetail where sFDetailID = @v", "b" + flow));
        }

        /// <summary>
        /// Builds a flow with two top-level steps, s and t, of type yb. It checks that the step
        /// manager shows the flow's name and that the JS editor's generated chart counts both
        /// steps. Finally it saves a chart text and reads it back on the view page.
        /// </summary>
        [Test]
        public void StepManagerShowsItsFlowNameAndTheJsEditorBuildsTheChartFromTheSteps()
        {
            string flow = NewID();
            CookieContainer cookies = Site.SignedIn();
            StringAssert.Contains("成功", WorkflowTests.Save(cookies, "/admin/workflow/workflowmanager.aspx", "txtFlowID=" + flow + "&txtFLowName=f" + flow));
            foreach (string step in new[] { "s", "t" })
                StringAssert.Contains("成功", WorkflowTests.Save(cookies, "/admin/workflow/workflowdetailmanager.aspx?id=" + flow, "txtFDetailID=" + step + flow
                    + "&txtFDetailName=" + step + "&drpFDetailType=yb"));
            HttpStatusCode status;
            StringAssert.Contains("value=\"f" + flow + "\" name=\"txtFlowName\"", Site.Get("/admin/workflow/workflowdetailmanager.aspx?id=" + flow, cookies, out status));

            string path = "/admin/workflow/workflowdetailjsmanager.aspx?id=" + flow;
            // btnCreate generates the chart script from the flow's steps; the returned page is
            // then reused as the form state for the save below.
            string built = Site.Submit(cookies, path, "btnCreate=x");
            StringAssert.Contains("共2个节点", built);
            // Exactly one "var flowChart" declaration appears in the generated text.
            Assert.AreEqual(1, Regex.Matches(built, "var flowChart").Count, "one start node");
            StringAssert.Contains("s" + flow, built, "each step is a node of the chart");
            StringAssert.Contains("t" + flow, built);
            // Saves arbitrary text as the chart result; the view page must echo it back.
            StringAssert.Contains("成功", Site.Post(path, Site.Hidden(built) + "txtResult=" + Uri.EscapeDataString("chart" + flow) + "&btnSubmit=x", cookies, out status));
            StringAssert.Contains("chart" + flow, Site.Get("/admin/workflow/workflowdetailjsview.aspx?id=" + flow, cookies, out status));
        }

        /// <summary>
        /// Creates a good student directly, with no flow attached, then edits it through ?iID= to
        /// add a phone number. The student is then clicked on the audit list and on the plain list;
        /// the audit list must leave state "sypg" and the plain list "Stop", both on the student
        /// row and on its newest step row.
        /// </summary>
        [Test]
        public void EditedGoodStudentsAreApprovedOnTheAuditListAndCancelledOnTheList()
        {
            string flow = NewID();
            CookieContainer cookies = Site.SignedIn();
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/workflow/extgoodstudentmanager.aspx", "txtUserID=u" + flow + "&txtUserName=n" + flow + "&btnSubmit=x"));
            string id = Scalar("select iID from TB_ExtGoodStudent where sUserID = @v", "u" + flow);
            StringAssert.Contains("成功", Site.Submit(cookies, "/admin/workflow/extgoodstudentmanager.aspx?iID=" + id, "txtUserID=u" + flow + "&txtUserName=n" + flow + "&txtUserTel=139&btnSubmit=x"));
            Assert.AreEqual("139", Scalar("select sUserTel from TB_ExtGoodStudent where iID = @v", id));
            foreach (string path in new[] { "/admin/workflow/extgoodstudentauditinglist.aspx", "/admin/workflow/extgoodstudentlist.aspx" })
            {
                HttpStatusCode status;
                // Searching by the unique user ID makes this student the only row, so repeater row
                // ctl01 is this student.
                string list = Site.Post(path, Site.Hidden(Site.Get(path, cookies, out status)) + "txtUserID=u" + flow + "&btnSearch=x", cookies, out status);
                // Takes the first row's full lnkLeaveQuit control name from the markup and posts
                // it as the event target.
                Click(cookies, path, list, Regex.Match(list, @"rptInfo\$ctl01\$lnkLeaveQuit").Value, "txtUserID=u" + flow);
                Assert.AreEqual(path.Contains("auditing") ? "sypg" : "Stop", Scalar("select sWFState from TB_ExtGoodStudent where iID = @v", id));
                // The newest step row, found by ordering on iID descending, must carry the same
                // state as the student.
                Assert.AreEqual(path.Contains("auditing") ? "sypg" : "Stop", Scalar("select top 1 sAuditState from TB_WorkFlowActivityDetail where sFormName='TB_ExtGoodStudent' and sFormID = @v order by iID desc", id), "the step records the state the click set");
            }
        }

        [Test]
        public void FlowListExportsStateAndDateAndDeletesTheCheckedRowAndSendListExportsItsRows()
        {
            string flow = NewID();
            CookieContainer cookies = Site.SignedIn();
            StringAssert.Contains("成功", WorkflowTests.Save(cookies, "/admin/workflow/workflowmanager.aspx", "txtFlowID=" + flow + "&txtFLowName=f" + flow + "&drpFlowState=0&txtFlowInfo=i" + flow));
            string path = "/admin/workflow/workflowlist.aspx";
            // Row 0 of the sheet is the header, so GetRow(1) is the first data row: cell 0 holds
            // the name and cell 1 the state 0 set on the manager.
            NPOI.SS.UserModel.IRow row = Export(cookies, path, "txtFlowID=" + flow).GetRow(1);
            Assert.AreEqual("f" + flow + "|0", row.GetCell(0) + "|" + row.GetCell(1));
            // The date column is only checked to start with the current year.
            StringAssert.StartsWith(DateTime.Now.Year.ToString(), row.GetCell(2).ToString());
            row = Export(cookies, "/admin/workflow/workflowshowlist.aspx", "txtFlowID=" + flow).GetRow(1);
            Assert.AreEqual("f" + flow + "|i" + flow, row.GetCell(0) + "|" + row.GetCell(1), "名称 and 简介");
            HttpStatusCode status;
            string list = Site.Post(path, Site.Hidden(Site.Get(path, cookies, out status)) + "txtFlowID=" + flow + "&btnSearch=x", cookies, out status);
            // Deletes through the toolbar with row ctl01's checkbox on; %24 is an escaped '$'.
            Click(cookies, path, list, "LnkBDelete", "txtFlowID=" + flow + "&rptInfo%24ctl01%24chkSkyChoose=on");
            Assert.AreEqual("0", Scalar("select count(*) from TB_WorkFlow where sFlowID = @v", flow));

            StringAssert.Contains("成功", WorkflowTests.Save(cookies, "/admin/workflow/messagesendmanager.aspx", "txtMTID=MT&txtUserName=n" + flow + "&txtMTTitle=t"));
            // In the send list's export, the user name is in column 3.
            Assert.AreEqual("n" + flow, Export(cookies, "/admin/workflow/messagesendlist.aspx", "txtUserName=n" + flow).GetRow(1).GetCell(3).StringCellValue);
        }

        /// <summary>
        /// Loads the list, posts the search, then posts the LnkBExcel postback with the same search
        /// fields and reads the returned bytes as a legacy .xls workbook with NPOI's HSSF reader.
        /// It returns the first sheet, whose row 0 is the header.
        /// </summary>
        internal static NPOI.SS.UserModel.ISheet Export(CookieContainer cookies, string path, string search)
        {
            HttpStatusCode status;
            string list = Site.Post(path, Site.Hidden(Site.Get(path, cookies, out status)) + search + "&btnSearch=x", cookies, out status);
            var file = new System.IO.MemoryStream(Site.File(cookies, path, list, "__EVENTTARGET=LnkBExcel&__EVENTARGUMENT=&" + search, out _));
            return new NPOI.HSSF.UserModel.HSSFWorkbook(file).GetSheetAt(0);
        }

        [Test]
        public void OneStepDateRequestKeepsItsDatesAndIsEdited()
        {
            string title = "r" + NewID();
            CookieContainer cookies = Site.SignedIn();
            string path = "/admin/workflow/workflowgeneralonemanager.aspx";
            // Type 2 takes a begin and an end date; the title is unique so the row can be found by
            // it.
            StringAssert.Contains("成功", Site.Submit(cookies, path, "drpGOType=2&txtUserTitle=" + title + "&txtBeginDate=2026-01-02&txtEndDate=2026-01-05&btnSubmit=x"));
            string id = Scalar("select iID from TB_WorkFlowGeneralOne where sUserTitle = @v", title);
            // The begin date is stored in sGOCode, and the flow ID is the fixed "LevelOneGeneral".
            Assert.AreEqual("2026-01-02", Scalar("select sGOCode from TB_WorkFlowGeneralOne where sUserTitle = @v", title));
            Assert.AreEqual("LevelOneGeneral", Scalar("select sFlowID from TB_WorkFlowGeneralOne where sUserTitle = @v", title));
            // Editing through ?id= renames the row to title+"e" and moves both dates; the new end
            // date lands in sGOName.
            StringAssert.Contains("成功", Site.Submit(cookies, path + "?id=" + id, "txtUserTitle=" + title + "e&txtBeginDate=2026-02-02&txtEndDate=2026-02-05&btnSubmit=x"));
            Assert.AreEqual("2026-02-05", Scalar("select sGOName from TB_WorkFlowGeneralOne where sUserTitle = @v", title + "e"));
        }
    }
}
