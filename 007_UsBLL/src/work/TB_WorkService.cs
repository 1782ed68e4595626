/*
 * Builds the paged work-item list and the single-item lookup, and passes insert, update and key
 * checks to the res member and the base KeyIDIsHave overload. GetList opens two nested derived
 * tables around a join of TB_Work with its creator, the creator's department and the users in
 * sPUserID and sPFUserID. It appends the filters inside the innermost query, closes both levels
 * and sorts on the outer one. GetEntityByEntitySQL differs from GetEntityByEntity in that it
 * passes an explicit query by sWorkID.
 */
using System;

using Us.Entity;
using Us.FrameWork;
using System.Web;

namespace Us.BLL.work
{
    /// <summary> 
    /// 功能：工作任务 业务处理类
    /// </summary>
    public class TB_WorkService : BaseService, IServiceV2<TB_Work>
    {
        /// <summary> 
        /// 查询 - 分页列表
        /// </summary> 
        /// <param name="entity">实体类 - 工作任务</param>
        /// <param name="pPage">分页参数</param> 
        public int GetList(TB_Work entity, ref PaginationPage pPage)
        {
            int res = 0;
            sSQL = "SELECT * FROM " + entity.GetType().Name + Res.Str.WHERE;
            sSearch = "";

            // WHERE 1=1 lets every optional filter start with AND; unlike the other lists, deleted
            // rows are not excluded here unless sIsDel is given.
            sSQL = @"SELECT * FROM ( SELECT * FROM (SELECT W.* ,U.sUserName AS UserName,U.sUserEmail AS sMail,PU.sUserName AS PUserName,PFU.sUserName AS PFUserName,
                        D.sDeptName AS DeptName FROM TB_Work W
                     LEFT JOIN TB_UserInfo U ON W.sCreateBy=U.sUserID
                     LEFT JOIN TB_Department D ON U.sDeptID=D.sDeptID
                     LEFT JOIN TB_UserInfo PU ON W.sPUserID=PU.sUserID
                     LEFT JOIN TB_UserInfo PFU ON W.sPFUserID=PFU.sUserID
                    WHERE 1=1 ";

            if (!string.IsNullOrEmpty(entity.sWorkID))
                sSearch += " AND W.sWorkID='" + entity.sWorkID.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sDateID))
                sSearch += " AND W.sDateID='" + entity.sDateID.Replace("'", "''") + "'";

            // Work name is a substring match: the value goes between % signs, and any % or _ it
            // holds also act as LIKE wildcards.
            if (!string.IsNullOrEmpty(entity.sWorkName))
                sSearch += " AND W.sWorkName like '%" + entity.sWorkName.Replace("'", "''") + "%'";

            if (!string.IsNullOrEmpty(entity.sBITypeID))
                sSearch += " AND W.sBITypeID='" + entity.sBITypeID.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sSITypeID))
                sSearch += " AND W.sSITypeID='" + entity.sSITypeID.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sEvalID))
                sSearch += " AND W.sEvalID='" + entity.sEvalID.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sWorkState))
                sSearch += " AND W.sWorkState='" + entity.sWorkState.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sPUserName))
                sSearch += " AND PU.sUserName='" + entity.sPUserName.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sPFUserName))
                sSearch += " AND PFU.sUserName='" + entity.sPFUserName.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sPFUserName))
                sSearch += " AND PFU.sUserName='" + entity.sPFUserName.Replace("'", "''") + "'";

            // The OR filter on the two user columns applies only when both sPUserID and sPFUserID
            // are set, e.g. u1 and u2 give AND (W.sPUserID='u1' OR W.sPFUserID='u2'); with only
            // one set, neither is filtered.
            if (!string.IsNullOrEmpty(entity.sPUserID) && !string.IsNullOrEmpty(entity.sPFUserID))
                sSearch += " AND (W.sPUserID='" + entity.sPUserID.Replace("'", "''") + "' OR W.sPFUserID='" + entity.sPFUserID.Replace("'", "''") + "')";

            if (!string.IsNullOrEmpty(entity.sCreateBy))
                sSearch += " AND W.sCreateBy='" + entity.sCreateBy.Replace("'", "''") + "' ";

            // sIsDel is filtered only when given, so an empty value lists both deleted and live
            // work items.
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                sSearch += " AND W.sIsDel='" + entity.sIsDel.Replace("'", "''") + "'";
            }

            SkySortInit(ref pPage);
            // The suffix closes the two derived tables opened in the base query, A inside B. ORDER
            // BY applies to the outer level, so sKeyID is unqualified and must be a column name
            // that B exposes.
            sSearch += " ) AS A ) B ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;

            res = this.res.PaginationPage(sSQL, ref pPage);

            return res;
        }

        /// <summary> 
        /// 查询 - 根据ID
        /// </summary>  
        /// <param name="entity">实体类 - 工作任务</param>
        public TB_Work GetEntityByEntity(TB_Work entity)
        {
            return (TB_Work)res.GetEntityByEntity(entity);
        }

        /// <summary> 
        /// 查询 - 根据ID SQL
        /// </summary>  
        /// <param name="entity">实体类 - 工作任务</param>
        public TB_Work GetEntityByEntitySQL(TB_Work entity)
        {
            // A null sWorkID is treated as an empty string so Replace is not called on null.
            sSQL = "SELECT * FROM TB_Work WHERE sWorkID='" + (entity.sWorkID ?? "").Replace("'", "''") + "'";
            return (TB_Work)res.GetEntityByEntity(entity, sSQL);
        }

        /// <summary> 
        /// 添加
        /// </summary>  
        /// <param name="entity">实体类 - 工作任务</param>
        public int AddByEntity(TB_Work entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary> 
        /// 修改
        /// </summary>  
        /// <param name="entity">实体类 - 工作任务</param>
        public int UpdateByEntity(TB_Work entity)
        {
            return res.UpdateByEntity(entity);
        }

        /// <summary>
        /// 判断主键（iID）是否存在
        /// </summary>
        public bool KeyIDIsHave(string sKeyID)
        {
            // The given text is checked against the iID column of TB_Work.
            return KeyIDIsHave("TB_Work", "iID", sKeyID);
        }
    }
}
