/*
 * Checks the check-in summary pages and the fee batch screens. A one-time setup inserts a major, a
 * class time, a lesson and a class, plus two students and a teacher in that class. It then types
 * four cards through the card manager: type 0 for each of the three users, and type 1 for student
 * A as well. The summary tests post a date range from today to tomorrow and look for exact table
 * rows. The student counts 2 and 1 come from the two students' type-0 cards and A's type-1 card.
 * The cookies from setup are kept in a field that every test reuses.
 */
using System;
using System.Net;
using NUnit.Framework;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;
using Us.FrameWork;
using static LanviRen.Tests.Db;

namespace LanviRen.Tests
{
    /// <summary>The extpay check-in sums over card records typed in the card manager, and the fee batch edit screens.</summary>
    public class Pay3Tests
    {
        /// <summary>
        /// One tag per class load. Setup and every test must share it because the summaries are
        /// matched row by row on it.
        /// </summary>
        static readonly string R = Guid.NewGuid().ToString("N").Substring(0, 6);
        /// <summary>
        /// Cards are dated Today, so the Today to Tomorrow range takes in every card typed during
        /// setup.
        /// </summary>
        static readonly string Today = DateTime.Now.ToString("yyyy-MM-dd"), Tomorrow = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
        /// <summary>
        /// Filled by TypeCards and reused by each test, so the tests rely on the one-time setup
        /// having run first.
        /// </summary>
        CookieContainer cookies;

        static string Card(CookieContainer cookies, string user, string role, string type)
        {
            // The key is K, then the user, then the type. For example, user A plus tag with type 1
            // gives KA…1, so one user holds one card per type.
            return Site.Submit(cookies, "/admin/extpay/extcheckcardmanager.aspx", "txtKeyID=K" + user + type + "&drpRoleID=" + role + "&txtUserID=" + user
                + "&txtEName=n&txtCardDate=" + Today + "&drpEState=1&drpEType=" + type + "&btnSubmit=save");
        }

        /// <summary>A major, class time, lesson and class, two students and a teacher in it (nothing in the program writes these), and their cards typed in the card manager.</summary>
        [OneTimeSetUp]
        public void TypeCards()
        {
            // One tag runs through every insert. A and B have role 1, and T has role 2. All three
            // sit in class C, which links to major M, class time CT and lesson L.
            Scalar("insert into TB_ExtMajor (sKeyID,sSName) values ('M'+@v,'maj'+@v);"
              + "insert into TB_ExtClassTime (sKeyID,sName) values ('CT'+@v,'ct'+@v);"
              + "insert into TB_ExtLesson (sKeyID,sStartTime) values ('L'+@v,'2000-01-01');"
              + "insert into TB_ExtMajorClass (sKeyID,sName,sMajorCID,sExtClassTimeID,sExtLessonID) values ('C'+@v,'cls'+@v,'M'+@v,'CT'+@v,'L'+@v);"
              + "insert into TB_ExtUser (sKeyID,sUserName,sRoleID,sClassIDs,sName) values ('A'+@v,'ua'+@v,'1','C'+@v,'a'),('B'+@v,'ub'+@v,'1','C'+@v,'b'),('T'+@v,'ut'+@v,'2','C'+@v,'t')", R);
            cookies = Site.SignedIn();
            // Only the first reply is checked for success; the other three cards are saved the
            // same way.
            StringAssert.Contains("成功", Card(cookies, "A" + R, "1", "0"));
            // Student A's second card, of type 1, is the one the sums count in their last column.
            Card(cookies, "A" + R, "1", "1");
            Card(cookies, "B" + R, "1", "0");
            Card(cookies, "T" + R, "2", "0");
        }

        string Sum(string page)
        {
            // Searches the named summary page over the shared date range and returns its HTML.
            return Site.Submit(cookies, "/admin/extpay/" + page + ".aspx", "txtBeginDate=" + Today + "&txtEndDate=" + Tomorrow + "&btnSearch=q");
        }

        [Test]
        public void SumsByClassMajorAndClassTimeCountTwoSignInsAndOneSignOut()
        {
            // The class, major and class-time rows each show 2 type-0 cards, from A and B, and 1
            // type-1 card, from A. The teacher's card is not counted.
            StringAssert.Contains("<tr><td>cls" + R + "</td><td>maj" + R + "</td><td>2</td><td>1</td></tr>", Sum("extcheckcardstudentsumclass"));
            StringAssert.Contains("<tr><td>maj" + R + "</td><td>2</td><td>1</td></tr>", Sum("extcheckcardstudentsumfessional"));
            StringAssert.Contains("<tr><td>CT" + R + "</td><td>ct" + R + "</td><td>2</td><td>1</td></tr>", Sum("extcheckcardstudentsum"));
        }

