/*
 * Keeps salary-field records, each naming a column (sSFiledName) in a table (sSTableName), and
 * changes that table's schema to match when a record is added, renamed or deleted. GetList builds
 * a filtered, ordered query over v_SalaryFiled and passes it to DbTools.PaginationPage, which
 * fills pPage. AddByEntity and UpdateByEntity first ask the database function ft_SkyFieldIsExist
 * and write only when it returns "0". The ALTER TABLE runs only after the record write returns 0.
 * Every method shares res, sSQL and sSearch and overwrites them, so an instance holds only the
 * last statement it built.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Us.Entity;
using Us.FrameWork;


namespace Us.BLL.salary
{
    public class SkySalaryFiledService : BaseService, IService<SkySalaryFiled>
    {
        /// <summary>
        /// Single DbTools instance through which every query and write of this service goes.
        /// </summary>
        public DbTools res = new DbTools();
        public string sSQL = "";
        /// <summary>
        /// Accumulates " and ..." filter clauses and the order-by; GetList resets it before use.
        /// </summary>
        public string sSearch = "";
        /// <summary>
        /// Returns the count from res.PaginationPage; pPage carries sort settings in and the built
        /// SQL and page data out. An empty filter property adds no clause.
        /// </summary>
        public int GetList(SkySalaryFiled objType, ref PaginationPage pPage)
        {
            int count = 0;
            sSearch = "";
            sSQL = "select  ";
            sSQL += "* from " + objType.GetType().Name + " where 1=1 ";
            sSQL = "Select * from v_SalaryFiled where 1=1";
            // When DbTools.DbType is "1" the base query is replaced by its other spelling; the
            // filters below are appended in either case.
            if (DbTools.DbType == "1")
            {
                sSQL = "SELECT *FROM v_SalaryFiled WHERE  1=1";
            }
            if (objType.sSFiledName != "")
            {
                // SafeSql doubles quotes so the value stays inside the literal: O'Neil becomes
                // like '%O''Neil%'. A null name still passes the != "" test and yields like '%%'.
                sSearch = sSearch + " and sSFiledName like " + "'%" + SafeSql(objType.sSFiledName) + "%'";
            }
            if (!string.IsNullOrEmpty(objType.sIsSystem)) 
            {
                sSearch = sSearch + " and sIsSystem = '" + SafeSql(objType.sIsSystem) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sSTableName))
            {
                sSearch = sSearch + " and sSTableName = '" + SafeSql(objType.sSTableName) + "'";
            }
            // pPage.sKeyID and pPage.sOrder are read only after SkySortInit(ref pPage), and they
            // go into the order-by text as they are.
            SkySortInit(ref pPage);
            sSearch = sSearch + " order by " + pPage.sKeyID + "  " + pPage.sOrder;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            count = res.PaginationPage(sSQL, ref pPage);
            return count;
        }
        public SkySalaryFiled GetEntityByEntity(SkySalaryFiled entity)
        {
            return (SkySalaryFiled)res.GetEntityByEntity(entity);
        }
        public SkySalaryFiled GetEntityByEntitySQL(SkySalaryFiled entity) 
        {
            return (SkySalaryFiled)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// Returns 1 when ft_SkyFieldIsExist gives anything but "0", otherwise the result of
        /// res.AddByEntity. Example: adding bonus to t_X, the check returns "0", the insert returns
        /// 0, then "ALTER TABLE [t_X] add [bonus] char(100) NULL" runs.
        /// </summary>
        public int AddByEntity(SkySalaryFiled entity)
        {
            int addState = 0;
            string sTableHaveFiled = "0";            
            sSQL = "select ft_SkyFieldIsExist('" + SafeSql(entity.sSTableName) + "','" + SafeSql(entity.sSFiledName) + "')";

            object test = new object();
            
            sTableHaveFiled = res.ExecuteSQLScalar(sSQL);
            if (sTableHaveFiled == "0")
            {
                addState = res.AddByEntity(entity);
                sSQL = "ALTER TABLE " + QuoteName(entity.sSTableName) + " add " + QuoteName(entity.sSFiledName) + " char(100) NULL";
                // DbType "0" uses the form without the trailing NULL keyword.
                if (DbTools.DbType == "0")
                {
                    sSQL = "ALTER TABLE " + QuoteName(entity.sSTableName) + " add " + QuoteName(entity.sSFiledName) + " char(100)";
                }
                // The column is added only after the record was written with result 0, so a failed
                // insert leaves the table's schema unchanged.
                if (addState == 0)
                {
                     res.ExecuteSQL(sSQL);
                }
            }
            else
            {
                addState = 1;
            }
            return addState;
        }

        /// <summary>
        /// Plain record update with no existence check and no schema change.
        /// </summary>
        public int UpdateByEntity(SkySalaryFiled entity)
        {
           return  res.UpdateByEntity(entity);
        }

        /// <summary>
        /// sOFiledName is the column's current name; the column is renamed only when it differs
        /// from entity.sSFiledName and the record update returned 0. Returns 1 when the existence
        /// check gives anything but "0".
        /// </summary>
        public int UpdateByEntity(SkySalaryFiled entity, string sOFiledName)
        {
            int addState = 0;
            string sTableHaveFiled = "0";
            sSQL = "select ft_SkyFieldIsExist('" + SafeSql(entity.sSTableName) + "','" + SafeSql(entity.sSFiledName) + "' and iID<>" + entity.iID;
            sTableHaveFiled = res.ExecuteSQLScalar(sSQL);
            if (sTableHaveFiled == "0")
            {
                addState = res.UpdateByEntity(entity);
                if (sOFiledName != entity.sSFiledName && addState == 0) 
                {
                    // "change old new type" renames the column and sets its type to char(100) in
                    // the same statement.
                    sSQL = "ALTER TABLE " + QuoteName(entity.sSTableName) + " change " + QuoteName(sOFiledName) + " " + QuoteName(entity.sSFiledName) + " char(100) NULL";
                    if (DbTools.DbType == "0")
                    {
                        sSQL = "ALTER TABLE " + QuoteName(entity.sSTableName) + " change COLUMN " + QuoteName(sOFiledName) + " " + QuoteName(entity.sSFiledName) + " char(100)";
                    }
                    res.ExecuteSQL(sSQL);
                }

            }
            else
            {
                addState = 1;
            }
            return addState;
           
        }
        /// <summary>
        /// Deletes the record by iID, then drops the column from sSTableName. It returns 0 whatever
        /// the two statements did.
        /// </summary>
        public int DeleteByEntity(SkySalaryFiled entity)
        {
            int addState = 0;
            sSQL = "delete from t_SkySalaryFiled where iID=" + entity.iID;
           
            res.ExecuteSQL(sSQL);
            sSQL = "ALTER TABLE " + QuoteName(entity.sSTableName) + " drop column " + QuoteName(entity.sSFiledName);
            res.ExecuteSQL(sSQL);

            return addState;
        }
        /// <summary>
        /// Emits one checkbox span per result row, using sSTableName as id and value and
        /// sSTableAlias as the label and orderid, each followed by " &lt;BR&gt;". A row (t_A, Pay)
        /// gives id='t_A' orderid='Pay'. With no rows it returns "".
        /// </summary>
        public string SortGet(string sTableName)
        {
            string sResult = "";
            sSQL = "select GROUP_CONCAT(concat(sSFiledName,'_')) AS aa from v_SalaryFiled where sSTableName='" + SafeSql(sTableName) + "' and iOrderIndex in(0,1) ORDER BY iOrderIndex desc";
            DataTable dt=new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            string sItemHtml = "<span class='mulSpan' id='{0}' orderid='{1}'><input type='checkbox' value='{0}'  onclick='checkboxclick(this)'>{1}</span> ";
            string sHtml = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sHtml = string.Format(sItemHtml, dt.Rows[i]["sSTableName"].ToString(), dt.Rows[i]["sSTableAlias"].ToString());
                sResult = sResult + sHtml + " <BR>";
            }
            return sResult;
        }

        /// <summary>
        /// Null or empty input is returned unchanged. Otherwise backslashes and then single quotes
        /// are doubled: a\'b becomes a\\''b.
        /// </summary>
        private static string SafeSql(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Wraps the name in brackets and doubles any ']', so a]b becomes [a]]b]. Null becomes
        /// "[]".
        /// </summary>
        private static string QuoteName(string value)
        {
            return "[" + (value ?? "").Replace("]", "]]") + "]";
        }
    }
}
