/*
 * Builds SQL SELECT statements for the TB_ExtChangeArea table and its workflow counterpart, then
 * passes them to res for paging, single-row lookup or a plain DataTable fill. Each list method
 * writes the same pattern into the shared sSQL and sSearch members: a base SELECT, optional AND
 * filters taken from the non-empty properties of the entity, then an ORDER BY on uCreateOn. The
 * finished statement is stored on the PaginationPage before res.PaginationPage runs it. Because
 * sSQL and sSearch are overwritten at the start of every call, concurrent calls on one instance
 * would share them. Inserts and updates go straight to res with no SQL built here.
 */
using System;
using System.Web;
using System.Data;

using Us.BLL;
using Us.DAL;
using Us.Entity;
using Us.FrameWork;
using Us.Entity.Extend.GX;

namespace Us.BLL.Extend.extgx
{
    /// <summary>
    /// 类名：业务处理类
    /// 文件名：TB_ExtChangeAreaService.cs
    /// 描述：定义方法
    /// </summary>
    public class TB_ExtChangeAreaService : BaseService, IService<TB_ExtChangeArea>
    {
        #region 基础方法
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="pPage">分页类</param>
        /// <returns>分页结果集</returns>
        public int GetList(TB_ExtChangeArea entity, ref PaginationPage pPage)
        {
            int iCount = 0;
            sSQL = "--Get" + entity.GetType().Name + " By " + Environment.NewLine;
            // WHERE 1=1 lets every optional filter below begin with AND, whether or not an earlier
            // one was added.
            sSQL = "SELECT * FROM TB_ExtChangeArea WHERE 1=1 " + Environment.NewLine;
            sSearch = "";
            // Each filter is added only when its property is non-null and non-empty, so an entity
            // with nothing set lists every row.
            if (!String.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += " AND sUserID='" + SqlEscape(entity.sUserID) + "'" + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += " AND sUserName='" + SqlEscape(entity.sUserName) + "'" + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(entity.sCAType))
            {
                sSearch += " AND sCAType='" + SqlEscape(entity.sCAType) + "'" + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(entity.sWFState))
            {
                sSearch += " AND sWFState='" + SqlEscape(entity.sWFState) + "'";
            }
            // Area codes match by prefix. A value of 45 keeps rows whose sSkyDID or sSkyPID starts
            // with 45, and sSkyPID is paired the same way with sSkyCID, and sSkyCID with sSkyAID.
            // A value containing Sky_ adds no filter at all. The casts compare the columns as
            // strings.
            if (!String.IsNullOrEmpty(entity.sSkyDID) && entity.sSkyDID.IndexOf("Sky_") < 0)
            {
                sSearch += " AND (CAST(sSkyDID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyDID) + "%' or CAST(sSkyPID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyDID) + "%')" + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(entity.sSkyPID) && entity.sSkyPID.IndexOf("Sky_") < 0)
            {
                sSearch += " AND (CAST(sSkyPID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyPID) + "%' or CAST(sSkyCID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyPID) + "%')" + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(entity.sSkyCID) && entity.sSkyCID.IndexOf("Sky_") < 0)
            {
                sSearch += " AND (CAST(sSkyCID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyCID) + "%' or CAST(sSkyAID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyCID) + "%')" + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(entity.sSkyAID) && entity.sSkyAID.IndexOf("Sky_") < 0)
            {
                sSearch += " AND (CAST(sSkyAID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyAID) + "%' or CAST(sSkyAID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyAID) + "%')" + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += " AND sCreateBy='" + SqlEscape(entity.sCreateBy) + "'";
            }
            // ORDER BY has to come after every filter, so any new filter must be appended above
            // this line. Rows are returned newest uCreateOn first.
            sSearch += " ORDER BY uCreateOn DESC" + Environment.NewLine;
            sSQL += sSearch;
            // The full statement is stored on pPage before res.PaginationPage runs it. Its integer
            // result is returned unchanged.
            pPage.sSQL = sSQL;
            iCount = res.PaginationPage(sSQL, ref pPage);
            return iCount;

        }

