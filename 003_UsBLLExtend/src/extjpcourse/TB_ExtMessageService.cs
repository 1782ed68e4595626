/*
 * Serves TB_ExtMessage records. GetList builds a filtered, sorted SELECT on the TB_ExtMessage
 * table from whichever text fields of the passed entity are non-empty, then hands it with the
 * paging object to res, which returns the total count. The remaining methods pass the entity
 * straight to res for single-row lookup, insert and update, casting lookup results back to
 * TB_ExtMessage. GetList assembles its SQL in the sSQL and sSearch members, rebuilding both on
 * every call.
 */
using System;
using System.Linq;
using Us.FrameWork;
using Us.Entity.Extend;
using System.Data;

namespace Us.BLL.Extend.extjpcourse
{
    ///<summary>
    ///TB_ExtMessage
    ///</summary>
    public class TB_ExtMessageService : BaseService, IService<Us.Entity.Extend.TB_ExtMessage>
    {
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal, e.g. O'Neil
            // becomes O''Neil; null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        #region GetList 按实体查询返回分页数据
        /// <summary>
        /// GetList
        /// </summary>
        /// <returns>分页数据集 DataTable，通过参数返回 DataTable 总记录数</returns>
        public int GetList(Us.Entity.Extend.TB_ExtMessage entity, ref PaginationPage pPage)
        {

            int iResCount = 0;
            sSQL = "select * from " + entity.GetType().Name + " where IsDel='n' ";
            sSQL = "select * from TB_ExtMessage where 1=1 ";
            // Cleared so filters from an earlier call are not carried over.
            sSearch = "";

            // Each non-empty field adds an And-joined substring match, e.g. sMTitle "abc" adds "
            // And sMTitle like '%abc%'".
            if (!string.IsNullOrEmpty(entity.sMTitle))
            {
                sSearch = sSearch + " And sMTitle like '%" + SqlText(entity.sMTitle) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sMIP))
            {
                sSearch = sSearch + " And sMIP like '%" + SqlText(entity.sMIP) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sMUserName))
            {
                sSearch = sSearch + " And sMUserName like '%" + SqlText(entity.sMUserName) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sMUserTel))
            {
                sSearch = sSearch + " And sMUserTel like '%" + SqlText(entity.sMUserTel) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sMUserEmail))
            {
                sSearch = sSearch + " And sMUserEmail like '%" + SqlText(entity.sMUserEmail) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sMIsReplay))
            {
                // Flags and IDs also use LIKE, so a value "1" also matches "10" or "21".
                sSearch = sSearch + " And sMIsReplay like '%" + SqlText(entity.sMIsReplay) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCourseID))
            {
                sSearch = sSearch + " And sCourseID like '%" + SqlText(entity.sCourseID) + "%'";
            }

            // Runs before pPage.sKeyID and pPage.sOrder are read for the Order by clause.
            SkySortInit(ref pPage);

            // The sort column and direction are appended as given.
            sSearch = sSearch + " Order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            // The finished query is kept on the page object along with the results.
            pPage.sSQL = sSQL;
            // res fills pPage by reference and returns the total record count.
            iResCount = res.PaginationPage(sSQL, ref pPage);
            return iResCount;
        }
        #endregion

        #region GetEntityByEntity 按实体查询返回实体
        /// <summary>
        /// 按实体查询返回实体
        /// </summary>
        /// <returns>实体</returns>
        public Us.Entity.Extend.TB_ExtMessage GetEntityByEntity(Us.Entity.Extend.TB_ExtMessage entity)
        {
            return (Us.Entity.Extend.TB_ExtMessage)res.GetEntityByEntity(entity);
        }
        #endregion

        #region GetEntityByEntitySQL 按实体查询返回实体
        /// <summary>
        /// 按实体查询返回实体
        /// </summary>
        /// <returns>实体</returns>
        public Us.Entity.Extend.TB_ExtMessage GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtMessage entity)
        {

            // Makes the same res call as GetEntityByEntity.
            return (Us.Entity.Extend.TB_ExtMessage)res.GetEntityByEntity(entity);
        }
        #endregion

        #region AddByEntity 按实体添加
        /// <summary>
        /// 按实体添加
        /// </summary>
        /// <returns>添加 影响记录数</returns>
        public int AddByEntity(Us.Entity.Extend.TB_ExtMessage entity)
        {
            return res.AddByEntity(entity);
        }
        #endregion

        #region UpdateByEntity 按实体更新
        /// <summary>
        /// 按实体更新
        /// </summary>
        /// <returns>更新 影响记录数</returns>
        public int UpdateByEntity(Us.Entity.Extend.TB_ExtMessage entity)
        {
            return res.UpdateByEntity(entity);
        }
        #endregion

    }
}
