/*
 * Tests for the workflow and sign-up admin pages and for the GetList filters of their services.
 * The pages are driven over HTTP with a signed-in cookie session, while services are called
 * directly with a fresh PaginationPage from Page. Save and Page are also used by Workflow3Tests,
 * and these tests in turn use its Export to read list exports.
 */
using System;
using System.Data.SqlClient;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;
using Us.BLL.Extend.extsignup;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>Workflow and sign-up screens (admin/workflow, admin/signup) and the services they call.</summary>
    public class WorkflowTests
    {
        /// <summary>
        /// Gives "w" plus the first ten hex digits of a GUID, for example "w3f9a0c1b2d".
        /// </summary>
        static string NewID() { return "w" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        internal static string Save(CookieContainer cookies, string path, string form)
        {
            // Posts the form as a click on btnSubmit, with the value 保存 URL-encoded.
            return Site.Submit(cookies, path, form + "&btnSubmit=" + Uri.EscapeDataString("保存"));
        }

        /// <summary>
        /// Asks for the first page of 20 rows, newest iID first; GetList fills iRecordCount and dt
        /// on it.
        /// </summary>
        internal static PaginationPage Page() { return new PaginationPage { iPageIndex = 1, iPageSize = 20, sKeyID = "iID", sOrder = "desc" }; }

        [Test]
        public void FlowsAddedOnTheManagerGetAutoNumbersAndTheListSearchesByName()
        {
            CookieContainer cookies = Site.SignedIn();
            string name = NewID();
            // No txtFlowID is sent, so both flows, named name0 and name1, must receive generated
            // IDs.
            for (int i = 0; i < 2; i++)
                StringAssert.Contains("成功", Save(cookies, "/admin/workflow/workflowmanager.aspx", "txtFLowName=" + name + i + "&txtFormName=f"));
            HttpStatusCode status;
            string list = Site.Get("/admin/workflow/workflowlist.aspx", cookies, out status);
            string found = Site.Post("/admin/workflow/workflowlist.aspx", Site.Hidden(list) + "txtFLowName=" + name + "1&btnSearch=x", cookies, out status);
            // The search on name1 must leave exactly one name cell; name0 must be filtered out.
            Assert.AreEqual(1, Regex.Matches(found, "<td>" + name).Count, found);
            // The generated ID shows as a numeric cell just before the name.
            StringAssert.IsMatch("<td>[0-9]+</td><td>" + name + "1</td>", found);
        }

        [Test]
        public void StepAndActivityFiltersMatchPartOfAValueAndCarryTheKey()
        {
            string id = NewID();
            var steps = new TB_WorkFlowDetailService();
            CookieContainer cookies = Site.SignedIn();
            for (int i = 0; i < 2; i++)
                StringAssert.Contains("成功", Save(cookies, "/admin/workflow/workflowdetailmanager.aspx?id=" + id, "txtFDetailID=" + id + i + "&txtFDetailName=" + Uri.EscapeDataString("审核") + id + i));
            PaginationPage p = Page();
            // The filter is scoped to this flow, and only the second step's name contains id+"1".
            steps.GetList(new TB_WorkFlowDetail { sFlowID = id, sFDetailName = id + "1" }, ref p);
            Assert.AreEqual(1, p.iRecordCount);
            // Each filtered row still carries its iID key.
            Assert.IsNotEmpty(p.dt.Rows[0]["iID"].ToString());
        }

        [Test]
        public void GeneralFormListsFilterOnTheirOwnColumns()
        {
            string id = NewID(), path = "/admin/workflow/workflowgeneralonemanager.aspx";
            CookieContainer cookies = Site.SignedIn();
            StringAssert.Contains("成功", Save(cookies, path, "drpGOType=2&txtUserTitle=" + id + "&txtBeginDate=2026-01-02&txtEndDate=2026-01-05"));
            HttpStatusCode status;
            string form = Site.Get(path, cookies, out status); // 其他申请: the type is chosen first (it posts back and retitles the form)
            form = Site.Post(path, Site.Hidden(form) + "drpGOType=3&__EVENTTARGET=drpGOType&__EVENTARGUMENT=", cookies, out status);
            StringAssert.Contains("成功", Site.Post(path, Site.Hidden(form) + "drpGOType=3&txtUserTitle=" + id + "&btnSubmit=x", cookies, out status));
            PaginationPage p = Page();
            // Both rows share the title; the two-character-shorter title still matches, and type
            // "3" leaves only the second row.
            new TB_WorkFlowGeneralOneService().GetList(new TB_WorkFlowGeneralOne { sUserTitle = id.Substring(2), sGOType = "3" }, ref p);
            Assert.AreEqual(1, p.iRecordCount);

            // TB_WorkFlowGeneral's manager (workflowgeneralmanager) stops on its hidden strings: no page can write this row.
            Assert.AreEqual(0, new TB_WorkFlowGeneralService().AddByEntity(new TB_WorkFlowGeneral { sUserTitle = id, sUserID = "admin" }));
            p = Page();
            new TB_WorkFlowGeneralService().GetList(new TB_WorkFlowGeneral { sUserTitle = id }, ref p);
            Assert.AreEqual(1, p.iRecordCount);
            Assert.AreEqual("admin", p.dt.Rows[0]["sUserID"]);
        }

        [Test]
        public void GoodStudentsListByNameAndTheAuditListRuns()
        {
            string id = NewID();
            var service = new TB_ExtGoodStudentService();
            StringAssert.Contains("成功", Save(Site.SignedIn(), "/admin/workflow/extgoodstudentmanager.aspx", "txtUserID=" + id + "&txtUserName=" + Uri.EscapeDataString("生") + id));
            PaginationPage p = Page();
            // The stored name is "生"+id, so filtering on id alone matches it by part of the value;
            // GetList returns 0 and reports the count on the page.
            Assert.AreEqual(0, service.GetList(new TB_ExtGoodStudent { sUserName = id }, ref p));
            Assert.AreEqual(1, p.iRecordCount);
            p = Page();
            // The workflow list filters on creator and user ID; the signed-in admin is the
            // creator.
            Assert.AreEqual(0, service.GetListWF(new TB_ExtGoodStudent { sCreateBy = "admin", sUserID = id }, ref p));
            Assert.AreEqual(1, p.iRecordCount);
        }

        [Test]
        public void MessageTemplatesAndSendsAreSavedAndListed()
        {
            CookieContainer cookies = Site.SignedIn();
            string id = NewID();
            StringAssert.Contains("成功", Save(cookies, "/admin/workflow/messagetemplatemanager.aspx", "txtMTName=" + id + "&txtMTTitle=t"));
            StringAssert.Contains("成功", Save(cookies, "/admin/workflow/messagesendmanager.aspx", "txtMTID=MT1&txtUserName=" + id + "&txtMTTitle=t"));
            HttpStatusCode status;
            // The template list shows a generated "MT" plus digits ID just before the name.
            StringAssert.IsMatch("<td>MT[0-9]+</td><td>" + id + "</td>", Site.Get("/admin/workflow/messagetemplatelist.aspx", cookies, out status));
            // In the template export, the name is in column 1 of the first data row.
            Assert.AreEqual(id, Workflow3Tests.Export(cookies, "/admin/workflow/messagetemplatelist.aspx", "txtMTName=" + id).GetRow(1).GetCell(1).StringCellValue, "the toolbar's 导出");
            StringAssert.Contains("<td>" + id + "</td>", Site.Get("/admin/workflow/messagesendlist.aspx", cookies, out status));
        }

        [Test]
        public void RoleTreeListsTheRolesAndMarksTheChosenOne()
        {
            string id = NewID();
            var service = new TB_WorkFlowService();
            // Inserts a role with rank 1 directly, using SQL parameters.
            service.res.ExecuteSQL("insert into TB_WorkFlowRole (sRoleID, sRoleName, iRank) values (@id, @name, 1)",
                new[] { new SqlParameter("@id", id), new SqlParameter("@name", "r" + id.Substring(0, 8)) });
            // Asks for the role tree with this role as the chosen one.
            string tree = service.GetRoleTreeJSSelect(id);
            StringAssert.Contains("{url:'/" + id + "'", tree);
            StringAssert.Contains("r" + id.Substring(0, 8) + "</span>", tree);
            // Only the marker text is checked, with its spacing exactly as the tree writes it.
            StringAssert.Contains("value=\"\"   background:#FF0080/>", tree);
        }

        [Test]
        public void SignUpTypeFeedsTheSignUpFormAndTheSumCountsPerType()
        {
            CookieContainer cookies = Site.SignedIn();
            string name = NewID();
            StringAssert.Contains("成功", Save(cookies, "/admin/signup/extsignuptypemanager.aspx", "txtSUTName=" + name + "&drpIsEnable=1"));
            HttpStatusCode status;
            // The new type's key is read from the value of its option in the sign-up form's
            // drop-down; the type must be enabled to be offered.
            Match type = Regex.Match(Site.Get("/admin/signup/extsignupmanager.aspx", cookies, out status), "<option value=\"([^\"]+)\">" + name + "</option>");
            Assert.IsTrue(type.Success, "the enabled type is offered");
            string sutid = type.Groups[1].Value;

            foreach (string who in new[] { "a", "b" })
                StringAssert.Contains("成功", Save(cookies, "/admin/signup/extsignupmanager.aspx", "drpSUTID=" + sutid + "&txtUserName=" + name + who + "&txtUserTel=1"));
            PaginationPage p = Page();
            // Filtering on type and name finds only sign-up b.
            Assert.AreEqual(0, new TB_ExtSignUpService().GetList(new TB_ExtSignUp { sSUTID = sutid, sUserName = name + "b" }, ref p));
            Assert.AreEqual(1, p.iRecordCount);
            NPOI.SS.UserModel.IRow row = Workflow3Tests.Export(cookies, "/admin/signup/extsignupsum.aspx", "txtSUTID=" + sutid).GetRow(1);
            // The sum export's first data row holds the type key in cell 0 and the count of its
            // sign-ups, 2, as a number in cell 2.
            Assert.AreEqual(sutid + "|2", row.GetCell(0).StringCellValue + "|" + row.GetCell(2).NumericCellValue);
        }
    }
}
