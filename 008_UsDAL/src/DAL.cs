/*
 * Provides two interchangeable data access classes behind one interface, one over OLE DB and one
 * over SQL Server, plus a file logger for SQL errors. Each class reads its connection string once
 * in its constructor and keeps it as its only state. Every query method opens its own connection,
 * runs the caller's SQL text as given, and closes the connection before returning. The SQL Server
 * class catches failures, hands the exception and SQL to FileError, which appends them to
 * App_Data/sqllog.txt, and returns an empty result. The OLE DB fill methods let exceptions reach
 * the caller instead. The OLE DB constructor and the logger both resolve paths through the current
 * HTTP request.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Reflection;
using System.IO;
using System.Web;
using Us.FrameWork;

namespace Us.DAL
{
    /// <summary>
    /// Contract shared by DBAccess and DBSQLServer, so callers can switch providers without
    /// changing the calls; SQL text is passed through unchanged, so any quoting of values is the
    /// caller's job.
    /// </summary>
    public interface IDataBase
    {
        DataSet DataskyDataCreateDs(String skySql, String skyTName);
        /// <summary>
        /// Cpage is passed to DataAdapter.Fill as a zero-based start record, not a page number, so
        /// callers must multiply the page index by the page size themselves.
        /// </summary>
        DataSet DataskyDataCreateDs(String skySql, String skyTName, int Cpage, int CPagesize);
        DataTable DataskyDataCreateDT(String skySql, String skyTName);
        DataTable DataskyDataCreateDT(String skySql);
        /// <summary>
        /// Returns 0 when the statement ran and 1 when it failed; the affected row count is
        /// discarded.
        /// </summary>
        int DataskyDataSqlOpr(String skySql);
        String DataskyDataSQLExecuteScalar(String skySql);
        String GetSQLConnstring();
        /// <summary>
        /// Copies the public fields of sRate into one row of the table selected by sSQL, then
        /// inserts it (isAdd true) or updates the first selected row.
        /// </summary>
        bool SkyDataUpDate(String sSQL, object sRate, bool isAdd);
    }

    /// <summary>
    /// OLE DB implementation whose connection string is built by UsExcel from a file named in the
    /// settings, so it can point at a file-based data source.
    /// </summary>
    public class DBAccess : IDataBase
    {
        private string _SkyDBConnStr;

        /// <summary>
        /// The app setting SkyConnStringAccess must exist, since a missing key gives null and
        /// ToString throws; its value is a path relative to the site root, which MapPath("/")
        /// supplies, so this constructor only works during a web request.
        /// </summary>
        public DBAccess()
        {
            string sPath = HttpContext.Current.Server.MapPath("/");
            string sfile = System.Configuration.ConfigurationSettings.AppSettings["SkyConnStringAccess"].ToString();
            string sSkyDBConnStr = UsExcel.UsExcelConnStringGet(Path.Combine(sPath, sfile));
            SkyDBConnStr = sSkyDBConnStr;
        }

        ~DBAccess()
        {
            GC.SuppressFinalize(this);
        }

        public string SkyDBConnStr
        {
            get { return _SkyDBConnStr; }
            set { _SkyDBConnStr = value; }
        }

        /// <summary>
        /// No catch here: an open or query failure throws to the caller, and nothing is logged.
        /// </summary>
        public DataSet DataskyDataCreateDs(String skySql, String skyTName)
        {
            using OleDbConnection skyConn = new OleDbConnection();
            OleDbCommand skyComm = new OleDbCommand();
            skyConn.ConnectionString = SkyDBConnStr.ToString();
            skyConn.Open();
            skyComm.Connection = skyConn;
            skyComm.CommandText = skySql.ToString();

            OleDbDataAdapter skyDa = new OleDbDataAdapter(skyComm);
            DataSet skyDs = new DataSet();
            skyDa.Fill(skyDs, skyTName);
            skyComm.Dispose();
            skyConn.Close();
            skyConn.Dispose();
            return skyDs;
        }

        public DataSet DataskyDataCreateDs(String skySql, String skyTName, int Cpage, int CPagesize)
        {
            using OleDbConnection skyConn = new OleDbConnection();
            OleDbCommand skyComm = new OleDbCommand();
            skyConn.ConnectionString = SkyDBConnStr.ToString();
            skyConn.Open();
            skyComm.Connection = skyConn;
            skyComm.CommandText = skySql.ToString();

            OleDbDataAdapter skyDa = new OleDbDataAdapter(skyComm);
            DataSet skyDs = new DataSet();
            // Example: Cpage 20 and CPagesize 10 return records 20 to 29 of the result; the
            // adapter still reads past the first 20 rows to skip them.
            skyDa.Fill(skyDs, Cpage, CPagesize, skyTName);
            skyComm.Dispose();
            skyConn.Close();
            skyConn.Dispose();
            return skyDs;
        }

        public DataTable DataskyDataCreateDT(String skySql, String skyTName)
        {
            using OleDbConnection skyConn = new OleDbConnection();
            OleDbCommand skyComm = new OleDbCommand();
            skyConn.ConnectionString = SkyDBConnStr.ToString();
            skyConn.Open();
            skyComm.Connection = skyConn;
            skyComm.CommandText = skySql.ToString();

            OleDbDataAdapter skyDa = new OleDbDataAdapter(skyComm);
            DataSet skyDs = new DataSet();
            skyDa.Fill(skyDs, skyTName);
            skyComm.Dispose();
            skyConn.Close();
            skyConn.Dispose();
            // The table is looked up by the same name used in Fill, so a query that returns no
            // result set yields null.
            return skyDs.Tables[skyTName];
        }

        public DataTable DataskyDataCreateDT(String skySql)
        {
            using OleDbConnection skyConn = new OleDbConnection();
            OleDbCommand skyComm = new OleDbCommand();
            skyConn.ConnectionString = SkyDBConnStr.ToString();
            skyConn.Open();
            skyComm.Connection = skyConn;
            skyComm.CommandText = skySql.ToString();

            OleDbDataAdapter skyDa = new OleDbDataAdapter(skyComm);
            DataSet skyDs = new DataSet();
            // Fixed table name used when the caller gives none; it is also the key used to take
            // the table back out below.
            string skyTName = "info";
            skyDa.Fill(skyDs, skyTName);
            skyComm.Dispose();
            skyConn.Close();
            skyConn.Dispose();
            return skyDs.Tables[skyTName];
        }

        /// <summary>
        /// Catches every exception and reports it only as the return value 1; unlike the SQL Server
        /// version, nothing is written to the log.
        /// </summary>
        public int DataskyDataSqlOpr(String skySql)
        {
            OleDbConnection skyConn = new OleDbConnection();
            OleDbCommand skyComm = new OleDbCommand();
            skyConn.ConnectionString = SkyDBConnStr.ToString();
            try
            {
                skyConn.Open();
                skyComm.Connection = skyConn;
                skyComm.CommandText = skySql.ToString();
                skyComm.ExecuteNonQuery();
                return 0;
            }
            catch
            {
                return 1;
            }
            finally
            {
                skyComm.Dispose();
                skyConn.Close();
                skyConn.Dispose();
            }
        }

        public String DataskyDataSQLExecuteScalar(String skySql)
        {
            OleDbConnection skyConn = new OleDbConnection();
            OleDbCommand skyComm = new OleDbCommand();
            skyConn.ConnectionString = SkyDBConnStr.ToString();
            try
            {
                skyConn.Open();
                skyComm.Connection = skyConn;
                skyComm.CommandText = skySql.ToString();
                object skyOb = skyComm.ExecuteScalar();
                // An empty result (null) also comes back as "", because Convert.ToString of null
                // returns an empty string, so callers cannot tell no row, a DB null and an error
                // apart.
                if (Convert.IsDBNull(skyOb))
                {
                    return "";
                }
                else
                {
                    return Convert.ToString(skyOb);
                }
            }
            catch
            {
                return "";
            }
            finally
            {
                skyComm.Dispose();
                skyConn.Close();
                skyConn.Dispose();
            }
        }

        /// <summary>
        /// Returns the OLE DB string built in the constructor, not a SQL Server string, despite the
        /// method's name.
        /// </summary>
        public string GetSQLConnstring()
        {
            return SkyDBConnStr.ToString();
        }

        /// <summary>
        /// The command builder derives INSERT and UPDATE commands from sSQL, so the query must
        /// select from a single table with a primary key or unique column for updates to work. The
        /// adapter opens and closes the connection itself during Fill and Update.
        /// </summary>
        public bool SkyDataUpDate(String sSQL, object sRate, Boolean isAdd)
        {
            OleDbConnection skyServerConn = new OleDbConnection();
            skyServerConn.ConnectionString = SkyDBConnStr.ToString();
            OleDbDataAdapter skyServerDa = new OleDbDataAdapter(sSQL, skyServerConn);
            OleDbCommandBuilder skyServerDc = new OleDbCommandBuilder(skyServerDa);
            DataSet skyServerDs = new DataSet();
            skyServerDa.Fill(skyServerDs);
            DataRow skyServerDr;
            if (isAdd)
            {
                skyServerDr = skyServerDs.Tables[0].NewRow();
            }
            else
            {
                // With isAdd false only the first row is changed; an empty result makes Rows[0]
                // throw, and since this is before the try the exception reaches the caller instead
                // of giving false.
                skyServerDr = skyServerDs.Tables[0].Rows[0];
            }

            // GetFields returns only public fields, so properties and private fields of sRate are
            // ignored.
            FieldInfo[] fields = sRate.GetType().GetFields();
            foreach (FieldInfo fi in fields)
            {
                String sObName = fi.Name.ToString();
                // The first character of each field name is dropped to get the column name, e.g.
                // field _Rate maps to column Rate; a column missing from the table makes the
                // indexer below throw outside the try.
                sObName = sObName.Substring(1, sObName.Length - 1);
                string strValue;
                try
                {
                    // A null field value makes ToString throw, which is caught and turned into
                    // null so the field is skipped.
                    strValue = fi.GetValue(sRate).ToString();
                }
                catch (Exception ex)
                {
                    strValue = null;
                }

                // Null and empty values leave the column unchanged, so an empty string can never
                // clear a column; the text "del" in any case is the way to store an empty string.
                // The string is converted to the column's type on assignment.
                if ((strValue != null) && (strValue != ""))
                {
                    skyServerDr[sObName] = strValue;
                    if (strValue.ToLower() == "del")
                    {
                        skyServerDr[sObName] = "";
                    }
                }
            }

            try
            {
                if (isAdd)
                {
                    skyServerDs.Tables[0].Rows.Add(skyServerDr);
                }
                // Only failures during Add and Update are reported as false; errors earlier in the
                // method throw.
                skyServerDa.Update(skyServerDs);
                return (true);
            }
            catch (Exception ex)
            {
                return (false);
            }
        }

        /// <summary>
        /// Turns DB null, null and empty values into a single space, e.g. DBNull gives " " and
        /// "abc" stays "abc", so the result is never an empty string.
        /// </summary>
        public String SkyToolDBNull(object o)
        {
            string strReturn;
            if (Convert.IsDBNull(o))
            {
                strReturn = "";
            }
            else
            {
                strReturn = Convert.ToString(o);
            }

            if (strReturn == "")
                strReturn = " ";
            return (strReturn);
        }
    }

    /// <summary>
    /// SQL Server implementation that logs every caught failure together with the SQL text.
    /// </summary>
    public class DBSQLServer : IDataBase
    {
        private string _SkyDBConnStr;

        public DBSQLServer()
        {
            // Reads SkyConnStringSQL as is; a missing key throws in the constructor.
            SkyDBConnStr = System.Configuration.ConfigurationSettings.AppSettings["SkyConnStringSQL"].ToString();
        }

        ~DBSQLServer()
        {
            GC.SuppressFinalize(this);
        }

        public string SkyDBConnStr
        {
            get { return _SkyDBConnStr; }
            set { _SkyDBConnStr = value; }
        }

        public DataSet DataskyDataCreateDs(String skySql, String skyTName)
        {
            using SqlConnection skyConn = new SqlConnection();
            SqlCommand skyComm = new SqlCommand();
            DataSet skyDs = new DataSet();
            try
            {
                skyConn.ConnectionString = SkyDBConnStr.ToString();
                skyConn.Open();
                skyComm.Connection = skyConn;
                skyComm.CommandText = skySql.ToString();
                SqlDataAdapter skyDa = new SqlDataAdapter(skyComm);
                skyDa.Fill(skyDs, skyTName);
                skyComm.Dispose();
                skyConn.Close();
                skyConn.Dispose();
            }
            catch (Exception ex)
            {
                // After logging, the method still returns the data set, which is empty or partly
                // filled, so callers see no exception.
                UsErrorLog(ex, skySql);
            }
            return skyDs;
        }

        /// <summary>
        /// Same start-record paging as the OLE DB version: Cpage is a record offset, not a page
        /// number.
        /// </summary>
        public DataSet DataskyDataCreateDs(String skySql, String skyTName, int Cpage, int CPagesize)
        {
            using SqlConnection skyConn = new SqlConnection();
            SqlCommand skyComm = new SqlCommand();
            DataSet skyDs = new DataSet();
            try
            {
                skyConn.ConnectionString = SkyDBConnStr.ToString();
                skyConn.Open();
                skyComm.Connection = skyConn;
                skyComm.CommandText = skySql.ToString();
                SqlDataAdapter skyDa = new SqlDataAdapter(skyComm);
                skyDa.Fill(skyDs, Cpage, CPagesize, skyTName);
                skyComm.Dispose();
                skyConn.Close();
                skyConn.Dispose();
            }
            catch (Exception ex)
            {
                UsErrorLog(ex, skySql);
            }
            return skyDs;
        }

        public DataTable DataskyDataCreateDT(String skySql, String skyTName)
        {
            using SqlConnection skyConn = new SqlConnection();
            SqlCommand skyComm = new SqlCommand();
            DataSet skyDs = new DataSet();
            try
            {
                skyConn.ConnectionString = SkyDBConnStr.ToString();
                skyConn.Open();
                skyComm.Connection = skyConn;
                skyComm.CommandText = skySql.ToString();
                SqlDataAdapter skyDa = new SqlDataAdapter(skyComm);
                skyDa.Fill(skyDs, skyTName);
                skyComm.Dispose();
                skyConn.Close();
                skyConn.Dispose();
            }
            catch (Exception ex)
            {
                UsErrorLog(ex, skySql);
            }
            // If Fill failed the table was never added, so the name lookup returns null rather
            // than throwing; callers must check for null.
            return skyDs.Tables[skyTName];
        }

        public DataTable DataskyDataCreateDT(String skySql)
        {
            using SqlConnection skyConn = new SqlConnection();
            SqlCommand skyComm = new SqlCommand();
            DataSet skyDs = new DataSet();
            string skyTName = "info";
            try
            {
                skyConn.ConnectionString = SkyDBConnStr.ToString();
                skyConn.Open();
                skyComm.Connection = skyConn;
                skyComm.CommandText = skySql.ToString();
                SqlDataAdapter skyDa = new SqlDataAdapter(skyComm);
                skyDa.Fill(skyDs, skyTName);
                skyComm.Dispose();
                skyConn.Close();
                skyConn.Dispose();
            }
            catch (Exception ex)
            {
                UsErrorLog(ex, skySql);
            }
            return skyDs.Tables[skyTName];
        }

        /// <summary>
        /// Same 0 and 1 result as the OLE DB version, but failures are also logged with the
        /// statement.
        /// </summary>
        public int DataskyDataSqlOpr(String skySql)
        {
            SqlConnection skyConn = new SqlConnection();
            SqlCommand skyComm = new SqlCommand();
            skyConn.ConnectionString = SkyDBConnStr.ToString();
            try
            {
                skyConn.Open();
                skyComm.Connection = skyConn;
                skyComm.CommandText = skySql.ToString();
                skyComm.ExecuteNonQuery();
                return 0;
            }
            catch (Exception ex)
            {
                UsErrorLog(ex, skySql);
                return 1;
            }
            finally
            {
                skyComm.Dispose();
                skyConn.Close();
                skyConn.Dispose();
            }
        }

        /// <summary>
        /// Returns "" for no row, DB null or an error; only errors are logged.
        /// </summary>
        public String DataskyDataSQLExecuteScalar(String skySql)
        {
            SqlConnection skyConn = new SqlConnection();
            SqlCommand skyComm = new SqlCommand();
            skyConn.ConnectionString = SkyDBConnStr.ToString();
            try
            {
                skyConn.Open();
                skyComm.Connection = skyConn;
                skyComm.CommandText = skySql.ToString();
                object skyOb = skyComm.ExecuteScalar();
                if (Convert.IsDBNull(skyOb))
                {
                    return "";
                }
                else
                {
                    return Convert.ToString(skyOb);
                }
            }
            catch (Exception ex)
            {
                UsErrorLog(ex, skySql);
                return "";
            }
            finally
            {
                skyComm.Dispose();
                skyConn.Close();
                skyConn.Dispose();
            }
        }

        /// <summary>
        /// Same field-to-column copy as the OLE DB version. Earlier failures here (empty table,
        /// unknown column, bad conversion) throw; those in Add and Update give false, and neither
        /// case is logged.
        /// </summary>
        public bool SkyDataUpDate(String sSQL, object sRate, Boolean isAdd)
        {
            SqlConnection skyServerConn = new SqlConnection();
            skyServerConn.ConnectionString = SkyDBConnStr.ToString();
            SqlDataAdapter skyServerDa = new SqlDataAdapter(sSQL, skyServerConn);
            SqlCommandBuilder skyServerDc = new SqlCommandBuilder(skyServerDa);
            DataSet skyServerDs = new DataSet();
            skyServerDa.Fill(skyServerDs);
            DataRow skyServerDr;
            if (isAdd)
            {
                skyServerDr = skyServerDs.Tables[0].NewRow();
            }
            else
            {
                skyServerDr = skyServerDs.Tables[0].Rows[0];
            }

            FieldInfo[] fields = sRate.GetType().GetFields();
            foreach (FieldInfo fi in fields)
            {
                String sObName = fi.Name.ToString();
                sObName = sObName.Substring(1, sObName.Length - 1);
                string strValue;
                try
                {
                    strValue = fi.GetValue(sRate).ToString();
                }
                catch (Exception ex)
                {
                    strValue = null;
                }

                if ((strValue != null) && (strValue != ""))
                {
                    skyServerDr[sObName] = strValue;
                    if (strValue.ToLower() == "del")         //无法通过页面给适配器传NULL
                    {
                        skyServerDr[sObName] = "";
                    }
                }
            }

            try
            {
                if (isAdd)
                {
                    skyServerDs.Tables[0].Rows.Add(skyServerDr);
                }
                skyServerDa.Update(skyServerDs);
                return (true);
            }
            catch (Exception ex)
            {
                return (false);
            }
        }

        public String GetSQLConnstring()
        {
            return SkyDBConnStr.ToString();
        }

        //error日志
        public void UsErrorLog(Exception ex)
        {
            FileError.FileWriteErrorInfo(ex);
        }

        /// <summary>
        /// Both overloads delegate to FileError, so log writes need a current HTTP request; if
        /// HttpContext.Current is null, the catch blocks above throw from here.
        /// </summary>
        public void UsErrorLog(Exception ex, string sSQL)
        {
            FileError.FileWriteErrorInfo(ex, sSQL);
        }
    }

    /// <summary>
    /// Static helpers that append error entries to a text file under the web application's App_Data
    /// folder.
    /// </summary>
    public class FileError
    {
        /// <summary>
        /// bCoverage is passed as StreamWriter's append flag, so true adds to the file and false
        /// replaces it. Any I/O error is swallowed and reported only as false.
        /// </summary>
        public static bool FileWritePhysics(String sPath, String sInfo, bool bCoverage, System.Text.Encoding sType)
        {
            try
            {
                StreamWriter skyStreamFile = new StreamWriter(sPath, bCoverage, sType);
                skyStreamFile.Write(sInfo);
                skyStreamFile.Close();
                skyStreamFile.Dispose();
                return (true);
            }
            catch
            {
                return (false);
            }
        }

        //写日志
        public static void FileWriteErrorInfo(Exception ex)
        {
            FileWriteErrorInfo(ex, "");
        }

        /// <summary>
        /// Logs SQL text without an exception; the null exception is skipped when the entry is
        /// built.
        /// </summary>
        public static void FileWriteErrorInfo(String sSQL)
        {
            FileWriteErrorInfo(null, sSQL);
        }

        /// <summary>
        /// Builds one entry from a blank line and a timestamp line, the exception text if ex is not
        /// null, and the SQL line if sSQL is not empty, then appends it to the log.
        /// </summary>
        public static void FileWriteErrorInfo(Exception ex, string sSQL)
        {
            string sPath = "";
            sPath = HttpContext.Current.Server.MapPath("~/App_Data/sqllog.txt");
            string strWrite = "";
            strWrite = "\r\n" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n";
            if (ex != null)
            {
                strWrite = strWrite + "error信息:" + ex.ToString() + "\r\n";
            }
            // A null sSQL still passes this test and writes a bare "error:" line.
            if (sSQL != "")
            {
                strWrite = strWrite + "error:" + sSQL + "\r\n";
            }

            try
            {
                // Creating the folder first lets the StreamWriter open a path that does not yet
                // exist; failures are ignored, and the write below then fails and returns false.
                Directory.CreateDirectory(Path.GetDirectoryName(sPath));
            }
            catch
            {
            }

            // Appends with the system default code page, so readers of the log must use the same
            // encoding.
            FileWritePhysics(sPath, strWrite, true, System.Text.Encoding.Default);
        }
    }
}
