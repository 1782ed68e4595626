/*
 * Gives pages a table-based data layer over one DbTools connection. Raw SQL is run into a
 * DataTable, which can then be cut into one page in memory, and the same SQL can be wrapped in a
 * count query to size a pager. Dropdown data for majors and classes is not queried here but
 * delegated to new clsPublic service objects on each call.
 */
using System;
using System.Data;
using Us.FrameWork;

namespace Us.BLL
{
    /// <summary>
    /// 页面数据工具：SQL 取表、分页、计数，院系/专业/班级下拉数据（另有 tools.SkyTools 的 Excel 功能）
    /// </summary>
    public class SkyTools : Us.BLL.tools.SkyTools
    {
        /// <summary>
        /// 数据连接
        /// </summary>
        public DbTools dbTools = new DbTools();

        /// <summary>
        /// 执行SQL，返回表
        /// </summary>
        public DataTable SkyDataCreateDT(string sSQL)
        {
            DataTable dt = new DataTable();
            dbTools.ExecuteSQL(sSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// 执行SQL，返回第 iPageIndex 页（从1开始）的 iPageSize 行
        /// </summary>
        public DataTable SkyDataTablePage(string sSQL, int iPageIndex, int iPageSize)
        {
            // The whole result is loaded and the page is cut in memory, so the cost grows with the
            // full row count, not the page size.
            DataTable dtAll = SkyDataCreateDT(sSQL);
            // Clone copies the columns only, so a page past the end returns an empty table that
            // still has the schema.
            DataTable dt = dtAll.Clone();
            // Pages start at 1, and page 0 or below is treated as page 1; page 3 of size 20 copies
            // rows 40 to 59.
            int iStart = Math.Max(iPageIndex - 1, 0) * iPageSize;
            for (int i = iStart; i < dtAll.Rows.Count && i < iStart + iPageSize; i++)
            {
                dt.ImportRow(dtAll.Rows[i]);
            }
            return dt;
        }

        /// <summary>
        /// SQL 的记录数（去掉末尾的 order by）
        /// </summary>
        public string SkyGetSQLCount(string sSQL)
        {
            // The last order by is cut off, because SQL Server rejects ORDER BY inside a derived
            // table without TOP; one at position 0 is left in place.
            int iPos = sSQL.LastIndexOf("order by", StringComparison.OrdinalIgnoreCase);
            if (iPos > 0)
            {
                sSQL = sSQL.Substring(0, iPos);
            }
            string sCount = dbTools.ExecuteSQLScalar("select count(*) from (" + sSQL + ") as t");
            // A null or empty scalar becomes "0" so callers can always parse the count.
            return string.IsNullOrEmpty(sCount) ? "0" : sCount;
        }

        /// <summary>
        /// 院系下的专业
        /// </summary>
        public DataTable BasicGetProfessionalByDID(string sDID)
        {
            return new clsPublic.WebProfessional().BasicGetProfessionalByDID(sDID);
        }

        /// <summary>
        /// 专业下的班级
        /// </summary>
        public DataTable BasicGetClassByPID(string sPID)
        {
            return new clsPublic.WebClass().BasicGetClassByPID(sPID);
        }
    }
}