        [Test]
        public void StudentAndTeacherSumsCountEachOwnCards()
        {
            // Student A alone shows one card of each type, next to the name of its class time.
            StringAssert.Contains("<tr><td>A" + R + "</td><td>ua" + R + "</td><td>ct" + R + "</td><td>1</td><td>1</td>", Sum("extcheckcardstudentsumstudent"));
            // Teacher T shows one type-0 card and no type-1 card.
            StringAssert.Contains("<tr><td>T" + R + "</td><td>ut" + R + "</td><td>t</td><td>1</td><td>0</td></tr>", Sum("extcheckcardteachersum"));
        }

        [Test]
        public void TeacherSumsChartAndListLinksSwitchTheView()
        {
            string path = "/admin/extpay/extcheckcardteachersum.aspx", dates = "txtBeginDate=" + Today + "&txtEndDate=" + Tomorrow + "&__EVENTARGUMENT=&__EVENTTARGET=";
            HttpStatusCode status;
            // Posts the page's hidden state back with LnkBReport as the event target. The reply
            // must hold the chart element and none of the list rows.
            string chart = Site.Post(path, Site.Hidden(Sum("extcheckcardteachersum")) + dates + "LnkBReport", cookies, out status); // 图表
            StringAssert.Contains("class=\"UsChart\"", chart);
            StringAssert.DoesNotContain("<tr><td>T" + R + "</td>", chart);
            // LnkBList, posted from the chart page's state, brings the rows back and drops the
            // chart.
            string list = Site.Post(path, Site.Hidden(chart) + dates + "LnkBList", cookies, out status); // 列表
            StringAssert.DoesNotContain("class=\"UsChart\"", list);
            StringAssert.Contains("<tr><td>T" + R + "</td>", list);
        }

        [Test]
        public void StudentDetailShowsTheDayOfTheCard()
        {
            HttpStatusCode status;
            string path = "/admin/extpay/extcheckcardstudentsumstudentdetail.aspx?userid=A" + R + "&sdate=" + Today + "&edate=" + Tomorrow;
            string html = Site.Get(path, cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status, html);
            // Expects one numbered row for today: any text, then two cells that each start with 1
            // and a space followed by digits and colons.
            StringAssert.IsMatch("<tr><td>1</td><td>" + Today + "</td><td>[^<]+</td><td>1 [0-9:]+</td><td>1 [0-9:]+</td></tr>", html);
            string chart = Site.Post(path, Site.Hidden(html) + "__EVENTTARGET=LnkBReport&__EVENTARGUMENT=", cookies, out status); // 图表
            StringAssert.DoesNotContain("<tr><td>1</td><td>" + Today, chart, "the chart view hides the list");
        }

        [Test]
        public void SumByClassExportsItsList()
        {
            string page = Sum("extcheckcardstudentsumclass");
            HttpStatusCode status;
            // LnkBExcel must answer 200 with a body that holds no html tag.
            string reply = Site.Post("/admin/extpay/extcheckcardstudentsumclass.aspx", Site.Hidden(page) + "__EVENTTARGET=LnkBExcel&__EVENTARGUMENT=", cookies, out status);
            Assert.AreEqual(HttpStatusCode.OK, status);
            StringAssert.DoesNotContain("<html", reply);
        }

        [Test]
        public void PayListsTakeTheDepartmentAsTheClassCodePrefix()
        {
            // The class code is Q plus the tag plus 01. The filter's iID field carries the prefix:
            // Q plus the tag finds this item, and Z plus the tag finds nothing.
            PayTests.Save(cookies, "extstudentpaymanager", "txtSkyCID=Q" + R + "01");
            var hit = new PaginationPage { sKeyID = "iID" };
            new TB_ExtStudentPayService().GetList(new TB_ExtStudentPay { iID = "Q" + R }, ref hit);
            Assert.AreEqual(1, hit.dt.Rows.Count);
            var miss = new PaginationPage { sKeyID = "iID" };
            new TB_ExtStudentPayService().GetList(new TB_ExtStudentPay { iID = "Z" + R }, ref miss);
            Assert.AreEqual(0, miss.dt.Rows.Count);
        }

