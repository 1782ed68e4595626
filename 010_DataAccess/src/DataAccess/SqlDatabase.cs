/*
 * Provides SQL Server access: plain statements, scalar reads, table fills, paged queries, and
 * reflection-based load, insert and update of entity objects. Each execution opens its own
 * connection from ConnectionString and catches its own exceptions. Failures are logged through
 * FileError, and most methods report 0 for success or -1 for failure, both as the return value and
 * in LastStatus. Mapping, insert and update take the table name from the entity's type name, and
 * each column name from a property name without its first character; for insert and update that
 * first letter is also passed to GetSqlDbType. PaginationPage either pages through a data adapter
 * and counts with ExecNumber, or hands the statement to the ustopRows stored procedure, depending
 * on the UsProc app setting and UseProcedures.
 */
using System;
using System.Data;
using System.Configuration;

using System.Collections.Generic;
using System.Reflection;

using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.ApplicationBlocks.Data;
using Us;

using System.Web;
using System.Web.Security;
using System.Web.Configuration;
using Us.FrameWork;

namespace DataAccess
{
    #region [ 数据库帮助类 ]

    /// <summary>
    /// 数据库帮助类
    /// </summary>
    internal class SqlDatabase:IDbTools
    {

        #region 属性变量
        /// <summary>
        /// Set once in a constructor and read by every method that opens a connection.
        /// </summary>
        public string ConnectionString;
        /// <summary>
        /// Result of the most recent execution: 0 after success, -1 after a caught failure. The
        /// ExecuteSQL overloads and PaginationPage overwrite it, so read it straight after the call
        /// you care about.
        /// </summary>
        public int LastStatus = 0;
        /// <summary>
        /// /控制是否走存储过程-分页统一使用
        /// </summary>
        public bool UseProcedures = true;

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public SqlDatabase()
        {
            //读取配置文件
            this.ConnectionString = ConfigurationManager.AppSettings["ConnectionString"].ToString();
            this.LastStatus = 0;
            this.UseProcedures = true;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public SqlDatabase(string connectionString)
        {
            //读取配置文件
            this.ConnectionString = ConfigurationManager.AppSettings["ConnectionString"].ToString();
            this.LastStatus = 0;
            this.UseProcedures = true;
            // This replaces the value read just above, but that read still runs first, so the
            // ConnectionString app setting must exist even when a string is passed in.
            this.ConnectionString = connectionString;
        }
        #endregion

        #region 获取对象信息
        /// <summary>
        /// 实体的获取
        /// </summary>
        public Object SelectEntity(Object entity)
        {
            string vsGuid = "";
            string sNo = "";
            // The entity must expose a non-null VRG_PNO property, because its text becomes the
            // lookup key.
            vsGuid = entity.GetType().GetProperty("VRG_PNO").GetValue(entity, null).ToString();

            sNo = "VRG_PNO";

            string sSql = "Select * From {0} Where {1}='{2}'";
            // The key column is VRG_PNO exactly as written. Single quotes in the key are doubled
            // so the value stays inside the literal, e.g. a'b becomes 'a''b'.
            sSql = string.Format(sSql, entity.GetType().Name, sNo, vsGuid.Replace("'", "''"));
            return FillEntity(entity, sSql);

        }
        /// <summary>
        /// 实体的获取
        /// </summary>
        public Object FillEntity(Object entity, string sSql)
        {
            DataTable dt = new DataTable();
            // On failure the DataTable overload leaves dt as this new empty table, so the entity
            // comes back unchanged.
            ExecuteSQL(sSql, ref dt);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first row is mapped; any further rows are ignored.
                entity = MapRowToEntity(dt.Rows[0], entity);
            }
            return entity;
        }
        /// <summary>
        /// 相应的实体设置
        /// </summary>
        public Object MapRowToEntity(DataRow drR, Object entity)
        {
            Type entityType = entity.GetType();

            // Each public property reads the column named by its name without the first character,
            // e.g. property sName reads column Name.
            for (int i = 0; i < entityType.GetProperties().Length; i++)
            {
                PropertyInfo pi = entityType.GetProperties()[i];
                string sField = pi.Name.Substring(1);
                string sValue = "";
                try
                {
                    // Every value is written as a trimmed string, and NULL becomes an empty
                    // string. A missing column, or a property that cannot take a string, throws;
                    // the empty catch then leaves that property as it was.
                    sValue = ToTrimmedString(drR[sField]);
                    pi.SetValue(entity, sValue, null);
                }
                catch (Exception)
                {
                }
            }
            return entity;

        }
        #endregion

