/*
 * Lists, loads, inserts and updates reward and punishment detail rows through the shared res data
 * layer. GetList, GetListWF and GetListSum follow the same path. Each resets sSearch and appends
 * an "and" condition for every filter field that is set, with quotes doubled by SqlSafe.
 * SkySortInit then prepares pPage, and an ORDER BY built from pPage.sKeyID and pPage.sOrder is
 * added. The final text is stored in pPage.sSQL and passed to res.PaginationPage, whose result is
 * returned. sSQL and sSearch are instance state that every list method overwrites, so each call
 * only sees the text it built itself. The single-entity, insert and update methods hand the entity
 * straight to res.
 */
using System;


using Us.BLL;
using Us.Entity;
using Us.FrameWork;
using Us.DAL;
using Us.Entity.Extend;

namespace Us.BLL.Extend.exttrain
{
    /// <summary>
    /// 奖惩明细服务类 
    /// </summary>
    public class TB_ExtRewardDetailService : BaseService, Us.FrameWork.IService<Us.Entity.Extend.TB_ExtRewardDetail>
    {
        /// <summary>
        /// Doubles each single quote so a value can only end its SQL literal where the code closes
        /// it: O'Brien becomes O''Brien. Null stays null, and concatenating null adds nothing to
        /// the query. Only quotes change, so % and _ in a value still act as LIKE wildcards.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取奖惩明细列表
        /// </summary>
        /// <param name="entity">奖惩明细实体类</param>
        /// <param name="pPage">传出参数,底部控件用的实体类</param>
        /// <returns>奖惩明细列表</returns>
        public int GetList(TB_ExtRewardDetail entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSQL = "select * from " + entity.GetType().Name + " ";
            // The reset matters because sSearch is instance state; without it, conditions left by
            // an earlier call on the same object would be appended again.
            sSearch = "";//查询条件初始化

            //优化SQL
            sSQL = @"
SELECT
a.iID, a.sRID as RID,             
a.sRDName as RDName,             
a.sRewardType as RewardType,             
a.sUserID as UserID,             
a.sUserName as UserName,             
a.sSkyDID as SkyDID,             
a.sSkyCID as SkyCID,             
a.sRDCompany as RDCompany, a.sRDAddr as RDAddr,
a.sRDDate as RDDate, a.sRDInfo as RDInfo, a.sRDSelfNote as RDSelfNote, a.sRDCompanyNote as RDCompanyNote, a.sSkyPID as SkyPID, a.sRDUser as RDUser, a.sRewardCType as RewardCType, a.sFlowID as FlowID,
a.RTitle,             
a.Notes,             
a.RewardSum,             
a.PunishSum,             
a.wftimes,             
a.sWFState as Wfstate,             
a.sIsDel as IsDel
from TB_ExtRewardDetail a where 1=1
";
            // The base query ends in where 1=1 so every filter can begin with "and" whether or not
            // another came first, and each filter ends in a space to keep the next one apart. A
            // field that is null or empty adds no condition, so an entity with no filters set
            // pages through all rows; a whitespace-only value is not empty and still becomes a
            // condition.
            if (!String.IsNullOrEmpty(entity.sRID))
            {
                sSearch += "and a.sRID ='" + SqlSafe(entity.sRID) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sRDName))
            {
                // sRDName matches anywhere in the column: "train" becomes like '%train%'.
                sSearch += "and a.sRDName like '%" + SqlSafe(entity.sRDName) + "%'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sRewardType))
            {
                sSearch += "and a.sRewardType ='" + SqlSafe(entity.sRewardType) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += "and a.sUserID ='" + SqlSafe(entity.sUserID) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += "and a.sUserName ='" + SqlSafe(entity.sUserName) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += "and a.sSkyDID ='" + SqlSafe(entity.sSkyDID) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sSkyCID))
            {
                // sSkyCID is a prefix match: "0102" becomes like '0102%' and also returns any
                // value starting with 0102, such as 010203.
                sSearch += "and a.sSkyCID like '" + SqlSafe(entity.sSkyCID) + "%'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sWFState))
            {
                sSearch += "and a.sWFState='" + SqlSafe(entity.sWFState) + "'" + " ";
            }
            // SkySortInit runs first because the ORDER BY clause reads pPage.sKeyID and
            // pPage.sOrder straight after it.
            SkySortInit(ref pPage);
            sSearch = sSearch + " " + " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;

            // The finished query is kept on pPage as well as being run, so the caller can read the
            // exact text behind the page it received.
            pPage.sSQL = sSQL;
            // pPage goes by reference so res can fill it, and the integer res returns is passed
            // back unchanged.
            iReturn = res.PaginationPage(sSQL, ref pPage);


            return iReturn;
        }
        /// <summary>
        /// 根据实体条件获取实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_ExtRewardDetail GetEntityByEntity(TB_ExtRewardDetail entity)
        {
            // The entity is the lookup condition; whatever res finds is cast back to
            // TB_ExtRewardDetail.
            return (TB_ExtRewardDetail)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 根据SQL获取根据SQL实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_ExtRewardDetail GetEntityByEntitySQL(TB_ExtRewardDetail entity)
        {
            
            //暂未启用,请勿使用
            return (TB_ExtRewardDetail)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 插入实体(直接实体类，内部默认连接数据库)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddByEntity(TB_ExtRewardDetail entity)
        {
            return res.AddByEntity(entity);
        }
        /// <summary>
        /// 修改实体(直接实体类，内部默认连接数据库)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateByEntity(TB_ExtRewardDetail entity)
        {
            return res.UpdateByEntity(entity);
        }
         
         
                
        /// <summary>
        /// 获取奖惩明细列表_流程用
        /// </summary>
        /// <param name="entity">奖惩明细实体类</param>
        /// <param name="pPage">传出参数,底部控件用的实体类</param>
        /// <returns>奖惩明细列表</returns>
        public int GetListWF(TB_ExtRewardDetail entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSQL = "select * from " + entity.GetType().Name + " ";
            sSearch = "";//查询条件初始化

            //优化SQL
            sSQL = @"
SELECT
a.iID, a.sRID as RID,             
a.sRDName as RDName,             
a.sRewardType as RewardType,             
a.sUserID as UserID,             
a.sUserName as UserName,             
a.sSkyDID as SkyDID,             
a.sSkyCID as SkyCID,             
a.RTitle,             
a.Notes,             
isnull(a.RewardSum,0) as RewardSum,             
isnull(a.PunishSum,0) as PunishSum,             
a.wftimes,             
a.sWFState as Wfstate,             
a.sIsDel as IsDel
,a.sCreateBy as createby
from TB_ExtRewardDetail a
where sWFState>=3 and wfid='TB_ExtReward'";
            // The base query already limits rows to sWFState>=3 and wfid='TB_ExtReward', so these
            // filters only narrow that set. isnull turns missing RewardSum and PunishSum into 0.
            if (!String.IsNullOrEmpty(entity.sRID))
            {
                sSearch += "and a.sRID ='" + SqlSafe(entity.sRID) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sRDName))
            {
                sSearch += "and a.sRDName like '%" + SqlSafe(entity.sRDName) + "%'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sRewardType))
            {
                sSearch += "and a.sRewardType ='" + SqlSafe(entity.sRewardType) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += "and a.sUserID ='" + SqlSafe(entity.sUserID) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += "and a.sUserName ='" + SqlSafe(entity.sUserName) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += "and a.sSkyDID ='" + SqlSafe(entity.sSkyDID) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += "and a.sSkyCID like '" + SqlSafe(entity.sSkyCID) + "%'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sWFState))
            {
                sSearch += "and a.sWFState='" + SqlSafe(entity.sWFState) + "'" + " ";
            }
            // Unlike GetList, this method also filters sIsDel by exact value and sCreateBy by
            // prefix, for example "u1" becomes like 'u1%'.
            if (!String.IsNullOrEmpty(entity.sIsDel))
            {
                sSearch += "and a.sIsDel='" + SqlSafe(entity.sIsDel) + "'" + " ";
            }
            if(!String.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += "and a.sCreateBy like '" + SqlSafe(entity.sCreateBy) + "%'" + " ";
            }
            SkySortInit(ref pPage);
            sSearch = sSearch + " " + " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;

            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);


            return iReturn;
        }
        
        /// <summary>
        /// 获取奖惩列表_统计合计
        /// </summary>
        /// <param name="entity">奖惩明细实体类</param>
        /// <param name="pPage">传出参数,底部控件用的实体类</param>
        /// <returns>奖惩明细列表</returns>
        public int GetListSum(TB_ExtRewardDetail entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            // Reads the TB_ExtReward table rather than the detail table and returns only iID and
            // RID; no aggregate is computed in this SQL.
            sSQL = @"SELECT a.iID, a.sRID as RID FROM TB_ExtReward a where 1=1 ";
            sSearch = "";
            // Only sSkyDID and sIsDel are used as filters here; other fields of entity have no
            // effect.
            if (!String.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += "and a.sSkyDID ='" + SqlSafe(entity.sSkyDID) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sIsDel))
            {
                sSearch += "and a.IsDel ='" + SqlSafe(entity.sIsDel) + "'" + " ";
            }
            SkySortInit(ref pPage);
            sSearch = sSearch + " " + " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;

            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);


            return iReturn;
        }
    }
}
