/*
 * Runs SQL Server commands over one configured connection string, and builds INSERT and UPDATE
 * statements from entity objects by reflection. Most executing methods open their own connection
 * and run one command. They then store 0 or -1 in LastResultCode and, when an exception occurs,
 * write the error and query through Us.FrameWork.FileError instead of throwing. PaginationPage
 * fills one page of rows and then calls ExecNumber, which wraps the query in a COUNT(*) and reads
 * the count back through the scalar overload of ExecuteSQL. The entity methods take column names
 * from property names, stamp audit properties with a user id read from a request cookie, and send
 * the statement through the parameterized ExecuteSQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Reflection;
using System.Web.Security;
using System.Runtime.CompilerServices;

namespace DataAccess
{
    class SqlDataAccess: Us.FrameWork.IDbTools
    {
        /// <summary>
        /// Shared by every instance and set once by the static constructor; each command builds its
        /// connection from it.
        /// </summary>
        public static string ConnectionString;
        /// <summary>
        /// Status of the most recent call on this instance: 0 for success, -1 for failure. Each
        /// call overwrites it, so read it right after the call it belongs to.
        /// </summary>
        public int LastResultCode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int PaginationPage(string sql, ref Us.FrameWork.PaginationPage oPage)
        {
            // Fills oPage.dt with one page of rows, then sets the total record and page counts;
            // returns the same 0 or -1 it stores in LastResultCode.
            try
            {
                using SqlConnection oSqlConnection = new SqlConnection();
                SqlCommand cmd = new SqlCommand();
                oSqlConnection.ConnectionString = ConnectionString.ToString();
                oSqlConnection.Open();
                cmd.Connection = oSqlConnection;
                cmd.CommandText = sql.ToString();

                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                // The start record is (page - 1) * size, so page 3 with size 20 skips 40 rows and
                // keeps up to 20. The adapter still reads past the skipped rows on the client
                // rather than limiting them on the server.
                sda.Fill(ds, (oPage.iPageIndex - 1) * oPage.iPageSize, oPage.iPageSize, "Getdata");
                oPage.dt = ds.Tables[0];
                cmd.Dispose();
                oSqlConnection.Close();
                oSqlConnection.Dispose();
                // The count runs on a new connection after this one is closed, so rows changed in
                // between can make the count differ from the page.
                oPage.iRecordCount = ExecNumber(sql);
                // Rounds up so a partial last page counts: 45 records at 20 per page gives 2.25,
                // which becomes 3.
                oPage.iPageCount = (int)Math.Ceiling((double)oPage.iRecordCount / (double)oPage.iPageSize);
                LastResultCode = 0;
            }
            catch (System.Exception err)
            {
                LogErrorWithQuery(err, sql);
                LastResultCode = -1;
            }
            return LastResultCode;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExecNumber(string sql)
        {
            // When the marker text occurs after the first character, everything from its last
            // occurrence onward is cut off before counting; for example "X rn -1 Y" becomes "X ".
            if (sql.IndexOf("rn -1") > 0)
            {

                sql = sql.Substring(0, sql.LastIndexOf("rn -1"));
            }
            // The query is passed through SqlDatabase.CutOrderBy and used as a derived table
            // aliased "a", so the count covers all rows the query would return.
            sql = "SELECT COUNT(*) FROM (" + SqlDatabase.CutOrderBy(sql) + ") a";
            object obj = new object();

            // The count comes back through the scalar overload, which logs and sets LastResultCode
            // on its own.
            ExecuteSQL(sql, ref obj);
            return Convert.ToInt32(obj);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExecuteSQL(string sql)
        {
            try
            {
                using SqlConnection oSqlConnection = new SqlConnection();
                SqlCommand cmd = new SqlCommand();
                oSqlConnection.ConnectionString = ConnectionString.ToString();
                oSqlConnection.Open();
                cmd.Connection = oSqlConnection;
                cmd.CommandText = sql.ToString();
                // Runs a statement that returns no rows; affected-row counts are not kept.
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                oSqlConnection.Close();
                oSqlConnection.Dispose();
                LastResultCode = 0;
            }
            catch (System.Exception err)
            {
                LogErrorWithQuery(err, sql);
                LastResultCode = -1;
            }

            return LastResultCode;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExecuteSQL(string sql, ref object obj)
        {
            try
            {
                using SqlConnection oSqlConnection = new SqlConnection();
                SqlCommand cmd = new SqlCommand();
                oSqlConnection.ConnectionString = ConnectionString.ToString();
                oSqlConnection.Open();
                cmd.Connection = oSqlConnection;
                cmd.CommandText = sql.ToString();
                // Keeps only the first column of the first row; obj receives whatever
                // ExecuteScalar returns.
                obj = cmd.ExecuteScalar();
                cmd.Dispose();
                oSqlConnection.Close();
                oSqlConnection.Dispose();
                LastResultCode = 0;
            }
            catch (System.Exception err)
            {
                LogErrorWithQuery(err, sql);
                LastResultCode = -1;
            }
            return LastResultCode;
        }

        /// <summary>
        /// ExecuteSQL(返回DataTable)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExecuteSQL(string sql, ref DataTable dt)
        {
            // Delegates to the DataSet overload and takes the first result table. On failure dt is
            // left as the caller passed it.
            DataSet ds = new DataSet();
            LastResultCode = ExecuteSQL(sql, ref ds);
            if (LastResultCode == 0)
            { dt = ds.Tables[0]; }
            return LastResultCode;
        }
        /// <summary>
        /// ExecuteSQL(返回DataSet)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExecuteSQL(string sql, ref DataSet ds)
        {
            try
            {
                using SqlConnection oSqlConnection = new SqlConnection();
                SqlCommand cmd = new SqlCommand();
                oSqlConnection.ConnectionString = ConnectionString.ToString();
                oSqlConnection.Open();
                cmd.Connection = oSqlConnection;
                cmd.CommandText = sql.ToString();
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                // Fill adds one table per result set to the caller's DataSet, so a batch returning
                // several result sets yields several tables.
                sda.Fill(ds);
                cmd.Dispose();
                oSqlConnection.Close();
                oSqlConnection.Dispose();
                LastResultCode = 0;

            }
            catch (System.Exception err)
            {
                LogErrorWithQuery(err, sql);
                LastResultCode = -1;
            }
            return LastResultCode;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExecuteSQL(string sql, bool option)
        {
            // Runs the statement as a non-query through the single-argument overload.
            return ExecuteSQL(sql);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExecuteSQL(List<string> sqlList)
        {
            // Runs the statements one by one, each on its own connection and with no shared
            // transaction. A failure does not stop later statements, and any failure makes the
            // result -1. An empty list returns 0, and LastResultCode reflects only the last
            // statement.
            int result = 0;
            foreach (string sql in sqlList)
            {
                if (ExecuteSQL(sql) != 0)
                {
                    result = -1;
                }
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExecuteSQL(string sql, DbParameter[] parameters)
        {
            try
            {
                using SqlConnection oSqlConnection = new SqlConnection();
                SqlCommand cmd = new SqlCommand();
                oSqlConnection.ConnectionString = ConnectionString.ToString();
                oSqlConnection.Open();
                cmd.Connection = oSqlConnection;
                cmd.CommandText = sql.ToString();
                // Each element is cast to SqlParameter as it is enumerated, so every entry must be
                // a SqlParameter.
                foreach (SqlParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                oSqlConnection.Close();
                oSqlConnection.Dispose();

                LastResultCode = 0;
            }
            catch (System.Exception err)
            {
                LogErrorWithQuery(err, sql);
                LastResultCode = -1;
            }
            return LastResultCode;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToTrimmedString(object obj)
        {
            // Null and DBNull both become an empty string, so callers can't tell a missing row
            // from a NULL column. Other values are trimmed, so " 42 " becomes "42".
            if (obj == null)
            {
                return "";
            }
            else if ((Convert.IsDBNull(obj)))
            {
                return "";
            }
            else
            {
                return obj.ToString().Trim();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExecuteSQLScalar(string sql)
        {
            // obj starts as "", so a failure before ExecuteScalar returns an empty string.
            object obj = new object();
            obj = "";
            try
            {
                using SqlConnection oSqlConnection = new SqlConnection();
                SqlCommand cmd = new SqlCommand();
                oSqlConnection.ConnectionString = ConnectionString.ToString();
                oSqlConnection.Open();
                cmd.Connection = oSqlConnection;
                cmd.CommandText = sql.ToString();
                obj = cmd.ExecuteScalar();
                cmd.Dispose();
                oSqlConnection.Close();
                oSqlConnection.Dispose();
                LastResultCode = 0;
            }
            catch (System.Exception err)
            {
                // Only the error is logged, without the query, and LastResultCode is not set to
                // -1, so it keeps whatever value it had before.
                LogError(err);
            }
            return ToTrimmedString(obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogError(System.Exception err)
        {
            Us.FrameWork.FileError.FileWriteErrorInfo(err);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogErrorWithQuery(System.Exception err, string oSql)
        {
            Us.FrameWork.FileError.FileWriteErrorInfo(err, oSql);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbType GetSqlDbType(string typePrefix)
        {
            SqlDbType sqlType = SqlDbType.Text;
            // Maps the one-letter property-name prefix to a type: "i" to Int, "d" to DateTime, "f"
            // to Float, and "t", "o" or anything else to Text.
            switch (typePrefix)
            {
                case "i":
                    sqlType = SqlDbType.Int;
                    break;
                case "t":
                    sqlType = SqlDbType.Text;
                    break;
                case "d":
                    sqlType = SqlDbType.DateTime;
                    break;
                case "f":
                    sqlType = SqlDbType.Float;
                    break;
                case "o":
                    sqlType = SqlDbType.Text;
                    break;
                default:
                    sqlType = SqlDbType.Text;
                    break;
            }
            return (DbType)sqlType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(object obj, ref string sql)
        {
            // When the entity has a pAdd_User property, it is set to the current user id before
            // the columns are collected, so that id is inserted with the row.
            PropertyInfo addUserProperty = obj.GetType().GetProperty("pAdd_User");
            if (null != addUserProperty)
            { obj.GetType().GetProperty("pAdd_User").SetValue(obj, GetCurrentUserId(), null); }

            Type entityType = obj.GetType();

            // The table name is the entity's class name. The column and parameter lists are filled
            // into the placeholders after the loop.
            string insertSql = "insert into " + entityType.Name + "( {0} ) values ( {1} ) ";
            string columns = string.Empty;
            string values = string.Empty;
            List<SqlParameter> parameterSQL = new List<SqlParameter>();
            for (int i = 0; i < entityType.GetProperties().Length; i++)
            {
                PropertyInfo property = entityType.GetProperties()[i];
                // Property names carry a one-character type prefix: "iAge" becomes column Age with
                // type prefix "i" and parameter @Age.
                string typePrefix = property.Name.Substring(0, 1);
                string columnName = property.Name.Substring(1);
                // Null properties are left out of both lists, so those columns get their database
                // defaults.
                object val = property.GetValue(obj, null); if (null == val) { continue; }
                columns += "," + columnName;
                values += ",@" + columnName + "";
                SqlParameter sqlParameter = new SqlParameter("@" + columnName, GetSqlDbType(typePrefix));
                sqlParameter.Value = val;
                parameterSQL.Add(sqlParameter);
            }
            // Each list starts with a comma; Trim(',') removes it. With iAge=5 and tName="x" this
            // gives "insert into T( Age,Name ) values ( @Age,@Name ) ".
            insertSql = string.Format(insertSql, columns.Trim(','), values.Trim(','));

            int result = 0;
            try
            {
                // ExecuteSQL returns 0 or -1, which becomes 0 for success or 1 for failure.
                result = ExecuteSQL(insertSql, parameterSQL.ToArray());
                if (result == 0)
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }
            }
            catch (System.Exception err)
            {
                LogErrorWithQuery(err, insertSql);
                result = -1;
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(object obj)
        {
            string sql = "";
            return AddByEntity(obj, ref sql);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateByEntity(object obj, string keyPropertyName)
        {

            // pUpdate_Time is set to the current local time as a string, so that property must
            // accept a string value.
            PropertyInfo updateTimeProperty = obj.GetType().GetProperty("pUpdate_Time");
            if (null != updateTimeProperty)
            { obj.GetType().GetProperty("pUpdate_Time").SetValue(obj, System.DateTime.Now.ToString(), null); }

            PropertyInfo updateUserProperty = obj.GetType().GetProperty("pUpdate_User");
            if (null != updateUserProperty)
            { obj.GetType().GetProperty("pUpdate_User").SetValue(obj, GetCurrentUserId(), null); }

            Type entityType = obj.GetType();

            string updateSql = "update " + entityType.Name + " set {0} where {1}";
            string columns = string.Empty;
            string whereClause = string.Empty;
            SqlParameter keyParameter = null;
            List<SqlParameter> parameterSQL = new List<SqlParameter>();
            for (int i = 0; i < entityType.GetProperties().Length; i++)
            {
                PropertyInfo property = entityType.GetProperties()[i];
                string typePrefix = property.Name.Substring(0, 1);
                string columnName = property.Name.Substring(1);
                object val = property.GetValue(obj, null); if (null == val) { continue; }
                // keyPropertyName must be the full property name including its prefix, such as
                // "iID". The key goes only into the WHERE clause, not the SET list.
                if (property.Name.Equals(keyPropertyName))
                {
                    keyParameter = new SqlParameter("@" + columnName + "", GetSqlDbType(typePrefix));
                    keyParameter.Value = val;
                }
                else
                {
                    columns += ", " + columnName + " = @" + columnName + " ";
                    SqlParameter sqlParameter = new SqlParameter("@" + columnName + "", GetSqlDbType(typePrefix));
                    sqlParameter.Value = val;
                    parameterSQL.Add(sqlParameter);
                }
            }
            // The key column drops the prefix: "iID" becomes "ID =@ID", using the parameter built
            // in the loop.
            whereClause += " " + keyPropertyName.Substring(1) + " =@" + keyPropertyName.Substring(1) + "";
            // The key parameter is added last. It is built only when the key property's value is
            // non-null.
            parameterSQL.Add(keyParameter);

            // With iID=7 and tName="a" and key "iID" this gives "update T set  Name = @Name  where
            // ID =@ID".
            updateSql = string.Format(updateSql, columns.Trim(','), whereClause);
            int result = 0;
            try
            {
                result = ExecuteSQL(updateSql, parameterSQL.ToArray());
                if (result == 0)
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }

            }
            catch (System.Exception err)
            {
                LogErrorWithQuery(err, updateSql);
                result = -1;
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCurrentUserId()
        {
            string userid = "";
            // Needs a current HTTP request. Returns the "USER_ID" sub-value of the named cookie,
            // or "" when the cookie is absent.
            if (HttpContext.Current.Request.Cookies["appTyixax"] != null)
            {
                userid = HttpContext.Current.Request.Cookies["appTyixax"]["USER_ID"].ToString();
            }
            return userid;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlDataAccess()
        {
            // A new instance reports success until its first call.
            LastResultCode = 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static SqlDataAccess()
        {
            // Runs once, before first use of the class. A missing "ConnectionString" app setting
            // makes ToString throw, and the class then fails to initialize.
            ConnectionString = ConfigurationManager.AppSettings["ConnectionString"].ToString();
        }
    }
}
