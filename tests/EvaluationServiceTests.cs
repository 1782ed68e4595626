/*
 * Seeds rows directly with Db.Sql, then calls the score-analysis and evaluation services with an
 * entity as the filter and a first page from Db.Page. Each test checks the rows and the record
 * count that the service writes into that page. Every test builds its ids from NewID, so its rows
 * cannot match rows from other tests or earlier runs. Several tests pass ids that hold apostrophes
 * and braces, to show the lookups still match such values.
 */
using System;
using System.Data;
using NUnit.Framework;
using Us.BLL.analysis;
using Us.BLL.evaluation;
using Us.Entity;
using Us.FrameWork;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>Score analysis and evaluation services (Us.BLL.analysis / evaluation) through DbTools and the stand-in.</summary>
    public class EvaluationServiceTests
    {
        /// <summary>
        /// The letter 'e' and ten hex digits of a new Guid, used as the key of one test's rows.
        /// </summary>
        static string NewID() { return "e" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        [Test]
        public void DepartmentMonthSummaryTakesTheAverageOfItsUserScoresAndNamesTheDepartment()
        {
            string id = NewID();
            Sql("insert into TB_DepartList (sDLID, sDLName) values (@p0, @p1)", id, "教务处" + id);
            // Two user scores of 80 and 90 fall in the asked month and one of 10 falls in the
            // next, so the expected average is (80 + 90) / 2 = 85 and the third row must be left
            // out.
            Sql("insert into TB_EvaluationValue_User (sDep, sDateID, iValue, iType, sIsDel) values (@p0, '2025-03', 80, 1, '0'), (@p0, '2025-03', 90, 1, '0'), (@p0, '2025-04', 10, 1, '0')", id);
            // Two department rows for the same month, one with iType 1 and one with iType 0; the
            // assertions below still expect a single record.
            Sql("insert into TB_EvaluationValue_Dep (sDepID, sDateID, iValue, iType, sIsDel) values (@p0, '2025-03', 0, 1, '0'), (@p0, '2025-03', 0, 0, '0')", id);

            PaginationPage page = Page("iID");
            Assert.AreEqual(0, new SearchScoreService().GetList(new TB_EvaluationValue_Dep { sDeptID = id, sDateID = "2025-03", sIsDel = "0" }, ref page));
            Assert.AreEqual(1, page.iRecordCount);
            Assert.AreEqual("85", page.dt.Rows[0]["iValue"].ToString());
            // The department name may be in any column of the row, so the test does not depend on
            // its position.
            Assert.IsTrue(Array.IndexOf(page.dt.Rows[0].ItemArray, "教务处" + id) >= 0);

            // No dictionary entry for that month: an empty name, not an exception.
            Assert.AreEqual("", new SearchScoreService().GetDepartDateNameForShow(id, "2025-03"));
        }

        [Test]
        public void TaskScoresOfAUserAreSummedPerTaskAndFilteredByCreationDate()
        {
            string id = NewID();
            Sql("insert into TB_DepartList (sDLID, sDLName) values (@p0, '信息中心')", id);
            Sql("insert into TB_User (sUserID, sRealName, sDLID) values (@p0, @p1, @p0)", id, "张" + id);
            // Two top-level tasks for the same user: one created before the filter date and one
            // after it.
            Sql("insert into TB_Task (TID, TTitle, TUserID, TParentID, dCreateDate) values (@p0, '早的任务', @p0, '0', '2025-01-10'), (@p1, '晚的任务', @p0, '0', '2025-06-10')", id, id + "b");
            Sql("insert into TB_AlertEcode (iScore) values (10)");
            Sql("insert into TB_TaskConfig (sSingleName, iScore) values (8, 50)");
            // Gives each of the user's tasks an evaluation row that points, by iID, at the newest
            // alert-code row and the newest task-config row; sTETitle is the config id followed by
            // ';x'.
            Sql("insert into TB_TaskEvaluation (sTaskID, sEPID, sEIID, sTETitle) select t.TID, '-4', (select cast(max(iID) as varchar(20)) from TB_AlertEcode), (select cast(max(iID) as varchar(20)) from TB_TaskConfig) + ';x' from TB_Task t where t.TUserID = @p0", id);

            PaginationPage page = Page("score");
            // In this case the creation-date filter acts as a lower bound: the early task drops
            // out and one record remains.
            Assert.AreEqual(0, new SearchScoreService().GetListTaskByUser(new TB_Task { sUserID = id, dCreateDate = "2025-05-01", sTParentID = "0" }, ref page));
            Assert.AreEqual(1, page.iRecordCount);
            Assert.AreEqual("晚的任务", page.dt.Rows[0]["TTitle"].ToString());
            Assert.AreEqual("信息中心", page.dt.Rows[0]["sDLName"].ToString());
            // 8 / 10 * 50 + 1 / 1
            Assert.AreEqual(41m, Convert.ToDecimal(page.dt.Rows[0]["score"]));
        }

        [Test]
        public void EvaluatorListShowsActiveUsersWithADeletedEvaluationOutsideTheOrganisationItem()
        {
            string id = NewID();
            // Both ORG inserts run only when the class or its item is missing, so repeated runs
            // against the same database do not add them twice.
            Sql("insert into TB_DefClass (sDefClassID, sDefClass) select 'ORGCLASS', 'ORG' where not exists (select 1 from TB_DefClass where sDefClass = 'ORG')");
            Sql("insert into TB_DefItem (sOrgs, sDefClassID) select '', (select min(sDefClassID) from TB_DefClass where sDefClass = 'ORG') where not exists (select 1 from TB_DefItem where sDefClassID in (select sDefClassID from TB_DefClass where sDefClass = 'ORG'))");
            Sql("insert into TB_DefItem (sOrgs, sDefClassID) values ('-1', @p0)", id);
            // The evaluator's sDeptID is the iID of the item just made under the test's own class;
            // the next user has an empty sDeptID and is the one expected to stay out of the list.
            Sql("insert into TB_UserInfo (sUserID, sLoginID, sUserName, sUserState, sDeptID) select @p0, @p0, @p1, '1', cast(max(iID) as varchar(20)) from TB_DefItem where sDefClassID = @p0", id, "评委" + id);
            Sql("insert into TB_UserInfo (sUserID, sLoginID, sUserName, sUserState, sDeptID) values (@p0, @p0, @p1, '1', '')", id + "n", "评委" + id + "无部门");
            // Both evaluations are marked deleted with sIsDel '1', yet the list is still expected
            // to show the evaluator, with the evaluation's creation date as dEvalDate.
            Sql("insert into TB_EvaluationValue_User (sEUserID, sIsDel, dCreateDate, sCreateBy) values (@p0, '1', '2025-03-04', 'admin'), (@p1, '1', '2025-03-04', 'admin')", id, id + "n");

            PaginationPage page = Page("sUserID");
            Assert.AreEqual(0, new TB_EvaluationValue_UserService().GetListEvaluation(new TB_UserInfo { sUserName = id }, ref page));
            Assert.AreEqual(1, page.iRecordCount);
            Assert.AreEqual(id, page.dt.Rows[0]["sUserID"].ToString());
            Assert.AreEqual("评委" + id, page.dt.Rows[0]["UserName"].ToString());
            Assert.AreEqual(new DateTime(2025, 3, 4), Convert.ToDateTime(page.dt.Rows[0]["dEvalDate"]));

            // Asked for by an evaluating user whose id holds an apostrophe: the same evaluator.
            page = Page("sUserID");
            // The same query with an apostrophe in sCreateBy must still run and return the one
            // evaluator.
            Assert.AreEqual(0, new TB_EvaluationValue_UserService().GetListEvaluation(new TB_UserInfo { sUserName = id, sCreateBy = "O'Brien" }, ref page));
            Assert.AreEqual(1, page.iRecordCount);
        }

        [Test]
        public void ItemAndHistoryListsFindIdsAndNamesWithApostrophesAndBraces()
        {
            // small holds an apostrophe and braces and user holds an apostrophe, so every lookup
            // below is checked against ids that carry those characters.
            string id = NewID(), small = "O'Brien {" + id + "}", user = "O'Brien" + id;
            Sql("insert into TB_EvaluationDetail (sEvalName, sSmallID, sIsDel, sCreateBy, sUpdateBy) values (@p0, @p1, '0', @p2, @p2)", "评分项" + id, small, user);
            Sql("insert into TB_EvaluationValue_User (sPackID, sEUserID, sIsDel) values (@p0, @p1, '0')", small, id);
            TB_EvaluationValue_UserService service = new TB_EvaluationValue_UserService();

            PaginationPage page = Page("iID");
            Assert.AreEqual(0, service.GetList(new TB_EvaluationDetail { sSmallID = small }, ref page));
            Assert.AreEqual("评分项" + id, page.dt.Rows[0]["sEvalName"].ToString());
            Assert.AreEqual(1, page.iRecordCount);

            // Found by part of its name as well.
            page = Page("iID");
            // Here iID carries only part of the item's name, and it is expected to match as well.
            Assert.AreEqual(0, service.GetList(new TB_EvaluationDetail { sSmallID = small, iID = "分项" + id }, ref page));
            Assert.AreEqual(1, page.iRecordCount);

            page = Page("iID");
            Assert.AreEqual(0, service.GetListHistory(new TB_EvaluationDetail { sIsDel = "0", sUpdateBy = user, sCreateBy = user }, ref page));
            Assert.AreEqual(1, page.iRecordCount);

            page = Page("iID");
            Assert.AreEqual(0, service.GetListHistorySmall(new TB_EvaluationDetail { iID = small }, ref page));
            Assert.AreEqual(1, page.iRecordCount);

            page = Page("iID");
            Assert.AreEqual(0, service.GetListHistoryBig(new TB_EvaluationDetail { iID = small }, ref page));
            Assert.AreEqual(id, page.dt.Rows[0]["sEUserID"].ToString());

            // Narrowed to another department: the department filter reaches the query.
            page = Page("iID");
            // A department id that no row has must bring the count to zero.
            Assert.AreEqual(0, service.GetListHistoryBig(new TB_EvaluationDetail { iID = small, sPostID = "D" + id }, ref page));
            Assert.AreEqual(0, page.iRecordCount);
        }
    }
}
