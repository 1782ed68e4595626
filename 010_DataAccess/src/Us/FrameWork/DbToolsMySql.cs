/*
 * Runs SQL over ODBC against the database named by the "UsConf" app setting, and builds INSERT and
 * UPDATE statements from entity objects by reflection. Each execute method opens its own
 * connection, runs one command and closes it, so no connection or transaction spans two calls.
 * Failures are caught, passed to UsErrorLog and reported as -1, and the status is also kept in the
 * shared intReturn field. PaginationPage fills one page and then calls ExecNumber, which wraps the
 * same query in a count. AddByEntity and UpdateByEntity first stamp audit properties from the
 * request cookie, then read each property's first letter as a type prefix and the rest of its name
 * as the column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using System.Configuration;
using System.Data.Odbc;
using System.Data.Common;

namespace Us.FrameWork
{
    public class DbToolsMySql : IDbTools
    {

        /// <summary>
        /// Static, so every instance shares one connection string; both the static and the instance
        /// constructor load it from the same setting. If "UsConf" is absent, AppSettings returns
        /// null and ToString throws.
        /// </summary>
        public static string ConnectString;
        /// <summary>
        /// Status of the most recent call on this instance: 0 for success, -1 for failure.
        /// AddByEntity and UpdateByEntity declare a local of the same name, so they do not change
        /// this field.
        /// </summary>
        public int intReturn;
        /// <summary>
        /// Only read and written through UsIsProcGet and UsIsProcSet; none of the execute methods
        /// in this class consult it.
        /// </summary>
        public bool UsProcSQL;

        static DbToolsMySql()
        {
            ConnectString = System.Configuration.ConfigurationManager.AppSettings["UsConf"].ToString();
        }

        public DbToolsMySql()
        {
            intReturn = 0;
            UsProcSQL = true;   //预处理SQL
            string pFile = UsMapPath.UsPath("/Config/UsConfig.ini");
            string connectString = System.Configuration.ConfigurationManager.AppSettings["UsConf"].ToString();
            ConnectString = connectString;
        }

        /// <summary> 是否为存储过程
        /// 
        /// </summary>
        public bool UsIsProcGet() { return UsProcSQL; }
        public void UsIsProcSet(bool isProc) { UsProcSQL = isProc; }

        /// <summary>
        /// 常规分页查询
        /// </summary>
        /// <param name="sSql"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int PaginationPage(string sSql, ref PaginationPage entity)
        {
            // The page index is 1-based, and the page rows and the total count come from two
            // separate connections.
            try
            {
                using System.Data.Odbc.OdbcConnection objConn = new System.Data.Odbc.OdbcConnection();
                System.Data.Odbc.OdbcCommand objCommand = new System.Data.Odbc.OdbcCommand();

                objConn.ConnectionString = ConnectString.ToString();
                objConn.Open();
                objCommand.Connection = objConn;
                objCommand.CommandText = sSql.ToString();
                
                System.Data.Odbc.OdbcDataAdapter objDataAdapter = new System.Data.Odbc.OdbcDataAdapter(objCommand);

                DataSet objDataSet = new DataSet();
                // The start row is (iPageIndex - 1) * iPageSize. Page 3 with size 20 skips 60 rows
                // and keeps up to 20, and the adapter reads and discards the rows it skips. Page
                // index 0 gives a negative start, which Fill rejects, so the call lands in the
                // catch and returns -1.
                objDataAdapter.Fill(objDataSet, (entity.iPageIndex - 1) * entity.iPageSize, entity.iPageSize, "t");

                // Tables[0] is the "t" table that Fill just created.
                entity.dt = objDataSet.Tables[0];

                objCommand.Dispose();
                objConn.Close();
                objConn.Dispose();

                // If the count query fails, oObj stays a plain object and Convert.ToInt32 throws,
                // so the call ends in this catch with -1 even though entity.dt is already set.
                entity.iRecordCount = ExecNumber(sSql);
                intReturn = 0;
            }catch(Exception ex) 
            {
                UsErrorLog(ex);
                intReturn = -1;
            }
            return intReturn;
        }
        public int ExecNumber(string sSQL)
        {
            // Matches only lowercase "order by", takes its last occurrence, and ignores it at
            // index 0. For "select * from a order by id", iV is 16 and Substring(0, 15) gives
            // "select * from a", which also drops the character just before the clause.
            int iV = sSQL.LastIndexOf("order by");
            if (iV > 0)
            {
                sSQL = sSQL.Substring(0, iV - 1);
            }
            // MySQL requires an alias on a derived table, hence "as t". The example above becomes
            // "select count(1) from ( select * from a ) as t".
            sSQL = "select count(1) from ( " + sSQL + " ) as t";
            object oObj = new object();
            ExecuteSQL(sSQL, ref oObj);
            return Convert.ToInt32(oObj);
        }

        /// <summary>
        /// 执行SQL 仅增删改功能
        /// </summary>
        public int ExecuteSQL(string sSQL)
        {
            // The cleanup lines after ExecuteNonQuery run only on success; the using declaration
            // still disposes the connection when an exception leaves the block.
            try
            {
                using System.Data.Odbc.OdbcConnection obj = new System.Data.Odbc.OdbcConnection();
                System.Data.Odbc.OdbcCommand cmd = new System.Data.Odbc.OdbcCommand();

                obj.ConnectionString = ConnectString.ToString();
                obj.Open();
                cmd.Connection = obj;
                cmd.CommandText = sSQL.ToString();
                cmd.ExecuteNonQuery();

                cmd.Dispose();
                obj.Close();
                obj.Dispose();
                intReturn = 0;
            }
            catch (Exception ex)
            {
                UsErrorLog(ex);
                intReturn = -1;
            }
            return intReturn;
        }

        //执行SQL 返回指定值
        public int ExecuteSQL(string sSQL, ref object oObj)
        {
            try
            {
                using System.Data.Odbc.OdbcConnection obj = new System.Data.Odbc.OdbcConnection();
                System.Data.Odbc.OdbcCommand cmd = new System.Data.Odbc.OdbcCommand();

                obj.ConnectionString = ConnectString.ToString();
                obj.Open();
                cmd.Connection = obj;
                cmd.CommandText = sSQL.ToString();
                // ExecuteScalar returns the first column of the first row, or null when there are
                // no rows. On failure oObj keeps whatever value the caller passed in.
                oObj = cmd.ExecuteScalar();

                cmd.Dispose();
                obj.Close();
                obj.Dispose();
                intReturn = 0;
            }
            catch (Exception ex)
            {
                UsErrorLog(ex);
                intReturn = -1;
            }
            return intReturn;
        }

        //执行SQL 返回表集
        public int ExecuteSQL(string sSQL, ref DataTable dt)
        {
            // Delegates to the DataSet overload, so the connection handling and error logging
            // happen there.
            DataSet ds = new DataSet();
            intReturn = ExecuteSQL(sSQL, ref ds);
            if (intReturn == 0)
            {
                // dt is assigned only on success, so after a failure the caller's table is left as
                // it was.
                dt = ds.Tables[0];
            }
            return intReturn;
        }

        //执行SQL 返回数据集
        public int ExecuteSQL(string sSQL, ref DataSet ds)
        {
            try
            {
                using System.Data.Odbc.OdbcConnection obj = new System.Data.Odbc.OdbcConnection();
                System.Data.Odbc.OdbcCommand cmd = new System.Data.Odbc.OdbcCommand();

                obj.ConnectionString = ConnectString.ToString();
                obj.Open();
                cmd.Connection = obj;
                cmd.CommandText = sSQL.ToString();
                System.Data.Odbc.OdbcDataAdapter sda = new System.Data.Odbc.OdbcDataAdapter(cmd);
                // Fill adds tables to the caller's DataSet, one for each result set the command
                // returns.
                sda.Fill(ds);
                cmd.Dispose();
                obj.Close();
                obj.Dispose();
                intReturn = 0;
            }
            catch (Exception ex)
            {
                UsErrorLog(ex);
                intReturn = -1;
            }
            return intReturn;
        }

        public int ExecuteSQL(string sSQL, bool tran)
        {
            return ExecuteSQL(sSQL);
        }
        public int ExecuteSQL(List<string> sSQL)
        {
            // Each statement runs on its own connection. A failure does not stop the later ones,
            // and earlier ones stay applied. An empty list returns 0.
            int iResult = 0;
            foreach(string sql in sSQL){
                // Any single failure makes the overall result -1, but the result does not say
                // which statement failed.
                if (ExecuteSQL(sql) != 0) iResult = -1;
            }
            return iResult;
        }
        
        public int ExecuteSQL(string sSQL, System.Data.Common.DbParameter[] para)
        {
            try
            {
                using System.Data.Odbc.OdbcConnection obj = new System.Data.Odbc.OdbcConnection();
                System.Data.Odbc.OdbcCommand cmd = new System.Data.Odbc.OdbcCommand();

                obj.ConnectionString = ConnectString.ToString();
                obj.Open();
                cmd.Connection = obj;
                cmd.CommandText = sSQL.ToString();

                // Each element must be an OdbcParameter, or the foreach cast throws. A null array
                // also throws; both cases are caught below and return -1.
                foreach (System.Data.Odbc.OdbcParameter p in para) cmd.Parameters.Add(p);

                cmd.ExecuteNonQuery();

                cmd.Dispose();
                obj.Close();
                obj.Dispose();
                intReturn = 0;
            }
            catch (Exception ex)
            {
                UsErrorLog(ex);
                intReturn = -1;
            }
            return intReturn;
        }

        //判是否DbNull
        public String UsToolsIsDBNull(Object o)
        {
            // Null and DBNull both become "", so callers cannot tell a missing value from an empty
            // string. Any other value is converted to text and trimmed.
            if (o == null) return "";
            else if (System.Convert.IsDBNull(o)) return "";
            else return o.ToString().Trim();
        }

        //执行SQLScalar
        public string ExecuteSQLScalar(string sSQL)
        {
            // Starting from "" means an exception before ExecuteScalar still returns "".
            Object obj = new Object();
            obj = "";
            try
            {
                using System.Data.Odbc.OdbcConnection conn = new System.Data.Odbc.OdbcConnection();
                System.Data.Odbc.OdbcCommand cmd = new System.Data.Odbc.OdbcCommand();

                conn.ConnectionString = ConnectString.ToString();
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = sSQL.ToString();
                obj = cmd.ExecuteScalar();

                cmd.Dispose();
                conn.Close();
                conn.Dispose();
                intReturn = 0;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this path does not set intReturn to -1. Failure shows
                // only as an empty result and a log entry, and intReturn keeps its previous value.
                UsErrorLog(ex);
            }
            return UsToolsIsDBNull(obj);
        }

        //错误日志
        public void UsErrorLog(Exception ex)
        {
            FileError.FileWriteErrorInfo(ex);
        }

        /// <summary>根据前缀获取System.Data.DbType
        /// 
        /// </summary>
        /// <param name="sPreFix"></param>
        /// <returns></returns>
        public System.Data.DbType GetSqlDbType(string sPreFix) {
            // The prefix is one case-sensitive character, with uppercase "D" for dates. Any prefix
            // not listed, like "r", falls back to Text.
            SqlDbType sqt = SqlDbType.Text;
            switch (sPreFix) {
                case "i" : sqt = SqlDbType.Int;
                    break;
                case "s" : sqt = SqlDbType.VarChar;
                    break;
                case "D" : sqt = SqlDbType.DateTime;
                    break;
                case "f" : sqt = SqlDbType.Float;
                    break;
                case "r" : sqt = SqlDbType.Text;
                    break;
                default  : sqt = SqlDbType.Text;
                    break;
            }
            return (DbType)sqt;
        }

        /// <summary>
        /// 添加:根据实体对象
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="IDENTITY"></param>
        /// <returns></returns>
        public int AddByEntity(Object entity , ref string IDENTITY)
        {
            //通用参数赋值
            PropertyInfo pCreatorName = entity.GetType().GetProperty("CreatorName");
            // Audit values are written onto the entity itself before the SQL is built, so the
            // caller's object keeps them. This happens outside the try, so a property whose type
            // does not accept a string throws to the caller.
            if (null != pCreatorName)
                entity.GetType().GetProperty("CreatorName").SetValue(entity, getUserID(), null);

            PropertyInfo pIsUnline = entity.GetType().GetProperty("IsUnline");
            if (null != pIsUnline)
                entity.GetType().GetProperty("IsUnline").SetValue(entity, "0", null);

            Type t = entity.GetType();
            string sSQL_Insert = @"insert into {0} ({1}) values ({2});";

            string T_Fields = string.Empty;     //待插字段
            string T_Values = string.Empty;     //待插值
            List<OdbcParameter> lstOdbc = new List<OdbcParameter>();
            // Property "sTitle" with value "abc" yields column Title and parameter @Title typed
            // from "s". Null properties are skipped, so they are left out of the insert.
            for (int i = 0; i < t.GetProperties().Length; i++)
            {
                PropertyInfo p = t.GetProperties()[i];
                string sPreFix = p.Name.Substring(0,1);
                string sName = p.Name.Substring(1);
                object oValue = p.GetValue(entity, null);

                if (null != oValue)
                {
                    T_Fields = T_Fields + "," + sName + "";
                    T_Values = T_Values + "," + "@" + sName + "";
                    OdbcParameter odbc = new OdbcParameter("@" + sName, GetSqlDbType(sPreFix));
                    odbc.Value = oValue;
                    lstOdbc.Add(odbc);
                }
            }
            // The table name is the class name. A class News with only sTitle set gives "insert
            // into News (Title) values (@Title);". Trim removes the leading comma that each
            // concatenation adds.
            sSQL_Insert = string.Format(sSQL_Insert, t.Name, T_Fields.Trim(','), T_Values.Trim(','));
            int intReturn = 0;
            try
            {
                // ExecuteSQL returns 0 or -1, and this maps it to 0 for success and 1 for failure.
                intReturn = this.ExecuteSQL(sSQL_Insert, lstOdbc.ToArray());
                if (intReturn == 0)
                    intReturn = 0;
                else intReturn = 1;
            }
            catch (Exception ex) { UsErrorLog(ex);  intReturn = -1; }
            return intReturn;
        }
        /// <summary>
        /// 添加:根据实体对象
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddByEntity(object entity)
        {
            // Convenience overload for callers that do not need the IDENTITY argument.
            string IDENTITY = "";
            return AddByEntity(entity, ref IDENTITY);
        }

        /// <summary>
        /// 编辑:根据实体对象
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="sPrimaryKeyName">主键名</param>
        /// <returns></returns>
        public int UpdateByEntity(object entity, string sPrimaryKeyName)
        {
            //通用参数赋值
            PropertyInfo pUpdateTime = entity.GetType().GetProperty("UpdateTime");
            // UpdateTime is stored as a string in the current culture's date format, so the
            // property must be a string.
            if (null != pUpdateTime)
                entity.GetType().GetProperty("UpdateTime").SetValue(entity, System.DateTime.Now.ToString(), null);

            PropertyInfo pUpdatorName = entity.GetType().GetProperty("UpdatorName");
            if (null != pUpdatorName)
                entity.GetType().GetProperty("UpdatorName").SetValue(entity, getUserID(), null);

            //2、拆分类型的变量
            Type t = entity.GetType();
            string sSQL_Update = @"UPDATE {0} SET {1} WHERE {2};";//{0}表名 {1}编辑字段 {2}编辑条件

            string T_FieldsSet = string.Empty;             //待编辑字段====================
            string T_FieldsWhere = string.Empty;           //编辑条件=====================
            OdbcParameter odbcSPriKey = null;         //主键变量======================
            List<OdbcParameter> lstOdbc = new List<OdbcParameter>();
            for (int i = 0; i < t.GetProperties().Length; i++)
            {
                PropertyInfo p = t.GetProperties()[i];
                string sPreFix = p.Name.Substring(0, 1);
                string sName = p.Name.Substring(1);
                object oValue = p.GetValue(entity, null);
                if (null != oValue)
                {
                    // sPrimaryKeyName is the full property name including its prefix, and the
                    // comparison is case-sensitive. The key property is kept out of the SET list.
                    if (p.Name.Equals(sPrimaryKeyName))
                    {
                        odbcSPriKey = new OdbcParameter("@" + sName, GetSqlDbType(sPreFix));
                        odbcSPriKey.Value = oValue;
                    }
                    else
                    {
                        T_FieldsSet = T_FieldsSet + "," + sName + "=@" + sName + "";     //编辑列拆分
                        OdbcParameter odbc = new OdbcParameter("@" + sName, GetSqlDbType(sPreFix));
                        odbc.Value = oValue;
                        lstOdbc.Add(odbc);
                    }
                }
            }
            // For "iID" this appends ",ID=@ID", and the Trim below removes the leading comma.
            T_FieldsWhere = T_FieldsWhere + "," + sPrimaryKeyName.Substring(1) + "=@" + sPrimaryKeyName.Substring(1);     //编辑条件拆分
            // The key parameter is added last, matching its placeholder in the WHERE clause after
            // the SET placeholders, because ODBC binds parameters by position.
            lstOdbc.Add(odbcSPriKey);
            sSQL_Update = string.Format(sSQL_Update, t.Name, T_FieldsSet.Trim(','), T_FieldsWhere.Trim(','));
            int intReturn = 0;
            try
            {
                intReturn = this.ExecuteSQL(sSQL_Update, lstOdbc.ToArray());
                if (intReturn == 0)
                    intReturn = 0;
                else intReturn = 1;
            }
            catch (Exception ex) { UsErrorLog(ex); intReturn = -1; }
            return intReturn;
        }

        /// <summary>获取当前登录人
        /// 
        /// </summary>
        /// <returns></returns>
        public string getUserID()
        {
            string sUserID = "";

            // The user ID is read from the "UsID" subkey of the "UsUser" request cookie. Without
            // that cookie the result is "", which AddByEntity and UpdateByEntity then store as the
            // creator or updater.
            HttpContext Current = UsMapPath.UsCurrent();
            if(Current.Request.Cookies["UsUser"] != null){
                // If the cookie exists but has no "UsID" subkey, the indexer returns null and
                // ToString throws.
                sUserID = Current.Request.Cookies["UsUser"]["UsID"].ToString();
            }
            return sUserID;
        }
    }
}
