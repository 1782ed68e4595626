/*
 * Reads and writes operation-log records through one DbTools instance created in the constructor.
 * GetList builds a paged query in steps: a base SELECT on the table named after the entity's
 * runtime type, a filter clause for each non-empty field of the sample entity, then an ORDER BY
 * taken from the page object. The get, add and update methods pass entities straight to DbTools.
 * sSQL and sSearch are instance fields that each call overwrites.
 */
using System;
using System.Linq;
using Us.FrameWork;

namespace Us.BLL.basic
{
    /// <summary>
    /// 操作日志服务
    /// </summary>
    public class TB_OprLogService : BaseService, IService<Us.FrameWork.TB_OprLog>
    {
        /// <summary>
        /// 数据连接
        /// </summary>
        public Us.FrameWork.DbTools res;
        /// <summary>
        /// 临时变量，拼接最终的SQL语句
        /// </summary>
        public string sSQL;
        /// <summary>
        /// 临时变量，拼接Where语句
        /// </summary>
        public string sSearch;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TB_OprLogService()
        {
            res = new FrameWork.DbTools();   //数据引擎初始化
            sSQL = "";
            sSearch = "";
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="sValue">原值</param>
        /// <returns>转义后的值</returns>
        private static string SqlText(string sValue)
        {
            // Doubling each single quote keeps the value inside its quoted SQL literal, so it's
            // becomes it''s. A null value is returned as null.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 取列表
        /// </summary>
        /// <param name="objType">对象类型</param>
        /// <param name="pPage">分页对象</param>
        /// <returns>分页结果</returns>
        public int GetList(FrameWork.TB_OprLog objType, ref FrameWork.PaginationPage pPage)
        {
            int iRes = 0;
            // sSearch is a field, so it is cleared here; otherwise filters from an earlier call
            // would carry over.
            sSearch = "";

            sSQL = "SELECT * FROM " + objType.GetType().Name + " WHERE 1=1";
            #region 条件
            sSQL += " AND 1=1";

            if (!string.IsNullOrEmpty(objType.sCreateBy))
            {
                // LIKE with % on both sides matches anywhere in the text. sLType and sLModel below
                // use exact equality instead.
                sSearch = sSearch + " AND (a.sCreateBy like '%" + SqlText(objType.sCreateBy) + "%')";
            }
            if (!string.IsNullOrEmpty(objType.sUpdateBy))
            {
                sSearch = sSearch + " AND (a.sUpdateBy like '%" + SqlText(objType.sUpdateBy) + "%')";
            }
            if (!string.IsNullOrEmpty(objType.sLType))
            {
                sSearch = sSearch + " AND (a.sLType = '" + SqlText(objType.sLType) + "')";
            }
            if (!string.IsNullOrEmpty(objType.sLModel))
            {
                sSearch = sSearch + " AND (a.sLModel = '" + SqlText(objType.sLModel) + "')";
            }
            if (!string.IsNullOrEmpty(objType.sIP))
            {
                sSearch = sSearch + " AND (a.sIP like '%" + SqlText(objType.sIP) + "%')";
            }
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                // The date value is a string here. DbTools builds the condition text from it and
                // the column name.
                sSearch += res.DBCreateSQLDatePara(" AND ", objType.dCreateDate, "u.dCreateDate");
            }
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara(" AND ", objType.dUpdateDate, "u.dUpdateDate");
            }

            #endregion

            // This runs before sKeyID and sOrder are read, because it takes the page by reference
            // and can set them.
            SkySortInit(ref pPage);
            sSearch = sSearch + " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            // The final statement is kept on the page object, so the caller can see what was run.
            pPage.sSQL = sSQL;
            // DbTools fills pPage by reference, and its return value is passed back unchanged.
            iRes = res.PaginationPage(sSQL, ref pPage); //分页

            return iRes;
        }

        /// <summary>
        /// 用实体取实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>实体对象</returns>
        public Us.FrameWork.TB_OprLog GetEntityByEntity(Us.FrameWork.TB_OprLog entity)
        {
            return (FrameWork.TB_OprLog)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 用实体取实体2
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>实体对象</returns>
        public Us.FrameWork.TB_OprLog GetEntityByEntitySQL(Us.FrameWork.TB_OprLog entity)
        {
            // This looks up the record by iID alone, while GetEntityByEntity leaves building the
            // query to DbTools.
            sSQL = "select * from TB_OprLog where iID=" + entity.iID;
            return (FrameWork.TB_OprLog)res.GetEntityByEntity(entity, sSQL);
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>受影响行数</returns>
        public int AddByEntity(Us.FrameWork.TB_OprLog entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 修改实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>受影响行数</returns>
        public int UpdateByEntity(Us.FrameWork.TB_OprLog entity)
        {
            return res.UpdateByEntity(entity);
        }
    }
}