        #region Is一系列
        /// <summary>
        /// 获取程序是否调用Proc的方法
        /// </summary>
        public bool UsIsProcGet()
        {
            return UseProcedures;
        }
        /// <summary>
        /// 这个防止部分不需要调用这个方法的使用
        /// </summary>
        public void UsIsProcSet(bool vIsProc)
        {
            UseProcedures = vIsProc;
        }
        #endregion

        #region 分页统一处理
        /// <summary>
        /// 数据集分页查询
        /// </summary>
        /// <param name="vContent">分页语句</param>
        public int PaginationPage(string vContent, ref PaginationPage entity)
        {
            #region "判断是否调用自定义分页的存储过程调用这块去判断"
            bool blnCheck = false;
            // The procedure path is taken only when the UsProc app setting is exactly "true" and
            // UseProcedures is also true. Any other setting forces the adapter path whatever
            // UseProcedures holds.
            string strUsProc = UsConfig.UsAppSettingsGet("UsProc");

            if (strUsProc == "true")
            {
                blnCheck = true;
                blnCheck = UsIsProcGet();
            }

            #endregion 判断是否调用自定义分页的存储过程调用这块去判断

            //非自定义分页的时候
            if (blnCheck == false)
            {
                try
                {
                    using System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection();
                    // The using declaration disposes the connection when the try block ends, also
                    // when an exception jumps to the catch. The explicit Close and Dispose below
                    // repeat that on success.
                    System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand();

                    sqlConn.ConnectionString = this.ConnectionString.ToString();
                    sqlConn.Open();
                    sqlCmd.Connection = sqlConn;
                    sqlCmd.CommandText = vContent.ToString();

                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(sqlCmd);
                    System.Data.DataSet ds = new System.Data.DataSet();
                    // Fill skips the first (iPageIndex - 1) * iPageSize rows and keeps at most
                    // iPageSize rows in a table named tb_name; page 3 of size 20 keeps rows 41 to
                    // 60. The skipped rows are still read and discarded by the adapter.
                    da.Fill(ds, (entity.iPageIndex - 1) * entity.iPageSize, entity.iPageSize, "tb_name");
                    entity.dt = ds.Tables[0];

                    sqlCmd.Dispose();
                    sqlConn.Close();
                    sqlConn.Dispose();

                    // The total comes from a separate COUNT query that ExecNumber builds from the
                    // same statement, run after this connection has closed.
                    entity.iRecordCount = ExecNumber(vContent);
                    // Rounds up: 45 records at 20 per page is 2.25, which gives 3 pages. Dividing
                    // by a double avoids integer division, which would give 2.
                    entity.iPageCount = (int)Math.Ceiling(entity.iRecordCount / (double)entity.iPageSize);

                    LastStatus = 0;
                }
                catch (Exception ex)
                {
                    // Unlike the procedure path, this path does not reset entity.dt or the counts
                    // on failure.
                    LogSqlError(ex, vContent);
                    LastStatus = -1;
                }
            }

            //如果是调用存储过程的时候
            if (blnCheck == true)
            {
                try
                {
                    # region 参数

                    // Values are assigned by position below: the statement, the order-by tail, the
                    // page index, the page size, and an output total.
                    SqlParameter[] vParameter = 
                    {
                        new SqlParameter("@fieldList",SqlDbType.VarChar),
                        new SqlParameter("@whereSQL",SqlDbType.VarChar),
                        new SqlParameter("@pageIndex",SqlDbType.Int),  
                        new SqlParameter("@pageSize",SqlDbType.Int),  
                        new SqlParameter("@pageCount",SqlDbType.Int)       
                    
                    };

                    string vOrderBy = "";

                    // Only the lowercase text "order by" is matched, and only its last occurrence.
                    // E.g. "select a from t order by a desc" gives vOrderBy " a desc" and vContent
                    // "select a from t", because the cut ends one character before the match and
                    // so drops the space.
                    int iPos = vContent.LastIndexOf("order by");
                    if (iPos > 0)
                    {
                        vOrderBy = vContent.Substring(iPos + 8);
                        vContent = vContent.Substring(0, iPos - 1);
                    }
                    #endregion

                    vParameter[0].Value = vContent;
                    // The order-by tail travels in the @whereSQL parameter.
                    vParameter[1].Value = vOrderBy;
                    vParameter[2].Value = entity.iPageIndex;
                    vParameter[3].Value = entity.iPageSize;
                    // Only @pageCount is an output, and its value is read back after the call as
                    // the total record count.
                    vParameter[4].Direction = ParameterDirection.Output;

                    // SqlHelper opens its own connection from the string; the first returned table
                    // is the page.
                    entity.dt = SqlHelper.ExecuteDataset(this.ConnectionString.ToString(), CommandType.StoredProcedure, "ustopRows", vParameter).Tables[0];

                    // If the procedure leaves the output unset, its text is empty and int.Parse
                    // throws into the catch below.
                    entity.iRecordCount = int.Parse(vParameter[4].Value.ToString());
                    entity.iPageCount = (int)Math.Ceiling(entity.iRecordCount / (double)entity.iPageSize);
                    LastStatus = 0;
                }
                catch (Exception ex)
                {
                    LogSqlError(ex, vContent);
                    // The procedure path clears entity.dt on failure, so callers can test it for
                    // null.
                    entity.dt = null;
                    LastStatus = -1;
                }
            }

            return LastStatus;
        }

