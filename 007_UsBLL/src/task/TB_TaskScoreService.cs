/*
 * Provides paged, filtered listing plus single-record read, insert and update for task score
 * records, all through the DbTools instance held in res. GetList builds base query text and a
 * filter string from the entity's non-empty fields. It adds a sort clause from the PaginationPage
 * for every database type but one, records the final text in pPage.sSQL and returns the result of
 * res.PaginationPage.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Microsoft.ApplicationBlocks.Data;

using Us.FrameWork;
using Us.Entity;

namespace Us.BLL.task
{
    /// <summary>
    /// TB_TaskScore
    /// </summary>
    public class TB_TaskScoreService : BaseService, IService<Us.Entity.TB_TaskScore>
    {
        public DbTools res;
        public string sSQL;
        /// <summary>
        /// Overwritten by each GetList call, so after a call they hold that call's query and filter
        /// text.
        /// </summary>
        public string sSearch;

        public TB_TaskScoreService()
        {
            res = new DbTools();
            sSQL = "";
            sSearch = "";
        }

        /// GetList
        public int GetList(Us.Entity.TB_TaskScore objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSQL = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(98) + objType.GetType().Name + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30948);
            sSQL = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30982);
            // Each assignment replaces the last, so the base query is the fragment assigned here.
            sSQL = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(31298);
            sSearch = "";

            // The task, creator and updater filters use the same fragments as
            // TB_TaskFeedbackService.GetList; quotes in values are doubled before concatenation.
            if (!string.IsNullOrEmpty(objType.sTaskID))
            {
                sSearch = sSearch + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(32628) + objType.sTaskID.Replace("'", "''") + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(1382);
            }
            if (!string.IsNullOrEmpty(objType.sCreateBy))
            {
                sSearch = sSearch + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(32674) + objType.sCreateBy.Replace("'", "''") + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(1852);
            }
            if (!string.IsNullOrEmpty(objType.sUpdateBy))
            {
                sSearch = sSearch + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(32726) + objType.sUpdateBy.Replace("'", "''") + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(1852);
            }
            // sTaskScoreGrade is the one filter specific to this entity; an empty grade adds
            // nothing.
            if (!string.IsNullOrEmpty(objType.sTaskScoreGrade))
            {
                sSearch = sSearch + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(32788) + objType.sTaskScoreGrade.Replace("'", "''") + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(1946);
            }

            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                sSearch += res.DBCreateSQLDatePara(Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(1952), objType.dCreateDate, Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(1976));
            }
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara(Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(1952), objType.dUpdateDate, Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(1984));
            }
            // The sort clause from SkySortInit and pPage is skipped for the single DbType matched
            // here.
            if (DbTools.DbType != Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(92))
            {
                SkySortInit(ref pPage);
                sSearch = sSearch + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(2128) + pPage.sKeyID + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(2152) + pPage.sOrder;
            }
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            // The int from DbTools.PaginationPage is returned unchanged.
            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }

        /// GetEntityByEntity
        public Us.Entity.TB_TaskScore GetEntityByEntity(Us.Entity.TB_TaskScore entity)
        {
            // The cast keeps a null result as null and throws InvalidCastException for any other
            // type.
            return (Us.Entity.TB_TaskScore)res.GetEntityByEntity(entity);
        }

        /// GetEntityByEntitySQL
        public Us.Entity.TB_TaskScore GetEntityByEntitySQL(Us.Entity.TB_TaskScore entity)
        {
            // Identical to GetEntityByEntity; both call res.GetEntityByEntity.
            return (Us.Entity.TB_TaskScore)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// AddByEntity
        /// </summary>
        public int AddByEntity(Us.Entity.TB_TaskScore entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// UpdateByEntity
        /// </summary>
        public int UpdateByEntity(Us.Entity.TB_TaskScore entity)
        {
            return res.UpdateByEntity(entity);
        }
    }
}
