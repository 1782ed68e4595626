/*
 * Builds the paged work-plan list query and runs it, and passes single-record lookup, insert and
 * update straight to the res member. GetList starts from a fixed join of TB_WorkPlan with
 * TB_UserInfo that keeps only rows whose sIsDel is '0'. It then appends one AND clause for each
 * non-empty filter field on the entity, adds an ORDER BY built from the page object, and hands the
 * finished text to res.PaginationPage. sSQL and sSearch are instance members, not locals, and are
 * reset on every call.
 */
using System;

using Us.Entity;
using Us.FrameWork;
using System.Web;

namespace Us.BLL.work
{
    /// <summary> 
    /// 功能：计划 业务处理类
    /// </summary>
    public class TB_WorkPlanService : BaseService, IService<TB_WorkPlan>
    {
        /// <summary> 
        /// 查询 - 分页列表
        /// </summary> 
        /// <param name="entity">实体类 - 计划</param>
        /// <param name="pPage">分页参数</param> 
        public int GetList(TB_WorkPlan entity, ref PaginationPage pPage)
        {
            int res = 0;
            sSearch = "";
            sSQL = "SELECT * FROM " + entity.GetType().Name + Res.Str.WHERE;

            // LEFT JOIN keeps plans whose sUserID has no matching user; UserName is NULL for those
            // rows.
            sSQL = @"SELECT P.*,U.sUserName AS UserName 
                    FROM TB_WorkPlan P
                    LEFT JOIN TB_UserInfo U ON P.sUserID=U.sUserID
                    WHERE P.sIsDel = '0' ";

            if (!string.IsNullOrEmpty(entity.sDateID))
            {
                // Single quotes are doubled so the value stays inside its SQL string literal, e.g.
                // ab'c is written as 'ab''c'.
                sSearch += " AND P.sDateID='" + entity.sDateID.Replace("'", "''") + "'";
            }

            if (!string.IsNullOrEmpty(entity.sUserID))
                sSearch += " AND (P.sUserID='" + entity.sUserID.Replace("'", "''") + "' OR P.sCreateBy='" + entity.sUserID.Replace("'", "''") + "')";

            if (!string.IsNullOrEmpty(entity.sUserName))
                sSearch += " AND U.sUserName='" + entity.sUserName.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sWPType))
                sSearch += " AND sWPType='" + entity.sWPType.Replace("'", "''") + "'";

            // SkySortInit runs before sKeyID and sOrder are read, so whatever it sets on pPage
            // goes into the sort; sKeyID iID with sOrder DESC gives ORDER BY P.iID DESC, so sKeyID
            // must be a TB_WorkPlan column.
            SkySortInit(ref pPage);
            sSearch += " ORDER BY P." + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;

            // The local int res hides the member of the same name, hence this.res; the paged
            // call's return value is passed back unchanged.
            res = this.res.PaginationPage(sSQL, ref pPage);

            return res;
        }

        /// <summary> 
        /// 查询 - 根据ID
        /// </summary>  
        /// <param name="entity">实体类 - 计划</param>
        public TB_WorkPlan GetEntityByEntity(TB_WorkPlan entity)
        {
            return (TB_WorkPlan)res.GetEntityByEntity(entity);
        }

        /// <summary> 
        /// 查询 - 根据ID SQL
        /// </summary>  
        /// <param name="entity">实体类 - 计划</param>
        public TB_WorkPlan GetEntityByEntitySQL(TB_WorkPlan entity)
        {
            return (TB_WorkPlan)res.GetEntityByEntity(entity);
        }

        /// <summary> 
        /// 添加
        /// </summary>  
        /// <param name="entity">实体类 - 计划</param>
        public int AddByEntity(TB_WorkPlan entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary> 
        /// 修改
        /// </summary>  
        /// <param name="entity">实体类 - 计划</param>
        public int UpdateByEntity(TB_WorkPlan entity)
        {
            return res.UpdateByEntity(entity);
        }
    }
}
