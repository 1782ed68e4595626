/*
 * Runs single T-SQL statements through DbTools and checks the values they return. ExecuteSQL fills
 * a DataTable or an object passed by ref, and ExecuteSQLScalar's result is compared with strings.
 * Five tests read no table or only seeded rows such as the admin user and role 1. The two that
 * write use TB_UserRole: one reads the new row back by its identity, and the other uses a fresh
 * role ID so rows from earlier runs stay out of its result.
 */
using System;
using System.Data;
using NUnit.Framework;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>The T-SQL forms that the project's SQL uses, run through DbTools and the SQL Server stand-in.</summary>
    public class TSqlFormTests
    {
        [Test]
        public void TopBracketsNoLockAndUnicodeLiterals()
        {
            DataTable dt = new DataTable();
            // The one query mixes top, bracketed names, with(nolock) and an N'' literal. sKeyName
            // is an alias of sUserName, while * still brings sLoginID and the other columns.
            new DbTools().ExecuteSQL("select top 1 [sUserName] as sKeyName,* from [TB_UserInfo] with(nolock) where [sUserID]=N'admin'", ref dt);
            Assert.AreEqual(1, dt.Rows.Count);
            Assert.AreEqual("系统管理员", dt.Rows[0]["sKeyName"]);
            Assert.AreEqual("admin", dt.Rows[0]["sLoginID"]);
        }

        [Test]
        public void IsNullAndStringConcatenation()
        {
            // The expected value holds while admin's sUserTel is null: isnull then yields '无', and
            // + joins the three strings into '无-admin'.
            Assert.AreEqual("无-admin", new DbTools().ExecuteSQLScalar("select isnull(sUserTel,'无') + '-' + sUserID from TB_UserInfo where sUserID='admin'"));
        }

        [Test]
        public void DateFunctionsConvertGetdateDatediff()
        {
            DbTools db = new DbTools();
            // Style 120 gives yyyy-mm-dd hh:mi:ss, and varchar(10) keeps its first ten characters,
            // the date alone.
            Assert.AreEqual(DateTime.Now.ToString("yyyy-MM-dd"), db.ExecuteSQLScalar("select convert(varchar(10),getdate(),120)"));
            // datediff counts day boundaries crossed, so 1 January to 31 January gives 30, not 31.
            Assert.AreEqual("30", db.ExecuteSQLScalar("select datediff(day,'2024-01-01','2024-01-31')"));
        }

        [Test]
        public void StringFunctionsLenCharindex()
        {
            // len('abc') is 3, and charindex is 1-based, so 'b' is found at 2. The casts turn both
            // ints into varchar, so + joins text instead of adding numbers.
            Assert.AreEqual("3,2", new DbTools().ExecuteSQLScalar("select cast(len('abc') as varchar(5)) + ',' + cast(charindex('b','abc') as varchar(5))"));
        }

        [Test]
        public void InsertThenIdentityInOneBatch()
        {
            DbTools db = new DbTools();
            object id = null;
            // Both statements run in one batch so @@IDENTITY reads the iID the insert just made.
            // id receives the select's value.
            db.ExecuteSQL("insert into TB_UserRole(sRoleID,sRName) values('9','测试角色');select @@IDENTITY", ref id);
            Assert.Greater(Convert.ToInt32(id), 0);
            Assert.AreEqual("测试角色", db.ExecuteSQLScalar("select sRName from TB_UserRole where iID=" + Convert.ToInt32(id)));
        }

        [Test]
        public void PagingThroughTheStoredProcedure()
        {
            DbTools db = new DbTools();
            // Turns on DbTools' stored-procedure path before PaginationPage pages the query.
            db.UsIsProcSet(true);
            PaginationPage page = new PaginationPage();
            // With one row per page, the page holds one row while iRecordCount counts every match.
            page.iPageSize = 1;
            db.PaginationPage("select sRoleID,sRName from TB_UserRole where sRoleID='1' order by sRoleID", ref page);
            Assert.AreEqual(1, page.dt.Rows.Count);
            Assert.AreEqual("系统管理员", page.dt.Rows[0]["sRName"]);
            Assert.GreaterOrEqual(page.iRecordCount, 1);
        }

        [Test]
        public void UpdateThroughAnAliasAndRowsJoinedByForXmlPath()
        {
            DbTools db = new DbTools();
            // A new role ID on each run keeps rows of earlier runs out of both the update and the
            // joined result.
            string role = "x" + Guid.NewGuid().ToString("N").Substring(0, 8);
            db.ExecuteSQL("insert into TB_UserRole(sRoleID,sRName) values('" + role + "','a');insert into TB_UserRole(sRoleID,sRName) values('" + role + "','b')");
            // The update names the alias r and takes it from the from clause, appending '1' to
            // both names: 'a' becomes 'a1' and 'b' becomes 'b1'.
            db.ExecuteSQL("update r set r.sRName = r.sRName + '1' from TB_UserRole r where r.sRoleID = '" + role + "'");
            // for xml path('') joins ',a1' and ',b1' into ',a1,b1'. stuff then deletes one
            // character at position 1, leaving 'a1,b1'.
            Assert.AreEqual("a1,b1", db.ExecuteSQLScalar("select stuff((select ',' + sRName from TB_UserRole where sRoleID = '" + role + "' order by sRName for xml path('')), 1, 1, '')"));
        }
    }
}
