/*
 * Queries and saves workflow detail records through the inherited res object. GetList builds a
 * six-column select, adds a contains filter for each non-empty search property and cleans the
 * caller's sort key and direction into an order by. It then stores the text in pPage.sSQL and
 * hands it to res for paging. GetEntityByEntitySQL differs from the plain lookup by supplying its
 * own top 1 query keyed on sFDetailID.
 */
using System;
using System.Text.RegularExpressions;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.Entity.Extend;
using Us.DAL;

namespace Us.BLL.Extend.workflow
{
    public class TB_WorkFlowDetailService : BaseService, IService<TB_WorkFlowDetail>
    {
        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetList(TB_WorkFlowDetail entity, ref PaginationPage pPage)
        {
            int iCount = 0;
            sSQL = "select top 0 * from " + entity.GetType().Name + " (nolock) where 1 =1";
            // Filters follow where 1=1 so every added condition can start with and; properties
            // that are null or empty are skipped.
            sSQL = "select iID, sFlowID, sFDetailID, sFDetailName, sFDetailState,sFDetailType from TB_WorkFlowDetail (nolock) where 1=1";
            sSearch = "";
            if (!string.IsNullOrEmpty(entity.sFlowID))
            {
                sSearch += " and sFlowID like '%" + entity.sFlowID.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sFDetailID))
            {
                sSearch += " and sFDetailID like '%" + entity.sFDetailID.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sFDetailName))
            {
                sSearch += " and sFDetailName like '%" + entity.sFDetailName.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sFDetailState))
            {
                sSearch += " and sFDetailState like '%" + entity.sFDetailState.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sFDetailType))
            {
                sSearch += " and sFDetailType like '%" + entity.sFDetailType.Replace("'", "''") + "%' ";
            }
            SkySortInit(ref pPage);
            // The sort key keeps only word characters and dots, and the direction keeps only
            // letters, so a key of sFDetailID; with order asc becomes order by sFDetailID asc.
            sSearch += " order by " + Regex.Replace(pPage.sKeyID ?? "", @"[^\w\.]", "") + " " + Regex.Replace(pPage.sOrder ?? "", "[^A-Za-z]", "");
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            // The count returned by res is the method's result; pPage is passed by ref so res can
            // update the page object.
            iCount = res.PaginationPage(sSQL, ref pPage);
            return iCount;
        }
        /// <summary>
        /// 实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_WorkFlowDetail GetEntityByEntity(TB_WorkFlowDetail entity)
        {
            return (TB_WorkFlowDetail)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_WorkFlowDetail GetEntityByEntitySQL(TB_WorkFlowDetail entity)
        {
            // Looks up by exact sFDetailID only and takes the first row. A null ID is treated as
            // empty text, and quotes are doubled so the ID stays one literal.
            sSQL = "select top 1 * from TB_WorkFlowDetail where sFDetailID='" + (entity.sFDetailID ?? "").Replace("'", "''") + "'";
            return (TB_WorkFlowDetail)res.GetEntityByEntity(entity, sSQL);
        }
        /// <summary>
        /// 增
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddByEntity(TB_WorkFlowDetail entity)
        {
            return res.AddByEntity(entity);
        }
        /// <summary>
        /// 改
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateByEntity(TB_WorkFlowDetail entity)
        {
            return res.UpdateByEntity(entity);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public TB_WorkFlowDetailService()
        {

        }
    }
}
