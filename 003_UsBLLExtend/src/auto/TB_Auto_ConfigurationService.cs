/*
 * Serves TB_Auto_Configuration records through BaseService's dbTools helper: GetList builds a
 * filtered query and hands it to paging, the entity methods pass records straight to dbTools, and
 * GetReportExport runs caller-supplied SQL.
 */
using Microsoft.ApplicationBlocks.Data;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.auto
{
    public class TB_Auto_ConfigurationService : BaseService, IService<TB_Auto_Configuration>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(TB_Auto_Configuration Entity, ref PaginationPage pPage)
        {
            int num = 0;
            // The always-true 1=1 lets every filter begin with " and", whatever comes before it.
            sSQL = "select * from TB_Auto_Configuration where 1=1 ";
            sSearch = "";
            if (!string.IsNullOrEmpty(Entity.iID))
            {
                // Matches iID anywhere; doubling single quotes keeps a value like O'Neil inside
                // the literal as '%O''Neil%'.
                sSearch = sSearch + " and iID like '%" + Entity.iID.Replace("'", "''") + "%'";
            }
            sSQL = sSQL + sSearch;
            // pPage goes by ref, so dbTools can update it for the caller.
            return (num = dbTools.PaginationPage(sSQL, ref pPage));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TB_Auto_Configuration GetEntityByEntity(TB_Auto_Configuration Entity)
        {
            return (TB_Auto_Configuration)dbTools.GetEntityByEntity(Entity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TB_Auto_Configuration GetEntityByEntitySQL(TB_Auto_Configuration Entity)
        {
            return (TB_Auto_Configuration)dbTools.GetEntityByEntity(Entity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(TB_Auto_Configuration Entity)
        {
            return dbTools.AddByEntity(Entity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateByEntity(TB_Auto_Configuration Entity)
        {
            return dbTools.UpdateByEntity(Entity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlDataReader GetReportExport(string sSQL, TB_Auto_Configuration Entity)
        {
            // The reader comes back open, so the caller must close it.
            SqlDataReader o = SqlHelper.ExecuteReader(Us.FrameWork.DbTools.ConnectString.ToString(), CommandType.Text, sSQL);
            return o;
        }
    }
}