        [Test]
        public void ClassRuleListHoldsOnlyTheStudentsOfTheClass()
        {
            Course2Tests.Student("a" + R, "A", "A" + R);
            Course2Tests.Student("b" + R, "B", "B" + R);
            // Their fee classes: nothing in the program writes them.
            Sql("insert into TB_ExtStudentSKTeacher (sStuID, sClassID) values (@p0, @p1), (@p2, @p3)", "a" + R, "ca" + R, "b" + R, "cb" + R);
            // Student a's class maps to fee class A plus the tag, and student b's class maps to B
            // plus the tag.
            Sql("insert into TB_ExtStudentClass (sClassID, sSkyCID) values (@p0, @p1), (@p2, @p3)", "ca" + R, "A" + R, "cb" + R, "B" + R);
            var page = new PaginationPage { sKeyID = "sStuID" };
            // A rule search for A plus the tag must return 0 and list only student a. The page is
            // keyed on sStuID rather than iID.
            Assert.AreEqual(0, new TB_ExtStudentPayService().GetListStudentRule(new TB_ExtStudentPay { sSkyCID = "A" + R }, ref page));
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("a" + R, page.dt.Rows[0]["sStuID"].ToString());
        }

        [Test]
        public void DetailListSavesTheNoteAndSubmitsTheBatch()
        {
            // The detail list saves only for a fee item in state 1 (已提交): the fee manager writes no state, and the one page
            // that sets it (extstudentpaymanagerlist's 提交) stops on its hidden strings; nothing writes the detail rows.
            new TB_ExtStudentPayService().AddByEntity(new TB_ExtStudentPay { sSPID = "H" + R, sSPName = "mx-" + R, sSPState = "1", sSkyCID = "0101", sSkyTID = "T" + R });
            // The id is needed both as the page's iID parameter and as the detail row's own iID.
            string id = Scalar("select iID from TB_ExtStudentPay where sSPID=@v", "H" + R);
            // The class names by class and term: nothing writes TB_SkyClass. The header names the fee item's class.
            Sql("insert into TB_SkyClass (sSkyCID, sSkyTID, sSkyCName) values ('0101', @p0, @p1)", "T" + R, "cls" + R);
            // The detail row shares the fee item's iID and sSPID. The id is spliced in as an
            // integer parsed from the value read back.
            Scalar("insert into TB_ExtStudentPayDetail (iID,sSPID,sPSStateName,sIsDel) values (" + int.Parse(id) + ",@v,'未缴费','0')", "H" + R);
            // row is the URL-encoded prefix of the first repeater row's text boxes,
            // rptInfo$ctl01$txt. Each escaped column name is appended to it.
            string path = "/admin/extpay/extstudentpayeditmxgllist.aspx?iID=" + id, row = "rptInfo%24ctl01%24txt";
            string fields = "&" + row + Uri.EscapeDataString("应缴费用") + "=9&" + row + Uri.EscapeDataString("实缴费用") + "=8&"
                + row + Uri.EscapeDataString("应退费用") + "=1&" + row + Uri.EscapeDataString("备注") + "=note" + R;
            // The header must name the class found in TB_SkyClass by the item's class 0101 and
            // term T plus the tag.
            StringAssert.Contains("cls" + R + " / 学员缴费明细", Site.Get(path, cookies, out HttpStatusCode status));
            // btnSave stores the row, and the note lands in sPSRemark.
            Site.Submit(cookies, path, "btnSave=save" + fields);
            Assert.AreEqual("note" + R, Scalar("select sPSRemark from TB_ExtStudentPayDetail where sSPID=@v", "H" + R));
            // btnNext, posted with the same fields, must move the fee item from state 1 to state
            // 2.
            Site.Submit(cookies, path, "btnNext=next" + fields);
            Assert.AreEqual("2", Scalar("select sSPState from TB_ExtStudentPay where sSPID=@v", "H" + R));
        }

        [Test]
        public void RedPacketManagerKeepsTheAmountAndReportsSuccess()
        {
            // The amount 2.5 is posted as text and must be stored unchanged in sRPMoney.
            string reply = Site.Submit(cookies, "/admin/extpay/wxredpackmanager.aspx", "txtUserID=W" + R + "&txtRPMoney=2.5&txtRPTitle=t&btnSubmit=save");
            StringAssert.Contains("成功", reply);
            Assert.AreEqual("2.5", Scalar("select sRPMoney from TB_WXRedPack where sUserID=@v", "W" + R));
        }

        [Test]
        public void RefundSelectSaveWithoutABatchAnswersWithItsMessage()
        {
            // Saving with no batch chosen must still answer with the page's own message.
            StringAssert.Contains("特殊操作", Site.Submit(cookies, "/admin/extpay/extstudentpayrefundselectlist.aspx", "btnSave=save"));
        }
    }
}
