/*
 * Shared data-access helpers for service classes: parameterized SQL queries, in-memory paging,
 * building search conditions with parameters, mapping rows onto objects, and weekday lookups.
 * ExecuteSQL is the single query path, opening a new SqlConnection on DbTools.ConnectString for
 * each call; PaginationPage, KeyIDIsHave and GetEntityByEntity all go through it and treat a
 * nonzero result as failure. SearchAdd appends to the shared sSearch field and to the caller's
 * parameter list, so conditions are added first and then sSearch and the list are used together in
 * one query.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Us.FrameWork;

namespace Us.BLL
{
    public class BaseService
    {
        public DbTools res = new DbTools();
        public DbTools dbTools = new DbTools();
        /// <summary>
        /// 实体读写（同 res）
        /// </summary>
        public DbTools EntityMapper { get { return res; } }
        public string sSQL = "", sSearch = "";

        /// <summary>
        /// 请假/统计列表的 ROW_NUMBER 排序子句
        /// </summary>
        public string sSortOrderName = "ORDER BY iID";

        /// <summary>
        /// 读取 Excel 文件（相对路径）的第一个工作表为表（同 tools.SkyTools）
        /// </summary>
        public DataTable UsToolsExcel2DataTable(string sSQL, string sPath)
        {
            return new Us.BLL.tools.SkyTools().UsToolsExcel2DataTable(sSQL, sPath);
        }

        /// <summary>
        /// 日期是星期几：1（星期一）至 7（星期日）；日期无效时返回空
        /// </summary>
        public static string UsGetWeekID(string sDate)
        {
            DateTime dt;
            // An unparseable date gives an empty string, and UsGetWeekXQ relies on that to return
            // empty as well.
            if (!DateTime.TryParse(sDate, out dt)) return "";
            int iWeek = (int)dt.DayOfWeek;
            // DayOfWeek numbers Sunday as 0, so it becomes 7: a Sunday gives "7" and a Monday
            // gives "1".
            return (iWeek == 0 ? 7 : iWeek).ToString();
        }

        /// <summary>
        /// 日期的星期名称：星期一 至 星期日；日期无效时返回空
        /// </summary>
        public static string UsGetWeekXQ(string sDate)
        {
            string sWeekID = UsGetWeekID(sDate);
            if (sWeekID == "") return "";
            // The weekday number n picks the character at position n-1 of the seven-character
            // string, so "3" takes the third character.
            return "星期" + "一二三四五六日".Substring(Convert.ToInt32(sWeekID) - 1, 1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SkySortInit(ref PaginationPage pPage)
        {
            //检查关键字-主表的关键字，应用范围是新建保存时，取得新ID
            if (string.IsNullOrEmpty(pPage.sKeyID))
            {
                // Defaults are filled only when empty, so values the caller already set are kept.
                pPage.sKeyID = "skyID";
            }
            //检查排序方式
            if (string.IsNullOrEmpty(pPage.sOrder))
            {
                pPage.sOrder = "asc";
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UsRemove(int iReturn, ref PaginationPage pPage)
        {
            // Only when iReturn is 0 is the column named "aaaaaaaa" dropped from pPage.dt, if
            // present; pPage.dt must be non-null in that case.
            if (iReturn == 0)
            {
                if (pPage.dt.Columns.Contains("aaaaaaaa"))
                {
                    pPage.dt.Columns.Remove("aaaaaaaa");
                }
            }
        }

        /// <summary>
        /// 带参数的查询，返回表集；0 成功，-1 异常
        /// </summary>
        public int ExecuteSQL(string sSQL, DbParameter[] para, ref DataTable dt)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(DbTools.ConnectString))
                using (SqlCommand cmd = new SqlCommand(sSQL, conn))
                {
                    // A null para array throws here; the exception is caught below, so the method
                    // returns -1.
                    foreach (DbParameter p in para) cmd.Parameters.Add(p);
                    DataTable dtReturn = new DataTable();
                    new SqlDataAdapter(cmd).Fill(dtReturn);
                    // Clearing detaches the parameters before disposal, so the same DbParameter
                    // objects can be added to another command later; a SqlParameter cannot belong
                    // to two collections at once.
                    cmd.Parameters.Clear();
                    dt = dtReturn;
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Any failure is logged together with the SQL, and dt is left unchanged.
                FileError.FileWriteErrorInfo(ex, sSQL);
                return -1;
            }
        }

        /// <summary>
        /// 带参数的分页查询，结果写入 pPage.dt、iRecordCount、iPageCount、sSQL
        /// </summary>
        public int PaginationPage(string sSQL, DbParameter[] para, ref PaginationPage pPage)
        {
            DataTable dtAll = new DataTable();
            pPage.sSQL = sSQL;
            // The whole result is loaded and then paged in memory.
            if (ExecuteSQL(sSQL, para, ref dtAll) != 0) return -1;
            // 页面保存 sSQL 供导出：参数按 SQL 存入会话，导出时带参数执行（UserBasePage.UsExcelDataTable）
            if (HttpContext.Current != null && HttpContext.Current.Session != null)
            {
                // The key is a prefix plus the SQL text, so identical SQL run elsewhere overwrites
                // the stored parameters.
                HttpContext.Current.Session[UserBasePage.sSQLParaKey + sSQL] = para;
            }
            DataTable dtPage = dtAll.Clone();
            // Page 3 with size 10 gives iStart 20 and copies rows 20 to 29; page 0 gives -10, the
            // loop starts at 0 and stops before 0, so the page is empty.
            int iStart = (pPage.iPageIndex - 1) * pPage.iPageSize;
            for (int i = Math.Max(iStart, 0); i < dtAll.Rows.Count && i < iStart + pPage.iPageSize; i++)
            {
                dtPage.ImportRow(dtAll.Rows[i]);
            }
            pPage.dt = dtPage;
            pPage.iRecordCount = dtAll.Rows.Count;
            // For 25 rows and size 10 this is ceiling(2.5) = 3 pages; a size of zero or less gives
            // 0 instead of dividing.
            pPage.iPageCount = pPage.iPageSize > 0 ? (int)Math.Ceiling(pPage.iRecordCount / (double)pPage.iPageSize) : 0;
            return 0;
        }

        /// <summary>
        /// 非空条件加入 sSearch（参数化）：sOpr 为 like 时包含匹配
        /// </summary>
        public void SearchAdd(List<DbParameter> para, string sColumn, string sOpr, string sValue)
        {
            // A null or empty value adds no condition and no parameter.
            if (string.IsNullOrEmpty(sValue)) return;
            // Names follow the list count, so successive calls on one list get @p0, @p1 and so on.
            string sName = "@p" + para.Count;
            sSearch += " and " + sColumn + " " + sOpr + " " + sName;
            // For "like", the value is wrapped for a contains match: "abc" becomes "%abc%".
            para.Add(new SqlParameter(sName, sOpr == "like" ? "%" + sValue + "%" : sValue));
        }

        /// <summary>
        /// 数据行赋给结构体/类的同名公共字段（字符串），返回赋值后的对象
        /// </summary>
        public object DataRowToFields(DataRow dr, object o)
        {
            foreach (System.Reflection.FieldInfo f in o.GetType().GetFields())
            {
                // Only public string fields whose name matches a column are set; other fields keep
                // their values. A struct arrives boxed, so callers must use the returned object.
                if (f.FieldType == typeof(string) && dr.Table.Columns.Contains(f.Name))
                {
                    f.SetValue(o, res.UsToolsIsDBNull(dr[f.Name]));
                }
            }
            return o;
        }

        /// <summary>
        /// 判断表 sTable 中列 sColumn 为 sKeyID 的记录是否存在
        /// </summary>
        public bool KeyIDIsHave(string sTable, string sColumn, string sKeyID)
        {
            DataTable dt = new DataTable();
            // If the query fails, dt stays empty and the method returns false.
            ExecuteSQL("select count(*) from " + sTable + " where " + sColumn + "=@sKeyID", new DbParameter[] { new SqlParameter("@sKeyID", sKeyID ?? "") }, ref dt);
            return dt.Rows.Count > 0 && res.UsToolsIsDBNull(dt.Rows[0][0]) != "0";
        }

        /// <summary>
        /// 带参数的查询，首行赋给实体（无行时实体不变）
        /// </summary>
        public object GetEntityByEntity(object entity, string sSQL, DbParameter[] para)
        {
            DataTable dt = new DataTable();
            // On failure or no rows, the entity passed in is returned unchanged.
            if (ExecuteSQL(sSQL, para, ref dt) == 0 && dt.Rows.Count > 0)
            {
                entity = res.DataRowToEntity(dt.Rows[0], entity);
            }
            return entity;
        }
    }
}