        #endregion

        #region 记录数统计
        /// <summary>
        /// 统计语句的记录数
        /// </summary>
        /// <param name="vContent">分页语句</param>
        public int ExecNumber(string vContent)
        {
            #region "语句的封装防止单表和多表join"
            string vR;
            int iPos;
            // If there is text before the first lowercase "select" and the trimmed statement does
            // not start with select, that prefix is kept outside the wrapper. E.g. "set nocount
            // on; select a from t order by a" becomes "set nocount on;  Select Count(*) From
            // (select a from t ) As TempTable".
            if (vContent.IndexOf("select") > 0 && !vContent.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase))
            {
                iPos = vContent.IndexOf("select");
                vR = vContent.Substring(0, iPos);
                vContent = vContent.Substring(iPos, vContent.Length - iPos);
                // ORDER BY is removed because SQL Server rejects it inside a derived table without
                // TOP, and it does not change the count.
                vContent = CutOrderBy(vContent);
                vContent = "Select Count(*) From (" + vContent + ") As TempTable";
                vContent = vR + " " + vContent;
            }
            else
            {
                //去除排序
                vContent = CutOrderBy(vContent);
                // Statements that start with select, after any leading spaces, are wrapped whole.
                vContent = "Select Count(*) From (" + vContent + ") As TempTable";
            }
            #endregion 语句的封装防止单表和多表join

            object o = new object();
            ExecuteSQL(vContent, ref o);

            string strO = ToTrimmedString(o);
            // A NULL or empty scalar counts as 0.
            if (String.IsNullOrEmpty(strO))
            {
                strO = "0";
            }

            return Convert.ToInt32(strO);
        }
        #endregion

        /// <summary>
        /// 去除语句末尾的排序(不在括号内的最后一个 order by，不分大小写)
        /// </summary>
        internal static string CutOrderBy(string vContent)
        {
            // Unlike PaginationPage, this search ignores case.
            int iPos = vContent.LastIndexOf("order by", StringComparison.OrdinalIgnoreCase);
            // Split yields one more piece than there are separators, so equal piece counts mean
            // the text before the match has as many '(' as ')'. "select * from (select a from t
            // order by a) x" keeps its inner ORDER BY, while "select a from t Order By a" becomes
            // "select a from t ".
            if (iPos > 0 && vContent.Substring(0, iPos).Split('(').Length == vContent.Substring(0, iPos).Split(')').Length)
            {
                vContent = vContent.Substring(0, iPos);
            }
            return vContent;
        }

        #region SQL语句一系列

