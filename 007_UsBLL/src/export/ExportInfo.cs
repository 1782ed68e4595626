/*
 * Builds T-SQL command text as strings, runs it through the shared DbTools instance and returns
 * the resulting DataTables for export. The list exports each run one stored procedure and return
 * its rows unchanged. The two score exports first run a stored procedure without reading its
 * results. They then run a select whose WHERE and ORDER BY clauses are built from the filter
 * object, and append a 合计 column holding each row's sum of the score columns. Every method writes
 * its statement into sSQL, and the score exports also write their filter into sSearch, so these
 * fields hold the last statement built.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Us.FrameWork;
using Us.Entity;
namespace Us.BLL.export
{
    /// <summary>
    /// ExportInfo 类。
    /// </summary>
    public class ExportInfo
    {
        /// <summary>
        /// Executor used for every statement; it is created once per instance in the constructor.
        /// </summary>
        public DbTools res;
        public string sSQL;
        public string sSearch; 
        public ExportInfo()
        {
            res = new DbTools();
            sSQL = "";
            sSearch = "";
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted literal, e.g. O'Brien
        /// becomes O''Brien; null is returned as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Null becomes the unquoted NULL keyword; anything else is escaped and wrapped in quotes,
        /// e.g. ab becomes 'ab'.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? "NULL" : "'" + SqlEscape(value) + "'";
        }

        #region 导出部门列表
        public DataTable ExportDepartMent()
        {
            DataTable d1 = new DataTable();
            sSQL = "exec USP_Department ";
            res.ExecuteSQL(sSQL, ref d1);
            return d1;
        }
        #endregion

        #region 导出员工列表
        public DataTable ExportUser()
        {
            DataTable d1 = new DataTable();
            sSQL = "exec USP_Employee";
            res.ExecuteSQL(sSQL, ref d1);
            return d1;
        }
        #endregion

        #region 导出考核指标列表
        public DataTable ExportEvaluationDetail()
        {
            DataTable d1 = new DataTable();
            sSQL = "exec USP_EvaluationDetail ";
            res.ExecuteSQL(sSQL, ref d1);
            return d1;
        }
        #endregion

        #region ExportDepartMentScore(导出部门打分情况)
        public DataTable ExportDepartMentScore(TB_EvaluationValue_Dep objType)
        {
            DataTable d1 = new DataTable();
            // The procedure call runs first, with the date and deletion flag as literals; its
            // output is not read, and only the later select fills d1.
            sSQL = "exec USP_EvaluationValue_Dep_Search " + SqlLiteral(objType.sDateID) + "," + SqlLiteral(objType.sIsDel);
            res.ExecuteSQL(sSQL);
            sSQL = " select  d.FS_DepName as 部门,";
            sSearch = "";
            if (objType.sDeptID != "" && objType.sDeptID != null)
            {
                sSearch = sSearch + " where d.FS_DepID='" + SqlEscape(objType.sDeptID) + "'";
            }
            if (objType.sIsDel != null && objType.sIsDel != "")
            {
                // Uses where or and depending on whether the department filter has already opened
                // the clause.
                sSearch = sSearch + (sSearch == "" ? " where" : " and") + " e.FB_IsDel='" + SqlEscape(objType.sIsDel) + "'";
            }
            sSearch = sSearch + " order by eDep.FS_DateID desc ";
            sSQL = sSQL + sSearch;
            res.ExecuteSQL(sSQL, ref d1);

            // The total column is added only when rows came back, so an empty result is returned
            // without it and the loop below does nothing.
            if (d1.Rows.Count > 0)
            {
                DataColumn d = new DataColumn("合计", System.Type.GetType("System.Single"));
                d1.Columns.Add(d);
            }
           
            float f = 0;
            for (int i = 0; i < d1.Rows.Count; i++)
            {
                DataRow dr = d1.Rows[i];
                f = 0;
                // 合计 is the last column, so this sums indices 2 through Count-2. With columns 部门,
                // X, A, B, 合计 (Count 5), it adds A and B. Null and empty cells are skipped.
                for (int j = 0; j < d1.Columns.Count - 3; j++)
                {
                    if (dr[2 + j] != DBNull.Value && dr[2 + j].ToString() != "")
                    {
                        f += Convert.ToSingle(dr[2 + j].ToString());
                    }
                }
                // The float sum is stored as one-decimal text, e.g. 3.5 and 4 give "7.5", which
                // the Single column converts back to a number.
                dr["合计"] = f.ToString("0.0");
            }
            return d1;

        }
        #endregion

        public DataTable ExportUserScore(TB_EvaluationValue_Dep objType)
        {
            DataTable d1 = new DataTable();
            // Same order as the department export: run the procedure, then select with the filters
            // appended.
            sSQL = "exec USP_TB_EvaluationValue_Dep_Search " + SqlLiteral(objType.sDateID) + "," + SqlLiteral(objType.sIsDel);
            res.ExecuteSQL(sSQL);
            sSQL = " select  d.FS_DepName as 姓名,p.FS_PostName as 职位,";
            sSearch = "";
            if (objType.sDeptID != "" && objType.sDeptID != null)
            {
                sSearch = sSearch + " where d.FS_DepID='" + SqlEscape(objType.sDeptID) + "'";
            }
            if (objType.sIsDel != null && objType.sIsDel != "")
            {
                sSearch = sSearch + " where e.FB_IsDel='" + SqlEscape(objType.sIsDel) + "'";
            }
            if (objType.sPostID != null && objType.sPostID != "")
            {
                sSearch = sSearch + " and eDetail.FN_PostID=" + SqlLiteral(objType.sPostID) + "";
            }
            sSearch = sSearch + " order by eDep.FS_DateID desc ";
            sSQL = sSQL + sSearch;
            res.ExecuteSQL(sSQL, ref d1);


            if (d1.Rows.Count > 0)
            {
                DataColumn d = new DataColumn("合计", System.Type.GetType("System.Single"));
                d1.Columns.Add(d);
            }
           
            float f = 0;
            for (int i = 0; i < d1.Rows.Count; i++)
            {
                DataRow dr = d1.Rows[i];
                f = 0;
                // Scores start one column later here, at index 3, and still end before 合计; with
                // four leading columns plus two scores and 合计 (Count 7), indices 3 through 5 are
                // summed.
                for (int j = 0; j < d1.Columns.Count-4; j++)
                {
                    if (dr[3 + j] != DBNull.Value && dr[3 + j].ToString() != "")
                    {
                        f += Convert.ToSingle(dr[3 + j].ToString());
                    }
                }
                dr["合计"] = f.ToString("0.0");
            }
            return d1;

        }
    }
}
