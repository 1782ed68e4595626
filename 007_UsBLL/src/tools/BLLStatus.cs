/*
 * Reads the exam subject tree in TB_ExtExamSort, where each row points to its parent through
 * sSParentID. Both public queries go through UsQuery, which binds iID as the @sParentID parameter
 * and wraps the result in a one-table DataSet. Rows marked deleted are excluded.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Us.BLL
{
    /// <summary>
    /// 考试科目分层（TB_ExtExamSort，按上级编号 sSParentID）：科目（SortId）及其下的级别（LevelId）
    /// </summary>
    public class BLLStatus
    {
        /// <summary>
        /// 上级为 iID 的各科目下的级别：LevelId 级别编号，LevelName 级别名称，SortId 所属科目编号
        /// </summary>
        public static DataSet GetExamLevelById(int iID)
        {
            // The self-join goes two levels down, to subjects under iID and then their children as
            // levels, and drops a level when either it or its subject is deleted. Results are
            // sorted by subject order, then level order.
            return UsQuery("select tb2.sSID as LevelId,tb2.sSName as LevelName,tb1.sSID as SortId from TB_ExtExamSort tb1 inner join TB_ExtExamSort tb2 on tb2.sSParentID=tb1.sSID"
                + " where tb1.sSParentID=@sParentID and isnull(tb1.sIsDel,'0')='0' and isnull(tb2.sIsDel,'0')='0' order by tb1.iSort,tb2.iSort", iID);
        }

        /// <summary>
        /// 上级为 iID 的科目：SortId 科目编号，SortName 科目名称
        /// </summary>
        public static DataSet GetExamSortById(int iID)
        {
            return UsQuery("select sSID as SortId,sSName as SortName from TB_ExtExamSort where sSParentID=@sParentID and isnull(sIsDel,'0')='0' order by iSort", iID);
        }

        /// <summary>
        /// A new BaseService is created on each call, so the static methods share no connection
        /// state.
        /// </summary>
        private static DataSet UsQuery(string sSQL, int iID)
        {
            DataTable dt = new DataTable();
            new BaseService().ExecuteSQL(sSQL, new DbParameter[] { new SqlParameter("@sParentID", iID.ToString()) }, ref dt);
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            return ds;
        }
    }
}
