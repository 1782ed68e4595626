/*
 * Builds list and single-row queries for workflow activity records and passes inserts and updates
 * to the inherited data object res. GetList starts from a fixed column list and adds a contains
 * filter for each non-empty search property of the entity. It then adds an order by clause cleaned
 * from the page object, stores the final text in pPage.sSQL and lets res page it. sSQL and sSearch
 * are not declared here, so they are instance state that each GetList call resets and overwrites.
 */
using System;
using System.Text.RegularExpressions;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.Entity.Extend;
using Us.DAL;

namespace Us.BLL.Extend.workflow
{
    public class TB_WorkFlowActivityService : BaseService, IService<TB_WorkFlowActivity>
    {
        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetList(TB_WorkFlowActivity entity, ref PaginationPage pPage)
        {
            int iCount = 0;
            sSQL = "select top 0 * from " + entity.GetType().Name + " (nolock) where 1 =1";
            // Filters are appended after where 1=1 so that each one, including the first, can
            // begin with and.
            sSQL = "select iID, sFlowID, sFormID, sFormName, sFormTitle, sFDetailName, sAuditState from TB_WorkFlowActivity (nolock) where 1=1";
            sSearch = "";
            if (!string.IsNullOrEmpty(entity.sFlowID))
            {
                // Each filter is a contains match, and single quotes are doubled to keep the value
                // inside the literal, so sFlowID O'Brien becomes like '%O''Brien%'. Null and empty
                // properties add no filter.
                sSearch += " and sFlowID like '%" + entity.sFlowID.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sFormName))
            {
                sSearch += " and sFormName like '%" + entity.sFormName.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sFormID))
            {
                sSearch += " and sFormID like '%" + entity.sFormID.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sFormTitle))
            {
                sSearch += " and sFormTitle like '%" + entity.sFormTitle.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sFDetailName))
            {
                sSearch += " and sFDetailName like '%" + entity.sFDetailName.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sAuditState))
            {
                sSearch += " and sAuditState like '%" + entity.sAuditState.Replace("'", "''") + "%' ";
            }
            SkySortInit(ref pPage);
            // Only letters, digits, underscores and dots survive in the sort key, and only letters
            // in the direction. sKeyID iID with sOrder desc gives order by iID desc, and a null
            // value contributes an empty string.
            sSearch += " order by " + Regex.Replace(pPage.sKeyID ?? "", @"[^\w\.]", "") + " " + Regex.Replace(pPage.sOrder ?? "", "[^A-Za-z]", "");
            sSQL += sSearch;
            // The full query text is kept on the page object before it goes to res, so the caller
            // can read back what was passed.
            pPage.sSQL = sSQL;
            iCount = res.PaginationPage(sSQL, ref pPage);
            return iCount;
        }
        /// <summary>
        /// 实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_WorkFlowActivity GetEntityByEntity(TB_WorkFlowActivity entity)
        {
            return (TB_WorkFlowActivity)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_WorkFlowActivity GetEntityByEntitySQL(TB_WorkFlowActivity entity)
        {
            // Makes the same call as GetEntityByEntity without a custom query, unlike the detail
            // service's version.
            return (TB_WorkFlowActivity)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 增
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddByEntity(TB_WorkFlowActivity entity)
        {
            return res.AddByEntity(entity);
        }
        /// <summary>
        /// 改
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateByEntity(TB_WorkFlowActivity entity)
        {
            return res.UpdateByEntity(entity);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public TB_WorkFlowActivityService()
        {

        }
    }
}
