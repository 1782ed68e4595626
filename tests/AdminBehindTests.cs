using System;
using System.Data;
using System.Web.UI.WebControls;
using NUnit.Framework;
using LanviRen.admin.student;
using LanviRen.admin.examplan;

namespace LanviRen.Tests
{
    /// <summary>
    /// The part 005 jobs behind the module-licence check (SkyIsGoFunction: student management, plan course search), run
    /// from the page's own code that follows the check (tests/Behind.cs).
    /// </summary>
    public class AdminBehindTests
    {
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        /// <summary>
        /// The item is added first because setting SelectedValue to a value no item holds makes a
        /// DropDownList throw.
        /// </summary>
        static void Choose(System.Web.UI.Page page, string name, string value)
        {
            var drp = Behind.Control<DropDownList>(page, name);
            drp.Items.Add(value);
            drp.SelectedValue = value;
        }

        /// <summary>Adds a student on studentmanage (class d1/p1/c1) as its save handler does; returns the new row's iID.</summary>
        internal static string AddStudent(string id)
        {
            var page = Behind.Open<studentmanage>("/admin/student/studentmanage.aspx");
            foreach (string drp in new[] { "drpSkyDID", "drpSkyPID", "drpSkyCID" })
                Choose(page, drp, drp.Substring(6).ToLower() + "1");
            Behind.Type(page, "txtUserID", id);
            Behind.Type(page, "txtUserName", "n" + id);
            Behind.Type(page, "txtUserPwd", "abc123");
            Behind.Type(page, "txtsInd", "i" + id);
            Behind.Call(page, "btnSubmit_Click");
            // Reads the new row back by the number typed in; the value is bound to @v, not pasted
            // into the SQL.
            return Db.Scalar("select iID from SkyStudent where sUserID = @v", id);
        }

        [Test]
        public void StudentManageAddsAStudentAndReopensIt()
        {
            string id = Unique("s"), iID = AddStudent(id);
            Assert.AreEqual("n" + id, Db.Scalar("select sUserName from SkyStudent where sUserID = @v", id));
            // Reopening with ID = the new iID and calling SkyLoadDefault must fill the boxes from
            // the saved row.
            var page = Behind.Open<studentmanage>("/admin/student/studentmanage.aspx", "ID=" + iID);
            Behind.Call(page, "SkyLoadDefault");
            Assert.AreEqual("i" + id, Behind.Control<TextBox>(page, "txtsInd").Text);
        }

        /// <summary>studentmanagebj01 keeps the department, class, sex and ID number, whose boxes are not named for their fields.</summary>
        [Test]
        public void StudentManageBj01AddsAStudentWithItsClassAndReopensIt()
        {
            string id = Unique("b");
            var page = Behind.Open<studentmanagebj01>("/admin/student/studentmanagebj01.aspx");
            Choose(page, "DepartmentDropDown", "d1");
            Choose(page, "drpSkyPID", "p1");
            Choose(page, "ClassDropDown", "c1");
            Choose(page, "SexDropDown", "女");
            Behind.Type(page, "txtUserID", id);
            Behind.Type(page, "txtUserName", "n" + id);
            Behind.Type(page, "txtUserPwd", "abc123");
            Behind.Type(page, "IdNumberTextBox", "i" + id);
            Behind.Call(page, "btnSubmit_Click");
            // The boxes are named DepartmentDropDown, ClassDropDown, SexDropDown and
            // IdNumberTextBox, yet they must land in sSkyDID, sSkyCID, sSSex and sSInd.
            Assert.AreEqual("d1|c1|女|i" + id, Db.Scalar("select sSkyDID || '|' || sSkyCID || '|' || sSSex || '|' || sSInd from SkyStudent where sUserID = @v", id));

            page = Behind.Open<studentmanagebj01>("/admin/student/studentmanagebj01.aspx", "ID=" + Db.Scalar("select iID from SkyStudent where sUserID = @v", id));
            Behind.Call(page, "SkyLoadDefault");
            // Reloading must put the name and ID number back into their boxes.
            Assert.AreEqual("n" + id + "|i" + id, Behind.Control<TextBox>(page, "txtUserName").Text + "|" + Behind.Control<TextBox>(page, "IdNumberTextBox").Text);
        }

        /// <summary>The new-student search lists a student added on studentmanage, found by its number.</summary>
        [Test]
        public void NewStudentSearchListsTheAddedStudent()
        {
            string id = Unique("l");
            AddStudent(id);
            var page = Behind.Open<newstudentsearchlist>("/admin/student/newstudentsearchlist.aspx");
            // Every filter gets a value before the search; the unique number then makes one row
            // the expected result.
            foreach (string drp in new[] { "drpSkyDID", "drpSkyPID", "drpSkyCID", "drpSState", "drpSGrade", "drpSIsPayment", "drpSZhuce" })
                Choose(page, drp, "0");
            Choose(page, "drpUState2013", "");
            Behind.Type(page, "txtID", id);
            Behind.Call(page, "BtnSearch");
            // The grid's DataSource is read as the DataTable the search bound, so no rendering is
            // needed.
            DataTable rows = (DataTable)Behind.Control<GridView>(page, "gvInfo").DataSource;
            Assert.AreEqual(1, rows.Rows.Count);
            Assert.AreEqual("n" + id, rows.Rows[0]["sstuname"]);
        }

        /// <summary>The student list (nk) lists a student added on studentmanage, found by name.</summary>
        [Test]
        public void StudentListNkListsTheAddedStudent()
        {
            string id = Unique("k");
            AddStudent(id);
            var page = Behind.Open<studentlistnk>("/admin/student/studentlistnk.aspx");
            foreach (string drp in new[] { "drpSkyDID", "drpSkyPID", "drpSkyCID", "drpSIsPayment", "drpSZhuce" })
                Choose(page, drp, "0");
            Behind.Type(page, "txtName", "n" + id);
            Behind.Call(page, "BtnSearch");
            DataTable rows = (DataTable)Behind.Control<GridView>(page, "gvInfo").DataSource;
            Assert.AreEqual(1, rows.Rows.Count);
            // In this list the number comes back in the SkyUserID column.
            Assert.AreEqual(id, rows.Rows[0]["SkyUserID"]);
        }

        /// <summary>The plan course search lists the course plans (CourseInfo, which nothing in the ten parts writes) by who added them.</summary>
        [Test]
        public void PlanCourseSearchListsThePlansOfTheirAuthor()
        {
            string who = Unique("t");
            // The row is added directly with bound parameters, since the test writes it itself.
            Db.Sql("insert into CourseInfo (SkyCourseName, SkyPadAddUserName, SkyBJList_3510) values (@p0, @p1, 'YES')", "c" + who, who);
            var page = Behind.Open<plancoursesearchmorebj>("/admin/examplan/plancoursesearchmorebj.aspx");
            foreach (string drp in new[] { "drpSkyTID", "drpSkyDID", "drpSkyPID", "drpSkyCID", "drpUserID" })
                Choose(page, drp, "0");
            Behind.Type(page, "txtPAddUserName", who);
            Behind.Call(page, "BtnSearch");
            DataTable rows = (DataTable)Behind.Control<Repeater>(page, "rptInfo").DataSource;
            Assert.AreEqual(1, rows.Rows.Count);
            // The stored 'YES' must come back as 已使用 in the bound table, so the page rewrites the
            // flag before binding.
            Assert.AreEqual("c" + who + "|已使用", rows.Rows[0]["SkyCourseName"] + "|" + rows.Rows[0]["SkyBJList_3510"]);
        }
    }
}
