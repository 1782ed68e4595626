/*
 * Builds SQL text for leave-approval flow rows and hands it to DbTools for paging, single-entity
 * lookup, insert and update. The list methods reset sSearch, build filter clauses and an ORDER BY
 * from the PaginationPage after SkySortInit fills its sort fields, then pass the text to
 * res.PaginationPage, which also receives pPage by reference. GetLeaveFlowIsAudit returns the
 * not-yet-approved flow rows for one leave and one auditor as a DataTable.
 */
using System.Linq;
using System.Data;
using Us.Entity;
using Us.FrameWork;
using System.Data.SqlClient;


namespace Us.BLL.leave
{
    /// <summary>
    /// 作用:		TB_LeaveFlow业务类
    /// </summary>
    public class TB_LeaveFlowService : BaseService, IService<TB_LeaveFlow>
    {
        #region 属性字段
        public DbTools res = new DbTools();
        /// <summary>
        /// Each query method overwrites these, so they hold only the text of the latest call.
        /// </summary>
        public string sSQL = "";
        public string sSearch = "";
        #endregion

        #region IService<TB_LeaveFlow> 成员

        /// <summary>
        /// Each set filter property is inserted verbatim after ' and ' as a whole condition, so the
        /// caller supplies column, operator and value inside it. sCreateBy is skipped when null or
        /// empty; the other four are skipped only when exactly empty.
        /// </summary>
        public int GetList(TB_LeaveFlow objType, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSearch = "";
            sSQL = @" select * from " + objType.GetType().Name + @" where 1=1 ";
            sSQL = @" select * from (";
            // On MSSQL the prefix adds a ROW_NUMBER column that numbers rows in the order given by
            // sSortOrderName.
            if (DbTools.DbType == DbTools.Types.MSSQL)
            { sSQL = @"select * from ( select ROW_NUMBER() OVER(" + sSortOrderName + ") AS rowNumber,* "; }
            if (objType.sTUserID != "")
            {
                sSearch += @" and " + objType.sTUserID + @" "; 
            }

            if (!string.IsNullOrEmpty(objType.sCreateBy))
            {
                sSearch += @" and " + objType.sCreateBy + @" ";
            }

            if (objType.sFAudit != "")
            {
                sSearch += @" and " + objType.sFAudit + @" ";
            }
			
			if (objType.sIsDel != "")
            {
                sSearch += @" and " + objType.sIsDel + @" ";
            }
			
			if (objType.sYesNo != "")
            {
                sSearch += @" and " + objType.sYesNo + @" ";
            }

            // SkySortInit must run before the ORDER BY is built, because the clause reads
            // pPage.sKeyID and pPage.sOrder.
            SkySortInit(ref pPage);
            sSearch += @"order by a." + pPage.sKeyID + @" " + pPage.sOrder;
            sSQL += sSearch;

            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);            
            return iReturn;
        }		

		public TB_LeaveFlow GetEntityByEntity(TB_LeaveFlow entity)
        {
            return (TB_LeaveFlow)res.GetEntityByEntity(entity); 
        }
			
		public TB_LeaveFlow GetEntityByEntitySQL(TB_LeaveFlow entity)
        {
            return (TB_LeaveFlow)res.GetEntityByEntity(entity);
        }

        public int AddByEntity(TB_LeaveFlow entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(TB_LeaveFlow entity)
        {
            return res.UpdateByEntity(entity);
        }

        public int GetListFlow(TB_LeaveFlow objType, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSQL = @" select * from " + objType.GetType().Name + @" where 1=1 ";
            sSQL = @" select a.iID,a.sLeaveID,a.sTUserName,a.sTUserID,a.sFAudit,a.sAudit,a.sYesNo,a.sNoIDea,a.iFlow,AuditDate,a.sCreateBy,a.dCreateDate,a.sUpdateBy,a.dUpdateDate,a.sIsDel,b.sLtypeName from TB_LeaveFlow a,tb_leave b where a.sleaveid=b.sleaveid ";
            sSearch = "";
            if (objType.sLeaveID != "")
            {
                // Single quotes are doubled inside the literal. A null sLeaveID passes the != ""
                // test and ?? turns it into '', so the query then matches only rows whose sLeaveID
                // is empty.
                sSearch += @" and a.sLeaveID='" + (objType.sLeaveID ?? "").Replace("'", "''") + @"' ";
            }

            SkySortInit(ref pPage);
            sSearch += @"order by a." + pPage.sKeyID + @" " + pPage.sOrder;
            sSQL += sSearch;

            iReturn = res.PaginationPage(sSQL, ref pPage);
            return iReturn;
        }

        /// <summary>
        /// 获取用户未审批的请假流程
        /// </summary>
        /// <param name="sLeaveID"></param>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        public DataTable GetLeaveFlowIsAudit(string sLeaveID,string sUserID)
        {
            DataTable dt = new DataTable();
            // Rows with a null sYesNo are excluded as well, because a <> comparison against NULL
            // is not true in SQL.
            sSQL = "select * from tb_leaveflow where sleaveid='" + (sLeaveID ?? "").Replace("'", "''") + "' and sfaudit='" + (sUserID ?? "").Replace("'", "''") + "' and sYesNo<>'1'";
            res.ExecuteSQL(sSQL, ref dt);

            return dt;
        }
        #endregion
    }

}
