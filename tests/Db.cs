using System.Data.Common;
using System.Data.SqlClient;
using NUnit.Framework;
using Us.FrameWork;

namespace LanviRen.Tests
{
    /// <summary>Test data written through DbTools, and the first page of a service's list.</summary>
    public static class Db
    {
        /// <summary>Runs a statement whose values are @p0, @p1, ... in order.</summary>
        public static void Sql(string sql, params object[] values)
        {
            DbParameter[] para = new DbParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
                para[i] = new SqlParameter("@p" + i, values[i]);
            Assert.AreEqual(0, new DbTools().ExecuteSQL(sql, para), sql);
        }

        /// <summary>The first value of a statement whose one value is @v, run on its own connection (UsConf).</summary>
        public static string Scalar(string sql, string value)
        {
            using (var c = new SqlConnection(System.Configuration.ConfigurationManager.AppSettings["UsConf"]))
            using (var cmd = new SqlCommand(sql, c))
            {
                c.Open();
                cmd.Parameters.AddWithValue("@v", value);
                return System.Convert.ToString(cmd.ExecuteScalar());
            }
        }

        public static PaginationPage Page(string sKeyID)
        {
            PaginationPage page = new PaginationPage();
            page.iPageSize = 10;
            page.iPageIndex = 1;
            page.sKeyID = sKeyID;
            page.sOrder = "desc";
            return page;
        }
    }
}
