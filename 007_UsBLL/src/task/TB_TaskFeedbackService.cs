/*
 * Builds paged, filtered queries over task feedback records and passes single-record reads,
 * inserts and updates straight to a DbTools instance. GetList and GetListBySearch each assemble a
 * base query string from UsUrlCodeSwtich fragments. They add a filter string from the entity's
 * non-empty fields and append a sort clause taken from the PaginationPage. They then store the
 * final text in pPage.sSQL and return whatever res.PaginationPage returns. The sSQL and sSearch
 * fields are overwritten on every list call, so they only reflect the most recent call on this
 * instance.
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
    /// TB_TaskFeedback
    /// </summary>
    public class TB_TaskFeedbackService : BaseService, IService<Us.Entity.TB_TaskFeedback>
    {
        /// <summary>
        /// Data-access helper created once per service instance; every method in this class goes
        /// through it.
        /// </summary>
        public DbTools res;
        /// <summary>
        /// Hold the query text and the filter text of the latest list call; each list call resets
        /// them before building.
        /// </summary>
        public string sSQL;
        public string sSearch;

        public TB_TaskFeedbackService()
        {
            res = new DbTools();
            sSQL = "";
            sSearch = "";
        }

        /// GetList
        public int GetList(Us.Entity.TB_TaskFeedback objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            // Each of these assignments replaces the previous value, so the query text starts from
            // the fragment assigned last, and filters are then appended to it.
            sSQL = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(98) + objType.GetType().Name + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30948);
            sSQL = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30982);
            sSQL = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(32836);
            sSQL = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(34216);
            sSearch = "";

            // A filter is appended only for a field that is neither null nor empty; an entity with
            // every filter field empty yields the base query plus, at most, the sort clause.
            if (!string.IsNullOrEmpty(objType.sTaskID))
            {
                // Single quotes are doubled before the value is placed between two fragments, so a
                // value such as O'Neil is written as O''Neil.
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
            if (!string.IsNullOrEmpty(objType.sTaskState))
            {
                sSearch = sSearch + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(35842) + objType.sTaskState.Replace("'", "''") + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(1946);
            }

            // Date filters are produced by DbTools.DBCreateSQLDatePara from a leading fragment,
            // the entity's date string and a trailing fragment, instead of by direct
            // concatenation.
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                sSearch += res.DBCreateSQLDatePara(Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(1952), objType.dCreateDate, Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(1976));
            }
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara(Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(1952), objType.dUpdateDate, Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(1984));
            }
            // The sort clause is added only when DbTools.DbType differs from this fragment; for
            // that one database type the filter string goes to paging with no sort clause appended
            // here.
            if (DbTools.DbType != Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(92))
            {
                // SkySortInit receives pPage by reference and runs before pPage.sKeyID and
                // pPage.sOrder are read into the sort clause.
                SkySortInit(ref pPage);
                sSearch = sSearch + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(2128) + pPage.sKeyID + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(2152) + pPage.sOrder;
            }
            sSQL += sSearch;
            // The same text is both kept on the page object and passed to PaginationPage, which
            // also receives pPage by reference.
            pPage.sSQL = sSQL;
            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }

        /// GetListBySearch
        public int GetListBySearch(Us.Entity.TB_TaskFeedback objType, ref PaginationPage pPage)
        {
            int iResult = 0;
            sSQL = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(98) + objType.GetType().Name + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30948);
            sSQL = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(30982);
            // GetListBySearch starts from its own base fragment and filters on sTaskID alone.
            sSQL = Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(35880);
            sSearch = "";

            if (!string.IsNullOrEmpty(objType.sTaskID))
            {
                sSearch = sSearch + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(36532) + objType.sTaskID.Replace("'", "''") + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(1946);
            }

            // Unlike GetList, the sort clause is appended here whatever DbTools.DbType is.
            SkySortInit(ref pPage);
            sSearch = sSearch + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(2128) + pPage.sKeyID + Us.FrameWork.UsUrlDownload.UsUrlCodeSwtich(2152) + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }

        /// GetEntityByEntity
        public Us.Entity.TB_TaskFeedback GetEntityByEntity(Us.Entity.TB_TaskFeedback entity)
        {
            // The DbTools result is cast back to TB_TaskFeedback; a null result passes through as
            // null, while an object of another type throws InvalidCastException.
            return (Us.Entity.TB_TaskFeedback)res.GetEntityByEntity(entity);
        }

        /// GetEntityByEntitySQL
        public Us.Entity.TB_TaskFeedback GetEntityByEntitySQL(Us.Entity.TB_TaskFeedback entity)
        {
            // Calls the same DbTools method as GetEntityByEntity, so both return the same result
            // for the same entity.
            return (Us.Entity.TB_TaskFeedback)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// AddByEntity
        /// </summary>
        public int AddByEntity(Us.Entity.TB_TaskFeedback entity)
        {
            // Insert and update return the int produced by DbTools without changing it.
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// UpdateByEntity
        /// </summary>
        public int UpdateByEntity(Us.Entity.TB_TaskFeedback entity)
        {
            return res.UpdateByEntity(entity);
        }
    }
}
