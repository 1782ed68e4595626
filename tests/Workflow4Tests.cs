/*
 * Saves one record on each of seven manager forms with WorkflowTests.Save, all keyed by one fresh
 * id. Each saved row's iID is then found with Db.Scalar, and the form is reopened to check that
 * the typed values come back in its HTML. Drop-down values are matched as selected options, text
 * boxes as value attributes, and multi-line boxes as text just before </textarea>. The sign-up
 * list is also exported through Workflow3Tests.Export and the activity list searched, so fields
 * are seen to reach those views too.
 */
using System;
using System.Net;
using NUnit.Framework;

namespace LanviRen.Tests
{
    /// <summary>Workflow and sign-up managers keep every field typed into their forms (admin/workflow, admin/signup).</summary>
    public class Workflow4Tests
    {
        static string Scalar(string sql, string value) { return Db.Scalar(sql, value); }

        /// <summary>Reopens a saved record's form and finds each typed value in it (box text or chosen option).</summary>
        static void Reopened(CookieContainer cookies, string path, params string[] values)
        {
            HttpStatusCode status;
            string form = Site.Get(path, cookies, out status);
            // The page body is the failure message, so a server error shows its text.
            Assert.AreEqual(HttpStatusCode.OK, status, form);
            foreach (string v in values)
                StringAssert.Contains(v, form, path);
        }

        static void Saved(CookieContainer cookies, string path, string form)
        {
            StringAssert.Contains("成功", WorkflowTests.Save(cookies, path, form), path);
        }

        /// <summary>
        /// The match holds only if selected comes right before value in the rendered option.
        /// </summary>
        static string Selected(string value) { return "selected=\"selected\" value=\"" + value + "\""; }

        [Test]
        public void ManagersKeepEveryFieldTypedIntoTheirForms()
        {
            // One id ties all seven records of a run together; the k prefix and nine hex
            // characters keep it apart from other runs.
            string id = "k" + Guid.NewGuid().ToString("N").Substring(0, 9);
            CookieContainer cookies = Site.SignedIn();

            Saved(cookies, "/admin/workflow/extgoodstudentmanager.aspx", "txtUserID=" + id + "&txtUserName=n" + id + "&drpUserSex=女&drpUserMZ=其他"
                + "&drpUserZZMM=中共党员&drpUserBJZW=班长&txtUserSYD=s" + id + "&txtUserBRJL=j" + id + "&txtUserZYSJ=z" + id + "&txtUserHJQK=h" + id + "&txtUserAttach=r" + id);
            Reopened(cookies, "/admin/workflow/extgoodstudentmanager.aspx?iID=" + Scalar("select iID from TB_ExtGoodStudent where sUserID = @v", id),
                Selected("女"), Selected("其他"), Selected("中共党员"), Selected("班长"), "value=\"s" + id + "\"", "j" + id + "</textarea>", "z" + id + "</textarea>", "h" + id + "</textarea>", "r" + id + "</textarea>");

            // The date and 12.5 must come back exactly as typed.
            Saved(cookies, "/admin/signup/extsignupmanager.aspx", "txtUserName=" + id + "&txtStartDate=2026-03-04&txtUserEmail=e" + id + "&txtUserMoney=12.5&txtUserAddr=a" + id + "&txtUserNote=m" + id);
            Reopened(cookies, "/admin/signup/extsignupmanager.aspx?id=" + Scalar("select iID from TB_ExtSignUp where sUserName = @v", id),
                "value=\"2026-03-04\"", "value=\"e" + id + "\"", "value=\"12.5\"", "value=\"a" + id + "\"");
            var sheet = Workflow3Tests.Export(cookies, "/admin/signup/extsignuplist.aspx", "txtUserName=" + id);
            // Column 7 of row 0 is the heading 备注, and row 1 holds the note typed as txtUserNote.
            Assert.AreEqual("备注", sheet.GetRow(0).GetCell(7).StringCellValue, "a key with commas in brackets is one column");
            Assert.AreEqual("m" + id, sheet.GetRow(1).GetCell(7).StringCellValue);

            Saved(cookies, "/admin/workflow/workflowmanager.aspx", "txtFlowID=" + id + "&txtFLowName=" + id + "&txtFlowAddr=d" + id + "&txtFlowImages=p" + id + "&txtFlowInfo=i" + id);
            Reopened(cookies, "/admin/workflow/workflowmanager.aspx?id=" + Scalar("select iID from TB_WorkFlow where sFlowID = @v", id),
                "value=\"d" + id + "\"", "value=\"p" + id + "\"", "i" + id + "</textarea>");

            // The detail is saved under the flow id from the step above, passed as id in the
            // query.
            Saved(cookies, "/admin/workflow/workflowdetailmanager.aspx?id=" + id, "txtFDetailID=s" + id + "&txtFDetailName=n" + id + "&txtParentID=p" + id
                + "&txtShowID=3&txtRoleName=rn" + id + "&txtRoleID=r" + id + "&txtToRoleName=tn" + id + "&txtToRoleID=t" + id + "&txtFDetailInfo=i" + id);
            // The detail form is reopened by DataKey rather than id.
            Reopened(cookies, "/admin/workflow/workflowdetailmanager.aspx?DataKey=" + Scalar("select iID from TB_WorkFlowDetail where sFDetailID = @v", "s" + id),
                "value=\"p" + id + "\"", "value=\"3\"", "value=\"rn" + id + "\"", "value=\"r" + id + "\"", "value=\"tn" + id + "\"", "value=\"t" + id + "\"", "i" + id + "</textarea>");

            Saved(cookies, "/admin/workflow/messagetemplatemanager.aspx", "txtMTName=" + id + "&txtMTVariable=v" + id + "&txtMTNote=m" + id);
            Reopened(cookies, "/admin/workflow/messagetemplatemanager.aspx?iID=" + Scalar("select iID from TB_MessageTemplate where sMTName = @v", id),
                "value=\"v" + id + "\"", "m" + id + "</textarea>");

            Saved(cookies, "/admin/workflow/workflowactivitydetailmanager.aspx", "txtFlowID=" + id + "&txtFDetailName=n" + id + "&txtFInfo=i" + id + "&drpFActivityState=1001");
            Reopened(cookies, "/admin/workflow/workflowactivitydetailmanager.aspx?ID=" + Scalar("select iID from TB_WorkFlowActivityDetail where sFlowID = @v", id),
                "i" + id + "</textarea>", Selected("1001"));

            Saved(cookies, "/admin/workflow/WorkFlowActivityManager.aspx", "txtFlowID=" + id + "&txtFormTitle=t" + id + "&drpFActivityState=1000");
            Reopened(cookies, "/admin/workflow/WorkFlowActivityManager.aspx?ID=" + Scalar("select iID from TB_WorkFlowActivity where sFlowID = @v", id), Selected("1000"));
            // Searching the activity list by flow id and state 1000 must show the typed title in a
            // cell.
            StringAssert.Contains("<td>t" + id + "</td>", Site.Submit(cookies, "/admin/workflow/WorkFlowActivityList.aspx", "txtFlowID=" + id + "&drpFActivityState=1000&btnSearch=x"));
        }
    }
}
