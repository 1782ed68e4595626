/*
 * Calls TB_UserInfoService directly, without the web pages, to add, read, update and page users,
 * and to check that a second user with a login already in use is refused.
 */
using System;
using System.Data;
using NUnit.Framework;
using Us.BLL.basic;
using Us.Entity;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>Services through DbTools and the SQL Server stand-in, against the database that ./start.sh loads.</summary>
    public class DataAccessTests
    {
        /// <summary>
        /// A t plus ten hex characters; tests append digits or letters to it for several distinct
        /// IDs.
        /// </summary>
        static string NewID() { return "t" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        [Test]
        public void ServiceAddsReadsUpdatesAndPagesUsers()
        {
            TB_UserInfoService service = new TB_UserInfoService();
            string id = NewID();
            for (int i = 0; i < 3; i++)
            {
                TB_UserInfo user = new TB_UserInfo { sUserID = id + i, sLoginID = id + i, sUserName = "王" + id + " " + i, sRoleID = "2:", sUserState = "1:", sIsDel = "0" };
                // AddByEntity returns 0 for an add; the refused duplicate below returns 1.
                Assert.AreEqual(0, service.AddByEntity(user));
            }

            TB_UserInfo read = service.GetEntityByEntityChina(new TB_UserInfo { sUserID = id + "1" });
            Assert.AreEqual("王" + id + " 1", read.sUserName);
            Assert.AreEqual(id + "1", read.sLoginID);

            read.sUserTel = "0451-1234567";
            Assert.AreEqual(0, service.UpdateByEntity(read));
            Assert.AreEqual("0451-1234567", service.GetEntityByEntityChina(new TB_UserInfo { sUserID = id + "1" }).sUserTel);

            PaginationPage page = new PaginationPage();
            page.iPageSize = 2;
            page.iPageIndex = 2;
            page.sKeyID = "sUserID";
            // The name filter is the shared prefix, so exactly the three users match. A page size
            // of 2 gives ceil(3/2) = 2 pages, and page 2 holds one row.
            service.GetList(new TB_UserInfo { sUserName = id, sUserState = "" }, ref page);
            Assert.AreEqual(3, page.iRecordCount);
            Assert.AreEqual(2, page.iPageCount);
            Assert.AreEqual(1, page.dt.Rows.Count);
        }

        [Test]
        public void AddingASecondUserWithTheSameLoginIsRefused()
        {
            TB_UserInfoService service = new TB_UserInfoService();
            string id = NewID();
            Assert.AreEqual(0, service.AddByEntity(new TB_UserInfo { sUserID = id, sLoginID = id, sUserName = "甲" }));
            // Only sUserID differs; the reused login makes AddByEntity return 1.
            Assert.AreEqual(1, new TB_UserInfoService().AddByEntity(new TB_UserInfo { sUserID = id + "x", sLoginID = id, sUserName = "乙" }));
        }
    }
}
