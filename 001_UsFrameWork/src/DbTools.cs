/*
 * Wraps a DataAccess.SqlDatabase so that plain SQL, paging and counting calls pass straight
 * through to it, while entity objects are mapped to rows by reflection. The table is the class
 * name, the columns are same-named string or value-type properties, and the default key is iID.
 * Entity reads run a parameterized select through a private ExecuteSQL that opens its own
 * SqlConnection, then copy the first row into the object with DataRowToEntity. Inserts and updates
 * build parameter lists from non-null properties and send them through db; updates first stamp
 * sUpdateBy with the logged-in user. The connection string is read once from appSettings and
 * shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;
using DataAccess;

namespace Us.FrameWork
{
    /// <summary>
    /// 数据库操作类（SQL Server）
    /// SQL的执行、分页、统计交给 DataAccess.SqlDatabase；实体的读写按属性名=字段名、表名=实体类名、主键 iID
    /// </summary>
    public class DbTools : IDbTools
    {
        #region 属性变量
        /// <summary>
        /// 数据库类型：SQL Server
        /// </summary>
        public const string Db_SqlServer = "0";
        /// <summary>
        /// 数据库类型：Oracle
        /// </summary>
        public const string Db_Oracle = "1";

        /// <summary>
        /// 数据库类型一览
        /// </summary>
        public class Types
        {
            public const string MSSQL = Db_SqlServer;
        }

        /// <summary>
        /// 当前数据库类型
        /// </summary>
        public static string DbType = Db_SqlServer;
        /// <summary>
        /// 连接字符串（Web.config appSettings ConnectionString）
        /// </summary>
        public static string ConnectString;

        /// <summary>
        /// 实体主键属性名（自增列）
        /// </summary>
        private const string sKeyName = "iID";

        /// <summary>
        /// Each instance builds its own SqlDatabase in the instance constructor, and every
        /// pass-through method uses it; the private parameterized query opens a separate
        /// SqlConnection instead.
        /// </summary>
        private SqlDatabase db;
        #endregion

        #region 构造函数
        static DbTools()
        {
            // The key must exist: a missing one makes ToString throw here, the type initializer
            // fails, and every later use of DbTools throws TypeInitializationException.
            ConnectString = ConfigurationManager.AppSettings["ConnectionString"].ToString();
        }

        public DbTools()
        {
            db = new SqlDatabase(ConnectString);
        }
        #endregion

        #region Is一系列
        /// <summary>
        /// 获取程序是否调用Proc的方法（分页）
        /// </summary>
        public bool UsIsProcGet() { return db.UsIsProcGet(); }
        /// <summary>
        /// 设置是否调用Proc的方法（分页）
        /// </summary>
        public void UsIsProcSet(bool isProc) { db.UsIsProcSet(isProc); }
        #endregion

        #region 分页、统计、SQL语句一系列
        /// <summary>
        /// 常规分页查询
        /// </summary>
        public int PaginationPage(string sSQL, ref PaginationPage entity) { return db.PaginationPage(sSQL, ref entity); }

        /// <summary>
        /// 统计语句的记录数
        /// </summary>
        public int ExecNumber(string sSQL) { return db.ExecNumber(sSQL); }

        /// <summary>
        /// 执行SQL 仅增删改功能
        /// </summary>
        public int ExecuteSQL(string sSQL) { return db.ExecuteSQL(sSQL); }

        /// <summary>
        /// 执行SQL 返回指定值
        /// </summary>
        public int ExecuteSQL(string sSQL, ref object oObj) { return db.ExecuteSQL(sSQL, ref oObj); }

        /// <summary>
        /// 执行SQL 返回表集
        /// </summary>
        public int ExecuteSQL(string sSQL, ref DataTable dt) { return db.ExecuteSQL(sSQL, ref dt); }

        /// <summary>
        /// 执行SQL 返回数据集
        /// </summary>
        public int ExecuteSQL(string sSQL, ref DataSet ds) { return db.ExecuteSQL(sSQL, ref ds); }

        public int ExecuteSQL(string sSQL, bool tran) { return db.ExecuteSQL(sSQL, tran); }

        public int ExecuteSQL(List<string> sSQL) { return db.ExecuteSQL(sSQL); }

        /// <summary>
        /// 执行带参数的SQL
        /// </summary>
        public int ExecuteSQL(string sSQL, DbParameter[] para) { return db.ExecuteSQL(sSQL, para); }

        /// <summary>
        /// 执行SQLScalar
        /// </summary>
        public string ExecuteSQLScalar(string sSQL) { return db.ExecuteSQLScalar(sSQL); }

        /// <summary>
        /// 根据前缀获取System.Data.DbType
        /// </summary>
        public System.Data.DbType GetSqlDbType(string sPreFix) { return db.GetSqlDbType(sPreFix); }

        /// <summary>
        /// 执行带参数的查询 返回表集
        /// </summary>
        private int ExecuteSQL(string sSQL, DbParameter[] para, ref DataTable dt)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectString))
                using (SqlCommand cmd = new SqlCommand(sSQL, conn))
                {
                    // A null para throws here and ends in the catch, so the method returns -1.
                    foreach (DbParameter p in para) cmd.Parameters.Add(p);
                    DataTable dtReturn = new DataTable();
                    // Fill opens and closes the connection itself, so no explicit Open is needed.
                    new SqlDataAdapter(cmd).Fill(dtReturn);
                    // dt is replaced only after Fill succeeds; on failure the caller's table stays
                    // as it was passed in.
                    dt = dtReturn;
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Errors go to db's log together with the SQL text and come back as -1, never
                // rethrown; 0 means success even when no row was found.
                db.LogSqlError(ex, sSQL);
                return -1;
            }
        }
        #endregion

        #region 工具
        /// <summary>
        /// 判是否DbNull，返回去空格的字符串
        /// </summary>
        public string UsToolsIsDBNull(object o) { return db.ToTrimmedString(o); }

        /// <summary>
        /// 去除SQL中的危险字符（' ; --）
        /// </summary>
        public string UsToolsBadChar(string s)
        {
            if (s == null) return "";
            // The removals run in this order, so a quote between hyphens can join them: "-'-"
            // becomes "--" and then "", and "a'b;--c" becomes "abc".
            return s.Replace("'", "").Replace(";", "").Replace("--", "");
        }

        /// <summary>
        /// 去除SQL中的危险字符（同 UsToolsBadChar）
        /// </summary>
        public string UsToolsBadChar2015(string s) { return UsToolsBadChar(s); }

        /// <summary>
        /// 日期条件片段：sField + sOpr + '日期'
        /// </summary>
        public string DBCreateSQLDatePara(string sField, string sDate, string sOpr)
        {
            // Only sDate has its quotes doubled; sField and sOpr go in as given. Example: ("f",
            // "a'b", ">=") yields " f >= 'a''b' ", and a null date yields empty quotes.
            return " " + sField + " " + sOpr + " '" + (sDate ?? "").Replace("'", "''") + "' ";
        }
        #endregion

        #region 实体一系列
        /// <summary>
        /// 可映射为字段的属性：可读写、非索引器、字符串或值类型
        /// </summary>
        private static bool IsColumn(PropertyInfo p)
        {
            // Nullable<T> counts as a value type, so int? and DateTime? properties map; arrays,
            // class-typed properties, properties that are not both readable and writable, and
            // indexers are skipped.
            return p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                && (p.PropertyType == typeof(string) || p.PropertyType.IsValueType);
        }

        /// <summary>
        /// 数据行转实体：同名字段赋给同名属性
        /// </summary>
        public object DataRowToEntity(DataRow dr, object entity)
        {
            foreach (PropertyInfo p in entity.GetType().GetProperties())
            {
                // Properties with no same-named column are left untouched.
                if (!IsColumn(p) || !dr.Table.Columns.Contains(p.Name)) continue;
                // A failed conversion is swallowed, which leaves that property unchanged while the
                // loop goes on with the rest.
                try
                {
                    // String properties take db.ToTrimmedString of the cell even when it is
                    // DBNull; other types keep their current value on DBNull, and Nullable targets
                    // convert to their underlying type, so a decimal 5 put into an int? becomes 5.
                    if (p.PropertyType == typeof(string))
                        p.SetValue(entity, UsToolsIsDBNull(dr[p.Name]), null);
                    else if (!Convert.IsDBNull(dr[p.Name]))
                        p.SetValue(entity, Convert.ChangeType(dr[p.Name], Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType), null);
                }
                catch (Exception)
                {
                }
            }
            return entity;
        }

        /// <summary>
        /// 获取实体：按主键 iID 读取表（实体类名）的一行
        /// </summary>
        public object GetEntityByEntity(object entity)
        {
            Type t = entity.GetType();
            PropertyInfo pKey = t.GetProperty(sKeyName);
            // Without an iID property the parameter is DBNull, and "iID = NULL" matches no row
            // under SQL Server's usual null comparison, so the entity comes back unchanged.
            object oKey = pKey == null ? null : pKey.GetValue(entity, null);
            string sSQL = "select * from " + t.Name + " where " + sKeyName + "=@" + sKeyName;
            DataTable dt = new DataTable();
            // Only the first row is used; when the query fails or finds nothing, the same entity
            // is returned as it was passed, so not-found is not signalled.
            if (ExecuteSQL(sSQL, new DbParameter[] { new SqlParameter("@" + sKeyName, oKey ?? DBNull.Value) }, ref dt) == 0 && dt.Rows.Count > 0)
            {
                entity = DataRowToEntity(dt.Rows[0], entity);
            }
            return entity;
        }

        /// <summary>
        /// 获取实体：用给定的SQL读取首行
        /// </summary>
        public object GetEntityByEntity(object entity, string sSQL)
        {
            DataTable dt = new DataTable();
            // This runs through db without parameters, so any values must already be inside sSQL;
            // only the first row is mapped.
            if (ExecuteSQL(sSQL, ref dt) == 0 && dt != null && dt.Rows.Count > 0)
            {
                entity = DataRowToEntity(dt.Rows[0], entity);
            }
            return entity;
        }

        /// <summary>
        /// 添加:根据实体对象（非null的属性写入同名字段）
        /// </summary>
        /// <param name="IDENTITY">未使用</param>
        /// <returns>0:成功 1:失败</returns>
        public int AddByEntity(object entity, ref string IDENTITY)
        {
            Type t = entity.GetType();
            string T_Fields = string.Empty;     //待插字段
            string T_Values = string.Empty;     //待插值
            List<DbParameter> lstPara = new List<DbParameter>();
            foreach (PropertyInfo p in t.GetProperties())
            {
                if (!IsColumn(p)) continue;
                object oValue = p.GetValue(entity, null);
                // Null values are skipped so those columns take their database defaults; a
                // Nullable with no value boxes to null and is skipped too, while a plain int 0 is
                // written.
                if (null == oValue) continue;
                T_Fields += "," + p.Name;
                T_Values += ",@" + p.Name;
                lstPara.Add(new SqlParameter("@" + p.Name, oValue));
            }
            // Example: class T with sName="a", iAge=3 and sNote=null gives "insert into T
            // (sName,iAge) values (@sName,@iAge)"; Trim(',') removes the leading comma that each
            // append adds.
            string sSQL = "insert into " + t.Name + " (" + T_Fields.Trim(',') + ") values (" + T_Values.Trim(',') + ")";
            // Any result from db other than 0, including -1, maps to 1.
            return ExecuteSQL(sSQL, lstPara.ToArray()) == 0 ? 0 : 1;
        }

        /// <summary>
        /// 添加:根据实体对象
        /// </summary>
        public int AddByEntity(object entity)
        {
            string IDENTITY = "";
            return AddByEntity(entity, ref IDENTITY);
        }

        /// <summary>
        /// 编辑:根据实体对象（非null的属性写入同名字段），条件为主键属性
        /// </summary>
        /// <param name="sPrimaryKeyName">主键属性名</param>
        /// <returns>0:成功 1:失败</returns>
        public int UpdateByEntity(object entity, string sPrimaryKeyName)
        {
            // This runs before the reflection loop, so an sUpdateBy filled in here is read below
            // and goes into the SET list.
            SetUser(entity, "sUpdateBy");
            Type t = entity.GetType();
            string T_FieldsSet = string.Empty;             //待编辑字段
            object oKey = null;                            //主键值
            List<DbParameter> lstPara = new List<DbParameter>();
            foreach (PropertyInfo p in t.GetProperties())
            {
                if (!IsColumn(p)) continue;
                object oValue = p.GetValue(entity, null);
                // The key is matched by its exact, case-sensitive name; its value goes only into
                // the WHERE clause, never into SET.
                if (p.Name.Equals(sPrimaryKeyName))
                {
                    oKey = oValue;
                    continue;
                }
                if (null == oValue) continue;
                T_FieldsSet += "," + p.Name + "=@" + p.Name;
                lstPara.Add(new SqlParameter("@" + p.Name, oValue));
            }
            // If no property matched the key name, oKey stays null and the WHERE clause compares
            // against DBNull.
            lstPara.Add(new SqlParameter("@" + sPrimaryKeyName, oKey ?? DBNull.Value));
            // Example: key iID with iID=7, sName="b" and sUpdateBy filled from the login gives
            // "update T set sName=@sName,sUpdateBy=@sUpdateBy where iID=@iID".
            string sSQL = "update " + t.Name + " set " + T_FieldsSet.Trim(',') + " where " + sPrimaryKeyName + "=@" + sPrimaryKeyName;
            return ExecuteSQL(sSQL, lstPara.ToArray()) == 0 ? 0 : 1;
        }

        /// <summary>
        /// 信息修改人（sName 属性未赋值时）记为登录用户，如 DataAccess 的实体编辑记 pUpdate_User
        /// </summary>
        private static void SetUser(object entity, string sName)
        {
            PropertyInfo p = entity.GetType().GetProperty(sName);
            System.Web.HttpContext c = System.Web.HttpContext.Current;
            // Returns without change when the property is missing, is not a string or is already
            // set, or when there is no current HttpContext, as happens outside a web request.
            if (p == null || p.PropertyType != typeof(string) || p.GetValue(entity, null) != null || c == null) return;
            TB_LoginUserInfo user = UserBasePage.UsReadLoginCookies(c.Request);
            // When no login user is read, the property stays null.
            if (user != null) p.SetValue(entity, user.sUserID, null);
        }

        /// <summary>
        /// 编辑:根据实体对象，主键 iID
        /// </summary>
        public int UpdateByEntity(object entity)
        {
            return UpdateByEntity(entity, sKeyName);
        }
        #endregion
    }
}