        /// <summary>
        /// 根据实体对象获取实体类
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>实体类</returns>
        public TB_ExtChangeArea GetEntityByEntity(TB_ExtChangeArea entity)
        {
            // The lookup is left entirely to res. The result is cast back to TB_ExtChangeArea.
            return (TB_ExtChangeArea)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 根据实体对象获取实体类
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>实体类</returns>
        public TB_ExtChangeArea GetEntityByEntitySQL(TB_ExtChangeArea entity)
        {
            // Selects by iID alone. Any other properties set on entity play no part in this
            // statement.
            sSQL = "SELECT * FROM TB_ExtChangeArea  WHERE iID=" + entity.iID;
            return (TB_ExtChangeArea)res.GetEntityByEntity(entity, sSQL);
        }

        public TB_ExtChangeArea GetEntityByEntitySQL(TB_ExtChangeArea entity, ref System.Data.DataTable dt)
        {
            // Matches on sUserID only. The same statement first fills dt and is then run again
            // through res to build the returned entity, so the caller gets both the table and one
            // entity.
            sSQL = "SELECT * FROM TB_ExtChangeArea where sUserID='" + SqlEscape(entity.sUserID) + "'";
            res.ExecuteSQL(sSQL, ref dt);
            return (TB_ExtChangeArea)res.GetEntityByEntity(entity, sSQL);
        }

        /// <summary>
        /// 增加实体带回iid
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>影响条数</returns>
        public int AddByEntity(TB_ExtChangeArea entity)
        {
            // Inserting is done entirely by res. Its integer result is passed back as is.
            return res.AddByEntity(entity);

        }

        /// <summary>
        /// 修改实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>影响条数</returns>
        public int UpdateByEntity(TB_ExtChangeArea entity)
        {
            // Like the insert, the update is done by res, and its result is returned unchanged.
            return res.UpdateByEntity(entity);
        }

        #endregion
        /// <summary>
        /// Overload taking a SkyStudent. None of its properties filter the query, so every
        /// TB_ExtChangeArea row is paged, newest first. entity must not be null, because its type
        /// name is read first.
        /// </summary>
        public int GetList(Us.Entity.Extend.GX.SkyStudent entity, ref PaginationPage pPage)
        {
            int iCount = 0;
            sSQL = "--Get" + entity.GetType().Name + " By " + Environment.NewLine;
            sSQL = "SELECT * FROM TB_ExtChangeArea " + Environment.NewLine;
            sSearch = "";

            sSearch += " ORDER BY uCreateOn DESC" + Environment.NewLine;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iCount = res.PaginationPage(sSQL, ref pPage);
            return iCount;

        }

        /// <summary>
        /// Uses the same filter scheme as the first GetList, but on TB_ExtChangeAreaWorkFlow. It
        /// does not filter on sWFState. It adds exact matches on sWFInstance and sUpdateBy. Area
        /// codes are skipped when they contain a hyphen instead of Sky_.
        /// </summary>
        public int GetListWorkFlow(TB_ExtChangeArea entity, ref PaginationPage pPage)
        {
            int iCount = 0;
            sSQL = "--Get" + entity.GetType().Name + " By " + Environment.NewLine;
            sSQL = "SELECT * FROM TB_ExtChangeAreaWorkFlow WHERE 1=1" + Environment.NewLine;
            sSearch = "";
            if (!String.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += " AND sUserID='" + SqlEscape(entity.sUserID) + "'" + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += " AND sUserName='" + SqlEscape(entity.sUserName) + "'" + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(entity.sCAType))
            {
                sSearch += " AND sCAType='" + SqlEscape(entity.sCAType) + "'" + Environment.NewLine;
            }
            // For example, 45-01 contains a hyphen and adds no condition, while 4501 becomes a
            // prefix match on sSkyDID or sSkyPID.
            if (!String.IsNullOrEmpty(entity.sSkyDID) && entity.sSkyDID.IndexOf("-") < 0)
            {
                sSearch += " AND (CAST(sSkyDID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyDID) + "%' or CAST(sSkyPID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyDID) + "%')" + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(entity.sSkyPID) && entity.sSkyPID.IndexOf("-") < 0)
            {
                sSearch += " AND (CAST(sSkyPID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyPID) + "%' or CAST(sSkyCID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyPID) + "%')" + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(entity.sSkyCID) && entity.sSkyCID.IndexOf("-") < 0)
            {
                sSearch += " AND (CAST(sSkyCID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyCID) + "%' or CAST(sSkyAID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyCID) + "%')" + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(entity.sSkyAID) && entity.sSkyAID.IndexOf("-") < 0)
            {
                sSearch += " AND (CAST(sSkyAID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyAID) + "%' or CAST(sSkyAID as VARCHAR(MAX)) LIKE '" + SqlEscape(entity.sSkyAID) + "%')" + Environment.NewLine;
            }
            // sWFInstance, sCreateBy and sUpdateBy are exact matches and can be combined. Setting
            // all three keeps only rows that satisfy each one.
            if (!String.IsNullOrEmpty(entity.sWFInstance))
            {
                sSearch += " AND sWFInstance='" + SqlEscape(entity.sWFInstance) + "'";
            }
            if (!String.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += " AND sCreateBy='" + SqlEscape(entity.sCreateBy) + "'";
            }
            if (!String.IsNullOrEmpty(entity.sUpdateBy))
            {
                sSearch += " AND sUpdateBy='" + SqlEscape(entity.sUpdateBy) + "'";
            }
            sSearch += " ORDER BY uCreateOn DESC" + Environment.NewLine;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iCount = res.PaginationPage(sSQL, ref pPage);
            return iCount;

        }



        /// <summary>
        /// 获取表list
        /// </summary>
        /// <param name="sID">ln_failID</param>
        /// <returns></returns>
        public System.Data.DataTable GetDataList(string sID)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            // Returns every row whose sFatherID equals sID, or an empty table when none match. A
            // null sID escapes to null, and concatenation turns that into an empty string, so the
            // query then matches sFatherID = ''.
            sSQL = @"select *from TB_ExtChangeArea where sFatherID ='" + SqlEscape(sID) + "'";
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted SQL literals built above.
        /// For example, it's becomes it''s. A null value is returned as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