        #region "执行SQL语句"
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        public int ExecuteSQL(string vContent)
        {
            try
            {
                using System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection();
                // The using declaration disposes the connection even when an exception jumps to
                // the catch.
                System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand();
                sqlConn.ConnectionString = this.ConnectionString.ToString();
                sqlConn.Open();
                sqlCmd.Connection = sqlConn;
                sqlCmd.CommandText = vContent.ToString();
                // Runs as a non-query; the affected row count is discarded and only success or
                // failure is reported.
                sqlCmd.ExecuteNonQuery();
                sqlCmd.Dispose();
                sqlConn.Close();
                sqlConn.Dispose();

                LastStatus = 0;

            }
            catch (Exception ex)
            {
                LogSqlError(ex, vContent);
                LastStatus = -1;
            }
            return LastStatus;
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        public int ExecuteSQL(string vContent, ref object vReturn)
        {
            try
            {
                using System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection();
                System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand();

                sqlConn.ConnectionString = this.ConnectionString.ToString();
                sqlConn.Open();
                sqlCmd.Connection = sqlConn;
                sqlCmd.CommandText = vContent.ToString();
                // Gets the first column of the first row, or null when there are no rows. On
                // failure vReturn keeps the caller's value.
                vReturn = sqlCmd.ExecuteScalar();
                sqlCmd.Dispose();
                sqlConn.Close();
                sqlConn.Dispose();

                LastStatus = 0;
            }
            catch (Exception ex)
            {
                LogSqlError(ex, vContent);
                LastStatus = -1;
            }
            return LastStatus;
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        public int ExecuteSQL(string vContent, ref DataTable vDataTable)
        {
            DataSet dsReturn = new DataSet();
            // Reuses the DataSet overload. vDataTable is replaced with the first table only on
            // success; otherwise it keeps its value.
            LastStatus = ExecuteSQL(vContent, ref dsReturn);
            if (LastStatus == 0)
            {
                vDataTable = dsReturn.Tables[0];
            }
            return LastStatus;
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        public int ExecuteSQL(string vContent, ref DataSet vDataSet)
        {
            try
            {
                using System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection();
                System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand();
                sqlConn.ConnectionString = this.ConnectionString.ToString();
                sqlConn.Open();
                sqlCmd.Connection = sqlConn;
                sqlCmd.CommandText = vContent.ToString();

                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(sqlCmd);
                // Fill adds one table per result set to the caller's DataSet, so a batch of
                // several selects yields several tables.
                da.Fill(vDataSet);
                sqlCmd.Dispose();
                sqlConn.Close();
                sqlConn.Dispose();

                LastStatus = 0;
            }
            catch (Exception ex)
            {
                LogSqlError(ex, vContent);
                LastStatus = -1;
            }
            return LastStatus;
        }


        #endregion

        #region "ExecuteSQL"
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        public int ExecuteSQL(string vContent, bool vIs)
        {
            // vIs is not read; the call behaves exactly like the single-argument overload.
            return ExecuteSQL(vContent);
        }
        #endregion

        #region "多条语句执行"
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        public int ExecuteSQL(List<string> sqlContent)
        {
            int iResult = 0;
            // Statements run one by one on separate connections, and a failure does not stop the
            // loop. Earlier statements therefore stay applied when a later one fails, and the
            // result is -1 if any failed.
            foreach (string sql in sqlContent)
            {
                if (ExecuteSQL(sql) != 0)
                {
                    iResult = -1;
                }
            }
            return iResult;
        }
        #endregion

        #region "带参数的语句操作"
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        public int ExecuteSQL(string vContent, DbParameter[] vDbParameterArray)
        {
            try
            {
                using System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection();
                System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand();
                sqlConn.ConnectionString = this.ConnectionString.ToString();
                sqlConn.Open();
                sqlCmd.Connection = sqlConn;
                sqlCmd.CommandText = vContent.ToString();

                System.Data.SqlClient.SqlParameter vParameter;
                // Each element must be an SqlParameter. Any other DbParameter type, or a null
                // array, throws here, and the catch turns that into -1.
                foreach (SqlParameter param in vDbParameterArray)
                {
                    vParameter = param;
                    sqlCmd.Parameters.Add(vParameter);
                }

                sqlCmd.ExecuteNonQuery();
                sqlCmd.Dispose();
                sqlConn.Close();
                sqlConn.Dispose();

                LastStatus = 0;
            }
            catch (Exception ex)
            {
                LogSqlError(ex, vContent);
                LastStatus = -1;
            }
            return LastStatus;
        }

        #endregion

        #region "获取对象的str值"
        /// <summary>
        /// 获取对象的str值
        /// </summary>
        public string ToTrimmedString(object o)
        {
            // Null and DBNull both become an empty string, so callers cannot tell them apart from
            // a real empty value.
            if (o == null)
            {
                return "";
            }
            else if (Convert.IsDBNull(o))
            {
                return "";
            }
            return o.ToString().Trim();


        }
        #endregion

        #region "直接执行SQL语句并提取相应的值"
        /// <summary>
        /// 执行SQL并获取值，一般用于唯一性查询
        /// </summary>
        public string ExecuteSQLScalar(string vContent)
        {
            object o = new object();
            // Starting from an empty string means a failed call returns "" through
            // ToTrimmedString.
            o = "";
            try
            {
                using System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection();
                System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand();

                sqlConn.ConnectionString = this.ConnectionString.ToString();
                sqlConn.Open();
                sqlCmd.Connection = sqlConn;
                sqlCmd.CommandText = vContent.ToString();
                o = sqlCmd.ExecuteScalar();

                sqlCmd.Dispose();
                sqlConn.Close();
                sqlConn.Dispose();

                LastStatus = 0;
            }
            catch (Exception ex)
            {
                // This path logs without the SQL text and leaves LastStatus as it was; the method
                // then returns "".
                LogError(ex);
            }
            return ToTrimmedString(o);

        }
        #endregion 直接执行SQL语句并提取相应的值
        #endregion  "SQL语句一系列"


        #region "保存错误日志"
        /// <summary>
        /// 错误记录文本
        /// </summary>
        public void LogError(Exception ex)
        {
            FileError.FileWriteErrorInfo(ex);
        }
        /// <summary>
        /// 错误记录文本
        /// </summary>
        public void LogSqlError(Exception ex, string e)
        {
            // Passes the failing SQL text along with the exception, so the log shows the
            // statement.
            FileError.FileWriteErrorInfo(ex, e);
        }
        #endregion "保存错误日志"

        #region 返回的参数的类型的非常关键
        public DbType GetSqlDbType(string vDbType)
        {
            SqlDbType iDbType = SqlDbType.Text;
            // Maps the first letter of an entity property name: i to Int, d to DateTime, f to
            // Float, and s, c or any other letter to Text.
            switch (vDbType)
            {
                case "i":
                    iDbType = SqlDbType.Int;
                    break;
                case "s": //varchar
                    iDbType = SqlDbType.Text;
                    break;
                case "d":
                    iDbType = SqlDbType.DateTime;
                    break;
                case "f":
                    iDbType = SqlDbType.Float;
                    break;
                case "c":
                    iDbType = SqlDbType.Text;
                    break;
                default:
                    iDbType = SqlDbType.Text;
                    break;
            }
            // The SqlDbType value is converted by its number to fit the DbType return type.
            DbType Type = (DbType)iDbType;

            return Type;
        }
        #endregion

        #region 提供两个重载

        #region 新增对象
        /// <summary>
        /// 新增对象
        /// </summary>
        /// <param name="entity">要新增的对象，可为空对象，但不能为空指针。</param>
        /// <param name="vGuid">未使用</param>
        /// <returns>0:成功 1:失败 -1:执行出现异常</returns>
        public int AddByEntity(object entity, ref string vGuid)
        {
            #region "数据转化"

            //反射函数添加参数
            PropertyInfo pi = entity.GetType().GetProperty("VRG_CRT_UMENO");
            // When the entity has a VRG_CRT_UMENO property, it is filled with the login from
            // GetCookieValue before the insert is built, so that value is saved with the row.
            if (null != pi)
            {
                entity.GetType().GetProperty("VRG_CRT_UMENO").SetValue(entity, GetCookieValue(), null);
            }

            #endregion

            #region "构建增加的语句"


            Type info = entity.GetType();
            String sql = @"Insert Into {0}({1}) Values ({2})";
            String txt = String.Empty;
            String fl = String.Empty;
            List<SqlParameter> paramList = new List<SqlParameter>();

            for (int i = 0; i < info.GetProperties().Length; i++)
            {
                pi = info.GetProperties()[i];
                string fi = pi.Name.Substring(0, 1);
                string f = pi.Name.Substring(1);
                object o = pi.GetValue(entity, null);
                // Only properties with a non-null value become columns. A null property is left
                // out of the insert, so the database fills that column itself.
                if (null != o)
                {
                    txt = txt + String.Format(@",[{0}]", f);
                    fl = fl + String.Format(@",@{0}", f);
                    // The property's first letter is passed through GetSqlDbType when the
                    // parameter is created.
                    SqlParameter p = new SqlParameter(string.Format("@{0}", f), GetSqlDbType(fi));
                    p.Value = o;
                    paramList.Add(p);
                }
            }
            // Trimming the leading commas gives e.g. "Insert Into T([Name],[Age]) Values
            // (@Name,@Age)", where T is the type name.
            sql = string.Format(sql, info.Name, txt.Trim(','), fl.Trim(','));

            #endregion

            int iResult = 0;

            try
            {
                // ExecuteSQL catches its own exceptions, so a failed insert normally shows up here
                // as 1 rather than -1.
                iResult = ExecuteSQL(sql, paramList.ToArray()); //新增实体

                if (iResult == 0) //插入成功
                {
                    iResult = 0;
                }
                else
                {
                    iResult = 1;
                }
            }
            catch (Exception ex)
            {
                LogSqlError(ex, sql);
                iResult = -1;
            }
            return iResult;
        }
        #endregion

        /// <summary>
        /// 新增对象
        /// </summary>
        /// <param name="entity">要新增的对象，可为空对象，但不能为空指针。</param>
        /// <returns>0:成功 1:失败 -1:执行出现异常</returns>
        public int AddByEntity(object entity)
        {
            string vGuid = "";
            // vGuid only satisfies the ref parameter; AddByEntity never reads or writes it.
            return AddByEntity(entity, ref vGuid);
        }


        #region updateByEntity
        /// <summary>
        /// 更新方法
        /// </summary>
        public int UpdateByEntity(object entity, string sNo)
        {
            #region "数据转化"

            PropertyInfo ppi = entity.GetType().GetProperty("VRG_CRT_DTIME");
            if (null != ppi)
            {
                // When present, VRG_CRT_DTIME is set to the current local time as text.
                entity.GetType().GetProperty("VRG_CRT_DTIME").SetValue(entity, DateTime.Now.ToString(), null);
            }

            PropertyInfo pi = entity.GetType().GetProperty("VRG_MOD_UMENO");
            if (null != pi)
            {
                // When present, VRG_MOD_UMENO gets the login from GetCookieValue.
                entity.GetType().GetProperty("VRG_MOD_UMENO").SetValue(entity, GetCookieValue(), null);
            }

            #endregion

            #region "构建修改的语句"

            Type info = entity.GetType();
            String sql = @"Update {0} Set {1} Where {2}";
            String txt = String.Empty;
            String tl = String.Empty;
            SqlParameter wParam = null;
            List<SqlParameter> paramList = new List<SqlParameter>();

            for (int i = 0; i < info.GetProperties().Length; i++)
            {
                pi = info.GetProperties()[i];
                string fi = pi.Name.Substring(0, 1);
                string f = pi.Name.Substring(1);
                object o = pi.GetValue(entity, null);
                if (null != o)
                {
                    // sNo is the full property name, including its prefix letter. That property
                    // becomes the WHERE parameter and is kept out of the SET list.
                    if (pi.Name.Equals(sNo)) //参数化赋值
                    {
                        wParam = new SqlParameter(string.Format("@{0}", f), GetSqlDbType(fi));
                        wParam.Value = o;
                    }
                    else
                    {
                        tl = tl + String.Format(@",[{0}] = @{0}", f);
                        SqlParameter p = new SqlParameter(string.Format("@{0}", f), GetSqlDbType(fi));
                        p.Value = o;
                        paramList.Add(p);
                    }
                }

            }
            // The WHERE column drops sNo's first letter, e.g. sNo "sId" gives "[Id]=@Id". The key
            // parameter only exists if that property's value was non-null.
            txt = "[" + sNo.Substring(1) + "]=@" + sNo.Substring(1);
            paramList.Add(wParam);
            // E.g. "Update T Set [Name] = @Name Where [Id]=@Id", where T is the type name; every
            // other non-null property is written.
            sql = string.Format(sql, info.Name, tl.Trim(','), txt);

            #endregion

            int iResult = 0;

            try
            {
                // As with inserts, ExecuteSQL catches its own exceptions, so a failure normally
                // yields 1 here.
                iResult = ExecuteSQL(sql, paramList.ToArray()); //更新实体

                if (iResult == 0) //更新成功
                {
                    iResult = 0;
                }
                else
                {
                    iResult = 1;
                }
            }
            catch (Exception ex)
            {
                LogSqlError(ex, sql);
                iResult = -1;
            }
            return iResult;
        }
        #endregion

        #region "获取当前用户是谁"
        /// <summary>
        /// 获取当前用户是谁
        /// </summary>
        public string GetCookieValue()
        {
            string vLogin = "";

            // Gets the HttpContext through UsMapPath.UsCurrent(). If the ChtIdrA cookie is
            // present, its LgnIdrA subkey is returned; otherwise the result is an empty string.
            HttpContext ctx = UsMapPath.UsCurrent();
            if (ctx.Request.Cookies["ChtIdrA"] != null)
            {
                vLogin = ctx.Request.Cookies["ChtIdrA"]["LgnIdrA"].ToString();
            }

            return vLogin;
        }

        #endregion 获取当前用户是谁

        #endregion 常规代码的维护
    }



    #endregion
}
