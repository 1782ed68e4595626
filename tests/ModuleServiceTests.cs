/*
 * Checks the leave, task, salary-log, menu and dictionary-group services straight against the
 * database. Each test seeds rows with parameterised inserts keyed by a random nine-digit number,
 * calls one service method, and asserts on the DataTable or page it fills. The list services take
 * a filter entity and a PaginationPage passed by ref. The tests read iRecordCount for the number
 * of matches and dt for the rows.
 */
using System;
using System.Data;
using NUnit.Framework;
using Us.BLL.basic;
using Us.BLL.leave;
using Us.BLL.salary;
using Us.BLL.task;
using Us.Entity;
using Us.FrameWork;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>Leave, task, salary and dictionary-group services (Us.BLL.leave / task / salary / basic) through DbTools and the stand-in.</summary>
    public class ModuleServiceTests
    {
        static readonly Random rnd = new Random();

        /// <summary>A number unique enough per run (the leave and task services join on numeric IDs written into the SQL).</summary>
        static int NewNumber() { lock (rnd) { return 100000000 + rnd.Next(900000000); } }

        [Test]
        public void LeaveShowsItsDatesAndTheLastAuditOfEachStepAndItsFlowPagesByLeave()
        {
            string id = NewNumber().ToString();
            // A single leave of 1.5 days. Its type name carries the id, so the flow list's rows
            // can be traced back to this leave.
            Sql("insert into TB_Leave (sLeaveID, sLType, sLtypeName, datestart, dateend, sAllDays) values (@p0, '1', @p1, '2025-03-04 08:30', '2025-03-05 17:00', 1.5)", id, "事假" + id);
            // Two flow steps for the same leave: step 1 with sYesNo 0, then step 2 with sYesNo 1.
            Sql("insert into TB_LeaveFlow (sLeaveID, sAudit, iFlow, sYesNo, sTUserName, AuditDate) values (@p0, 'A', 1, '0', 'x', '2025-03-04'), (@p0, 'A', 2, '1', 'y', '2025-03-05')", id);

            DataTable dt = new TB_LeaveService().GetLeaveForShow(id);
            Assert.AreEqual(1, dt.Rows.Count);
            // The show query must hand back the start and end in exactly the inserted
            // year-month-day hour:minute text.
            Assert.AreEqual("2025-03-04 08:30", dt.Rows[0]["datestart"].ToString());
            Assert.AreEqual("2025-03-05 17:00", dt.Rows[0]["dateend"].ToString());
            // AuditResult 1 is the value of the later step, not of step 1.
            Assert.AreEqual("1", dt.Rows[0]["AuditResult"].ToString());

            PaginationPage page = Page("iID");
            new TB_LeaveFlowService().GetListFlow(new TB_LeaveFlow { sLeaveID = id }, ref page);
            Assert.AreEqual(2, page.iRecordCount);
            Assert.AreEqual("事假" + id, page.dt.Rows[0]["sLtypeName"].ToString());
            // Both steps are counted, and the first row is step 2, so the flow list puts the later
            // step first.
            Assert.AreEqual("2", page.dt.Rows[0]["iFlow"].ToString());
        }

        [Test]
        public void TaskReceiveListJoinsTaskAndUsersAndKeepsOnlyLiveRows()
        {
            // The task, sender and receiver get separate random numbers because the service joins
            // TB_Task and TB_User on these numeric ids.
            int task = NewNumber(), sender = NewNumber(), receiver = NewNumber();
            string run = task.ToString();
            Sql("insert into TB_Task (iAutoID, iStatus, sTaskName, nMinute) values (@p0, 0, @p1, '45')", task, "任务" + run);
            Sql("insert into TB_User (iAutoID, iStatus, sUserName) values (@p0, 0, @p1), (@p2, 0, @p3)", sender, "甲" + run, receiver, "乙" + run);
            // The task's owner is set as the sender's id in text form, which links the task to its
            // sender in the join.
            Sql("update TB_Task set sUserID = @p0 where iAutoID = @p1", sender.ToString(), task);
            // Two receive rows for the same task and receiver, with status 0 and status 1. Only
            // one row is expected to survive the list's status filter.
            Sql("insert into TB_TaskReceive (sTaskID, sUserID, iStatus) values (@p0, @p1, 0), (@p0, @p1, 1)", run, receiver.ToString());

            PaginationPage page = Page("iID");
            new TB_TaskReceiveService().GetList(new TB_TaskReceive { sTaskID = run }, ref page);
            Assert.AreEqual(1, page.iRecordCount);
            DataRow row = page.dt.Rows[0];
            Assert.AreEqual("任务" + run, row["sTaskName"].ToString());
            Assert.AreEqual("甲" + run, row["sTaskUser"].ToString());
            Assert.AreEqual("乙" + run, row["sUserName"].ToString());
            // nMinute was inserted as the string 45 and must come through unchanged.
            Assert.AreEqual("45", row["nMinute"].ToString());
        }

        [Test]
        public void SalaryImportLogPagesWhatWasWrittenFilteredByInfoTableAndType()
        {
            string run = NewNumber().ToString();
            DbTools db = new DbTools();
            // Three logs: table T with type 1, table T with type 2, and table U with type 1. All
            // three carry the run number inside sImpInfo.
            db.AddByEntity(new SkySalaryImgLog { sSTableName = "T" + run, sImpInfo = "导入 " + run + " ok", sOprType = "1", sFilePath = "a.xls", iIsDel = "0" });
            db.AddByEntity(new SkySalaryImgLog { sSTableName = "T" + run, sImpInfo = "导入 " + run + " ok", sOprType = "2", sFilePath = "b.xls", iIsDel = "0" });
            db.AddByEntity(new SkySalaryImgLog { sSTableName = "U" + run, sImpInfo = "导入 " + run + " ok", sOprType = "1", sFilePath = "c.xls", iIsDel = "0" });

            PaginationPage page = Page("iID");
            // An empty filter field is not applied. With the info match, table T and any type,
            // both T rows match, so the count is 2.
            new SkySalaryImgLogService().GetList(new SkySalaryImgLog { sImpInfo = run, sSTableName = "T" + run, sOprType = "" }, ref page);
            Assert.AreEqual(2, page.iRecordCount);

            page = Page("iID");
            // An empty table with type 1 matches T/1 and U/1, so the count is again 2.
            new SkySalaryImgLogService().GetList(new SkySalaryImgLog { sImpInfo = run, sSTableName = "", sOprType = "1" }, ref page);
            Assert.AreEqual(2, page.iRecordCount);

            page = Page("iID");
            // Both filters together leave only U/1, whose file is c.xls.
            new SkySalaryImgLogService().GetList(new SkySalaryImgLog { sImpInfo = run, sSTableName = "U" + run, sOprType = "1" }, ref page);
            Assert.AreEqual(1, page.iRecordCount);
            Assert.AreEqual("c.xls", page.dt.Rows[0]["sFilePath"].ToString());
        }

        [Test]
        public void MenuOfAUserWithTwoRolesHoldsTheMenusOfBoth()
        {
            string run = NewNumber().ToString();
            // Roles and menus: no page of the ten parts writes them.
            Sql("insert into TB_UserRole (sRoleID, sRMenuID) values (@p0, @p1), (@p2, @p3)", "r" + run, "m" + run, "s" + run, "n" + run);
            Sql("insert into TB_Menu (sMenuID, sMName, iShowID) values (@p0, @p1, 1), (@p2, @p3, 2)", "m" + run, "菜单甲" + run, "n" + run, "菜单乙" + run);

            // The role list is comma-separated with a trailing comma, and the menus of both roles
            // must appear quoted in the script.
            string js = new TB_MenuService().GetMenuJS(2, "r" + run + ",s" + run + ",");
            StringAssert.Contains("'菜单甲" + run + "'", js);
            StringAssert.Contains("'菜单乙" + run + "'", js);
        }

        [Test]
        public void DictionaryGroupDragSortSavesParentAndOrder()
        {
            string run = NewNumber().ToString();
            // Both groups start under parent 0 with order 9, so the saved parent and order are
            // visibly new values.
            Sql("insert into TB_DictionaryGroup (sCodeID, sCodeName, sParentID, iOrderID) values (@p0, 'a', '0', 9), (@p1, 'b', '0', 9)", "A" + run, "B" + run);

            // The codes are listed in their new order, each followed by a backtick. The call
            // answers ok and puts B at order 1 and A at order 2 under parent P.
            Assert.AreEqual("ok", new TB_DictionaryGroupService().AjaxDictionaryGroup("P" + run, "B" + run + "`A" + run + "`"));

            DataTable dt = new DataTable();
            // Reads the groups back by their new parent, sorted by iOrderID.
            new DbTools().ExecuteSQL("select sCodeID, sParentID, iOrderID from TB_DictionaryGroup where sParentID = 'P" + run + "' order by iOrderID", ref dt);
            Assert.AreEqual(2, dt.Rows.Count);
            Assert.AreEqual("B" + run, dt.Rows[0]["sCodeID"].ToString());
            Assert.AreEqual("1", dt.Rows[0]["iOrderID"].ToString());
            Assert.AreEqual("A" + run, dt.Rows[1]["sCodeID"].ToString());
            Assert.AreEqual("2", dt.Rows[1]["iOrderID"].ToString());
        }
    }
}
