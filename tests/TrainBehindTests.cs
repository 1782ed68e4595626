/*
 * Drives the exttrain list and manager pages in-process. Records are first made by posting forms
 * through Train2Tests with a signed-in cookie. A page class is then opened through Behind, its
 * controls are filled and its handlers are called by name. Results are checked in three places:
 * the DataTable bound to rptInfo, the database through Db.Scalar, and the workbook the export
 * sends. Tag gives every name a per-run part and a serial, so rows from earlier runs or other
 * tests fall outside the filters. Fields are set only after Open, because Open runs Page_Load,
 * which sets the page's defaults.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Web.UI;
using System.Web.UI.WebControls;
using NPOI.SS.UserModel;
using NUnit.Framework;
using LanviRen.Extend.admin.exttrain;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>
    /// The exttrain jobs behind the module-registration check (SkyIsGoFunction "模块未注册"): each test starts right
    /// after the check, in the page class (Behind), on registrations, rewards and penalties made through the pages.
    /// </summary>
    [TestFixture]
    public class TrainBehindTests
    {
        /// <summary>
        /// Six hex characters of a fresh GUID, fixed for the whole run. The score-list test filters
        /// names by it.
        /// </summary>
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);
        static int serial;
        /// <summary>
        /// The serial keeps tags made in one run distinct even with the same prefix: Tag("pl")
        /// gives "pl" + Run + "1", and the next call gives "pl" + Run + "2".
        /// </summary>
        static string Tag(string s) { return s + Run + (++serial); }

        /// <summary>
        /// The page as its buttons post back (Page_Load sets the page's defaults and skips its first-load block with
        /// the check), its drop-downs holding the markup's empty "全部" choice.
        /// </summary>
        static T Open<T>(string page, string query = "") where T : Page, new()
        {
            // The path and query go to Behind.Open. RewardDetailIsSavedReopenedAndListed passes
            // "sId=" + id this way to reopen a record.
            T p = Behind.Open<T>("/admin/exttrain/" + page + ".aspx", query);
            // Only the direct children of the first control are walked. A drop-down with no items
            // gets one empty item, and filled lists are left as they are.
            foreach (Control c in p.Controls[0].Controls)
                if (c is DropDownList && ((DropDownList)c).Items.Count == 0) ((DropDownList)c).Items.Add(new ListItem("", ""));
            // The postback flag is set before Page_Load runs. That order is what makes Page_Load
            // skip its first-load block.
            Behind.PostBack(p);
            Behind.Call(p, "Page_Load");
            return p;
        }

        static void Choose(Page p, string drp, string value)
        {
            // Every item is cleared and replaced with one, so the given value is the list's only
            // and selected value, whatever the markup or Page_Load put there.
            var d = Behind.Control<DropDownList>(p, drp);
            d.Items.Clear();
            d.Items.Add(new ListItem(value, value));
        }

        /// <summary>
        /// Reads back what BindRepeater bound to rptInfo. The cast assumes the list binds a
        /// DataTable.
        /// </summary>
        static DataTable Rows(Page p) { return (DataTable)Behind.Control<Repeater>(p, "rptInfo").DataSource; }

        /// <summary>
        /// Every button is passed as the sender to the same handler, SkyLnkBAMD_Click, with empty
        /// event args.
        /// </summary>
        static void Click(Page p, string button) { Behind.Call(p, "SkyLnkBAMD_Click", Behind.Control<LinkButton>(p, button), EventArgs.Empty); }

        /// <summary>Each row of the workbook the page sent, its cells joined by '|'.</summary>
        internal static string[] Workbook(Page p)
        {
            // Parses the bytes the page wrote as a workbook and reads only its first sheet.
            ISheet sheet = WorkbookFactory.Create(new MemoryStream(Behind.Bytes(p))).GetSheetAt(0);
            // LastRowNum is zero-based, hence the + 1. Rows the sheet lacks stay null, and RowWith
            // skips them.
            var rows = new string[sheet.LastRowNum + 1];
            for (int i = 0; i <= sheet.LastRowNum; i++)
            {
                IRow r = sheet.GetRow(i);
                // Empty cells become "" so column positions hold: cells a, none, c give "a||c". A
                // row with no cells stays null.
                for (int c = 0; r != null && c < r.LastCellNum; c++) rows[i] += (c > 0 ? "|" : "") + (r.GetCell(c) == null ? "" : r.GetCell(c).ToString());
            }
            return rows;
        }

        static string RowWith(string[] rows, string text)
        {
            // The first matching row wins. When none matches the result is null, and the
            // StartsWith or Contains asserts that use it then fail.
            foreach (string r in rows) if (r != null && r.Contains(text)) return r;
            return null;
        }

        /// <summary>A list whose repeater ticks every row it binds (the list's chkSkyChoose, ToolTip iID).</summary>
        class Ticked : ITemplate
        {
            public void InstantiateIn(Control container)
            {
                // Takes the ID of the list's own check box. Checked is set so every row the
                // repeater binds counts as ticked.
                var box = new CheckBox { ID = "chkSkyChoose", Checked = true };
                // The ToolTip is set only when the item binds, because DataItem is filled then.
                // Eval needs an iID column in the bound rows.
                box.DataBinding += (s, e) => box.ToolTip = DataBinder.Eval(((RepeaterItem)box.NamingContainer).DataItem, "iID").ToString();
                container.Controls.Add(box);
            }
        }

        static string Scored(CookieContainer cookies, string plan, string user, string state)
        {
            // Posts the score manager of the plan with btnSubmit=save, making a personal
            // registration with the given score state. user serves as both the ID and the name.
            StringAssert.Contains("Success", Train2Tests.Post("/admin/exttrain/exttrainregscoremanager.aspx?ipid=" + plan, cookies, null,
                "drpBMType=" + Uri.EscapeDataString("个人") + "&txtUserID=" + user + "&txtUserName=" + user + "&drpCJState=" + Uri.EscapeDataString(state) + "&btnSubmit=save"));
            // The new row is found by its user ID, which Tag makes unique.
            return Scalar("select iID from TB_ExtTrainReg where sUserID=@v", user);
        }

        static string Penalty(CookieContainer cookies, string rid, string name)
        {
            // Company and address get the prefixes co and ad so the export test can find each one
            // in its own column.
            StringAssert.Contains("成功", Train2Tests.Post("/admin/exttrain/extrewardcfdetailmanager.aspx", cookies, null,
                "drpRID=" + rid + "&txtRDName=" + name + "&txtRDCompany=co" + name + "&txtRDAddr=ad" + name + "&btnSubmit=save"));
            return Scalar("select iID from TB_ExtRewardDetail where sRDName=@v", name);
        }

        /// <summary>
        /// Counts the workflow steps logged for one registration. The leave test expects exactly
        /// one after LeaveQuit.
        /// </summary>
        static string Steps(string id) { return Scalar("select count(*) from TB_WorkFlowActivityDetail where sFormName='TB_ExtTrainReg' and sFormID=@v", id); }

        [Test]
        public void OwnRegistrationListFindsTheSignedInUsersRegistrationAndExportsIt()
        {
            var cookies = Site.SignedIn();
            string plan = Train2Tests.Plan(cookies, Tag("pl"), "2020-01-01", "2099-01-01");
            string name = Tag("ow");
            // Registers admin under a fresh name with date 2020-01-01; the export row is checked
            // against these values.
            StringAssert.Contains("成功", Train2Tests.Post("/admin/exttrain/exttrainregmanager.aspx?PlanID=" + plan, cookies, null,
                "drpBMType=" + Uri.EscapeDataString("个人") + "&txtUserID=admin&txtUserName=" + name + "&txtBMDate=2020-01-01&btnSubmit=save"));
            var p = Open<exttrainreglist>("exttrainreglist");
            Behind.Type(p, "txtUserID", "admin");
            Behind.Type(p, "txtUserName", name);
            // The ID and the tagged name together leave one row, even if admin holds registrations
            // from other tests.
            Behind.Call(p, "BindRepeater");
            Assert.AreEqual(1, Rows(p).Rows.Count);
            Click(p, "LnkBExcel");
            string row = RowWith(Workbook(p), name);
            // The export row begins with the number, the ID and the name, in that order.
            StringAssert.StartsWith((string)Rows(p).Rows[0]["sSTNumber"] + "|admin|" + name + "|", row);
            StringAssert.Contains("|2020-01-01|个人|0|0", row);
        }

        [Test]
        public void LeaveOnEachRegistrationListSetsItsStateAndRecordsTheStep()
        {
            var cookies = Site.SignedIn();
            string plan = Train2Tests.Plan(cookies, Tag("pl"), "2020-01-01", "2099-01-01");
            // Each list page is paired with the sWFState its LeaveQuit writes. The values differ
            // by page: "3" on the own list, "0" on the auditing list, "否" on the score search.
            foreach (var leave in new[] {
                Tuple.Create((Page)Open<exttrainreglist>("exttrainreglist"), "3"),
                Tuple.Create((Page)Open<exttrainregauditinglist>("exttrainregauditinglist"), "0"),
                Tuple.Create((Page)Open<exttrainregdetaillist>("exttrainregdetaillist"), "已离岗"),
                Tuple.Create((Page)Open<exttrainregscorelist>("exttrainregscorelist"), "3"),
                Tuple.Create((Page)Open<exttrainregscoresearchlist>("exttrainregscoresearchlist"), "否") })
            {
                // Each page gets a fresh scored registration, so every LeaveQuit starts from a row
                // with no steps.
                string id = Scored(cookies, plan, Tag("lv"), "合格");
                // LeaveQuit is called as a command handler, with the registration's iID as the
                // CommandArgument.
                Behind.Call(leave.Item1, "LeaveQuit", null, new CommandEventArgs("", id));
                // The page's type name labels the failing assertion.
                Assert.AreEqual(leave.Item2, Scalar("select sWFState from TB_ExtTrainReg where iID=@v", id), leave.Item1.GetType().Name);
                Assert.AreEqual("1", Steps(id), leave.Item1.GetType().Name);
            }
        }

        [Test]
        public void AuditingListFiltersRegistrationsAndExportsThem()
        {
            var cookies = Site.SignedIn();
            string plan = Train2Tests.Plan(cookies, Tag("pl"), "2020-01-01", "2099-01-01");
            string user = Tag("au");
            Train2Tests.Register(cookies, plan, user);
            var p = Open<exttrainregauditinglist>("exttrainregauditinglist");
            Behind.Type(p, "txtUserID", user);
            // A registration made by Train2Tests.Register is found under drpBMState 0, and the
            // switch to 1 below finds none.
            Choose(p, "drpBMState", "0");
            Behind.Call(p, "BindRepeater");
            Assert.AreEqual(1, Rows(p).Rows.Count);
            Click(p, "LnkBExcel");
            StringAssert.StartsWith(Rows(p).Rows[0]["sSTNumber"] + "|" + user + "|", RowWith(Workbook(p), user));
            Choose(p, "drpBMState", "1");
            Behind.Call(p, "BindRepeater");
            Assert.AreEqual(0, Rows(p).Rows.Count);
        }

        [Test]
        public void DetailListFindsRegistrationsOfATrainingAndExportsScores()
        {
            var cookies = Site.SignedIn();
            string plan = Train2Tests.Plan(cookies, Tag("pl"), "2020-01-01", "2099-01-01");
            string user = Tag("dl");
            Scored(cookies, plan, user, "不合格");
            var p = Open<exttrainregdetaillist>("exttrainregdetaillist");
            // Filtering by the plan's training ID, read from TB_ExtTrainPlan, finds the one
            // registration of that fresh plan.
            Choose(p, "drpTrainID", Scalar("select sTrainID from TB_ExtTrainPlan where iID=@v", plan));
            Behind.Call(p, "BindRepeater");
            Assert.AreEqual(1, Rows(p).Rows.Count);
            Assert.AreEqual(user, Rows(p).Rows[0]["sUserID"]);
            Click(p, "LnkBExcel");
            StringAssert.Contains("|是||不合格|", RowWith(Workbook(p), user));
        }

        [Test]
        public void ScoreListsBindOnlyTheRegistrationsInTheirState()
        {
            var cookies = Site.SignedIn();
            string plan = Train2Tests.Plan(cookies, Tag("pl"), "2020-01-01", "2099-01-01");
            string passed = Tag("sp"), waiting = Tag("sw");
            Scored(cookies, plan, passed, "合格");
            Train2Tests.Register(cookies, plan, waiting);
            var search = Open<exttrainregscoresearchlist>("exttrainregscoresearchlist");
            Choose(search, "drpCJState", "合格");
            Behind.Type(search, "txtUserID", waiting);
            Behind.Call(search, "BindRepeater");
            // The waiting user was registered without a score, so the 合格 filter drops that row.
            Assert.AreEqual(0, Rows(search).Rows.Count);
            Behind.Type(search, "txtUserID", passed);
            Behind.Call(search, "BindRepeater");
            Assert.AreEqual(1, Rows(search).Rows.Count);
            Click(search, "LnkBExcel");
            Assert.IsNotNull(RowWith(Workbook(search), passed));

            // The score list asks for 报名状态 1, which no page of the ten parts writes: it binds none of these.
            var list = Open<exttrainregscorelist>("exttrainregscorelist");
            // Run appears in every tagged name of this run, so this one filter covers all of them.
            Behind.Type(list, "txtUserName", Run);
            Behind.Call(list, "BindRepeater");
            Assert.AreEqual(0, Rows(list).Rows.Count);
            Click(list, "LnkBExcel");
            // With no rows, the export still writes its header row.
            Assert.AreEqual("学号|姓名|身份证号", Workbook(list)[0]);
        }

        [Test]
        public void DeleteRemovesTheTickedRowsOfEachTable()
        {
            var cookies = Site.SignedIn();
            string user = Tag("de");
            string reg = Scored(cookies, Train2Tests.Plan(cookies, Tag("pl"), "2020-01-01", "2099-01-01"), user, "合格");
            var regs = Open<exttrainregdetaillist>("exttrainregdetaillist");
            // The template is replaced before binding, so every bound row gets a ticked box
            // carrying its iID.
            Behind.Control<Repeater>(regs, "rptInfo").ItemTemplate = new Ticked();
            Behind.Type(regs, "txtUserID", user);
            Behind.Call(regs, "BindRepeater");
            Click(regs, "LnkBDelete");
            // The assert expects "" from Scalar once no row matches.
            Assert.AreEqual("", Scalar("select iID from TB_ExtTrainReg where iID=@v", reg));

            string rid = Tag("RD");
            // drpRewardType=2 is the type the penalty list filters on, as in
            // PenaltyListExportFillsEveryColumnItNames.
            StringAssert.Contains("成功", Train2Tests.Post("/admin/exttrain/extrewardmanager.aspx", cookies, null, "txtRID=" + rid + "&txtRName=" + rid + "&drpRewardType=2&btnSubmit=save"));
            string detail = Penalty(cookies, rid, Tag("dd"));
            var details = Open<extrewardcfdetaillist>("extrewardcfdetaillist");
            Behind.Control<Repeater>(details, "rptInfo").ItemTemplate = new Ticked();
            Choose(details, "drpRID", rid);
            Behind.Call(details, "BindRepeater");
            Click(details, "LnkBDelete");
            Assert.AreEqual("", Scalar("select iID from TB_ExtRewardDetail where iID=@v", detail));

            // The reward itself is deleted last, after its detail row.
            var rewards = Open<extrewardlist>("extrewardlist");
            Behind.Control<Repeater>(rewards, "rptInfo").ItemTemplate = new Ticked();
            Behind.Type(rewards, "txtRID", rid);
            Behind.Call(rewards, "BindRepeater");
            Click(rewards, "LnkBDelete");
            Assert.AreEqual("", Scalar("select iID from TB_ExtReward where sRID=@v", rid));
        }

        [Test]
        public void RewardListFindsARewardByNumberAndExportsIt()
        {
            var cookies = Site.SignedIn();
            string rid = Tag("RL");
            StringAssert.Contains("成功", Train2Tests.Post("/admin/exttrain/extrewardmanager.aspx", cookies, null, "txtRID=" + rid + "&txtRName=n" + rid + "&drpRewardType=1&btnSubmit=save"));
            var p = Open<extrewardlist>("extrewardlist");
            Behind.Type(p, "txtRID", rid);
            Behind.Call(p, "BindRepeater");
            Assert.AreEqual(1, Rows(p).Rows.Count);
            Click(p, "LnkBExcel");
            string[] book = Workbook(p);
            StringAssert.StartsWith("奖励编号|奖励|奖励类型|奖励类别", book[0]);
            StringAssert.StartsWith(rid + "|n" + rid + "|1|", RowWith(book, rid));
        }

        [Test]
        public void RewardDetailIsSavedReopenedAndListed()
        {
            var cookies = Site.SignedIn();
            string rid = Tag("RM");
            StringAssert.Contains("成功", Train2Tests.Post("/admin/exttrain/extrewardmanager.aspx", cookies, null, "txtRID=" + rid + "&txtRName=" + rid + "&drpRewardType=1&btnSubmit=save"));
            var m = Open<extrewarddetailmanager>("extrewarddetailmanager");
            // drpRID is filled before a value is chosen; setting SelectedValue to a value the list
            // lacks can throw.
            m.UsToolsInitExtReward(Behind.Control<DropDownList>(m, "drpRID"), true, "1");
            Behind.Control<DropDownList>(m, "drpRID").SelectedValue = rid;
            // Item 1 is added so the change handler has the reward's type to select; the assert
            // below checks that it did.
            Behind.Control<DropDownList>(m, "drpRewardType").Items.Add(new ListItem("奖励", "1"));
            Behind.Call(m, "drpRID_SelectedIndexChanged");
            Assert.AreEqual("1", Behind.Control<DropDownList>(m, "drpRewardType").SelectedValue);
            Choose(m, "drpSkyPID", "P" + Run);
            string name = Tag("rd");
            // Each box gets its own name plus the tag, so every export column can be traced to its
            // box. txtRDName takes the bare tag.
            foreach (var f in new[] { "txtRDName", "txtRDDate", "txtRDInfo", "txtRDSelfNote", "txtRDCompanyNote", "txtRDCompany", "txtRDAddr" })
                Behind.Type(m, f, f == "txtRDName" ? name : f + name);
            Behind.Call(m, "btnSubmit_Click");
            string id = Scalar("select iID from TB_ExtRewardDetail where sRDName=@v", name);
            // A detail saved on this manager starts in state 1, which the export below shows as
            // 未审核.
            Assert.AreEqual("1", Scalar("select sWFState from TB_ExtRewardDetail where iID=@v", id));

            var again = Open<extrewarddetailmanager>("extrewarddetailmanager", "sId=" + id);
            // UsLoadDefault is called by hand because Open's postback skips the first-load block.
            Behind.Call(again, "UsLoadDefault");
            foreach (var f in new[] { "txtRDDate", "txtRDInfo", "txtRDSelfNote", "txtRDCompanyNote" })
                Assert.AreEqual(f + name, Behind.Control<TextBox>(again, f).Text, f);
            Assert.AreEqual("P" + Run, Scalar("select sSkyPID from TB_ExtRewardDetail where iID=@v", id));

            var list = Open<extrewarddetaillist>("extrewarddetaillist");
            Choose(list, "drpRID", rid);
            Behind.Call(list, "BindRepeater");
            Assert.AreEqual(name, Rows(list).Rows[0]["RDName"]);
            // The export reads its "Field:Title{code:label}" keys: titles, the row number, the fields and the state's label.
            Click(list, "LnkBExcel");
            string[] book = Workbook(list);
            Assert.AreEqual("序号|DLL_EXT9|奖次编码|奖次时间|班级使用名|流程类型|FuncID|CreateDate|DLL_EXT34|DLL_EXT35|部门名称|专业|班级||学生名称|流程序号|奖励记录名称|奖励申请人|团体/公司|详细情况|获奖处所|个人补评分|中队评分|状态", book[0]);
            // The pattern fixes the row number 1, the RID, the order of the typed fields and the
            // state label. Columns it does not check are matched by .* or [^|]*.
            StringAssert.IsMatch("^1\\|" + rid + "\\|\\|txtRDDate" + name + "\\|.*\\|P" + Run + "\\|.*\\|" + name + "\\|[^|]*\\|txtRDCompany" + name + "\\|txtRDInfo" + name + "\\|txtRDAddr" + name + "\\|txtRDSelfNote" + name + "\\|txtRDCompanyNote" + name + "\\|未审核$", RowWith(book, name));
        }

        [Test]
        public void PenaltyListExportFillsEveryColumnItNames()
        {
            var cookies = Site.SignedIn();
            string rid = Tag("PX");
            StringAssert.Contains("成功", Train2Tests.Post("/admin/exttrain/extrewardmanager.aspx", cookies, null, "txtRID=" + rid + "&txtRName=" + rid + "&drpRewardType=2&btnSubmit=save"));
            string name = Tag("px");
            Penalty(cookies, rid, name);
            var p = Open<extrewardcfdetaillist>("extrewardcfdetaillist");
            Choose(p, "drpRID", rid);
            Choose(p, "drpRewardType", "2");
            Behind.Call(p, "BindRepeater");
            Assert.AreEqual(1, Rows(p).Rows.Count);
            Click(p, "LnkBExcel");
            string[] book = Workbook(p);
            Assert.AreEqual("名称|学号|姓名|类型|单位|地点|状态", book[0]);
            // The columns are the name, an empty student number, a non-empty name, type 2,
            // company, address, and the raw state 1.
            StringAssert.IsMatch("^" + name + "\\|\\|[^|]+\\|2\\|co" + name + "\\|ad" + name + "\\|1$", RowWith(book, name));
        }

        [Test]
        public void PenaltyAuditingListBindsOnlyFinishedPenaltiesOfTheUser()
        {
            var cookies = Site.SignedIn();
            string rid = Tag("PA");
            StringAssert.Contains("成功", Train2Tests.Post("/admin/exttrain/extrewardmanager.aspx", cookies, null, "txtRID=" + rid + "&txtRName=" + rid + "&drpRewardType=2&btnSubmit=save"));
            Penalty(cookies, rid, Tag("pa"));
            // A penalty made on its manager is unaudited (1) and carries no wfid: the list (state 3 and up, wfid
            // TB_ExtReward, created by the user) binds none.
            var p = Open<extrewardcfdetailauditinglist>("extrewardcfdetailauditinglist");
            Choose(p, "drpRID", rid);
            Behind.Call(p, "BindRepeater");
            Assert.AreEqual(0, Rows(p).Rows.Count);
        }

        [Test]
        public void PenaltySumBindsTheRewardsThenStopsOnAHiddenString()
        {
            var cookies = Site.SignedIn();
            string rid = Tag("PS");
            StringAssert.Contains("成功", Train2Tests.Post("/admin/exttrain/extrewardmanager.aspx", cookies, null, "txtRID=" + rid + "&txtRName=" + rid + "&drpRewardType=2&btnSubmit=save"));
            // Opened without Open, so there is no postback, no Page_Load and no drop-down filling.
            var p = Behind.Open<extrewardcfdetailsum>("/admin/exttrain/extrewardcfdetailsum.aspx");
            // BindRepeater binds the rows before it throws, so the check below still finds the
            // reward in the bound table.
            var e = Assert.Throws<NotSupportedException>(() => Behind.Call(p, "BindRepeater"));
            StringAssert.Contains("hidden string 452", e.Message);
            Assert.AreEqual(1, Rows(p).Select("RID='" + rid + "'").Length);
        }
    }
}
