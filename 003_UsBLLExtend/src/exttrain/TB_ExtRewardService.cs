/*
 * Lists, loads, inserts and updates reward rule rows of TB_ExtReward through res. GetList builds
 * its SQL like the detail service: a where 1=1 base, an "and" clause for each non-empty filter
 * with quotes doubled by SqlSafe, then ORDER BY from pPage after SkySortInit. The text is kept in
 * pPage.sSQL before paging. GetEntityByEntitySQL looks up a single row by sRID with its own
 * SELECT.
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
    /// 奖惩服务类 
    /// </summary>
    public class TB_ExtRewardService : BaseService, Us.FrameWork.IService<Us.Entity.Extend.TB_ExtReward>
    {
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取奖惩列表
        /// </summary>
        /// <param name="entity">奖惩实体类</param>
        /// <param name="pPage">传出参数,底部控件用的实体类</param>
        /// <returns>奖惩列表</returns>
        public int GetList(TB_ExtReward entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSQL = "select * from " + entity.GetType().Name + " ";
            sSQL = @"SELECT a.iID, a.sRID as RID
,a.sRName as RName
,a.sRewardType as RewardType
,a.sRewardCType as RewardCType
,a.RewardMeans
,a.RewardAmount
FROM TB_ExtReward a where 1=1
";
            sSearch = "";
            // sRID and sRewardType must match exactly, while sRName and sRewardCType match
            // anywhere in the column: "bonus" becomes like '%bonus%'.
            if (!String.IsNullOrEmpty(entity.sRID))
            {
                sSearch += "and a.sRID ='" + SqlSafe(entity.sRID) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sRName))
            {
                sSearch += "and a.sRName like '%" + SqlSafe(entity.sRName) + "%'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sRewardType))
            {
                sSearch += "and a.sRewardType ='" + SqlSafe(entity.sRewardType) + "'" + " ";
            }
            if (!String.IsNullOrEmpty(entity.sRewardCType))
            {
                sSearch += "and a.sRewardCType like '%" + SqlSafe(entity.sRewardCType) + "%'" + " ";
            }
            SkySortInit(ref pPage);
            sSearch = sSearch + " " + " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;

            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);


            return iReturn;
        }
        /// <summary>
        /// 根据实体条件获取实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_ExtReward GetEntityByEntity(TB_ExtReward entity)
        {
            return (TB_ExtReward)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 根据自定义SQL获取实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_ExtReward GetEntityByEntitySQL(TB_ExtReward entity)
        {
            // Only sRID picks the row, and other fields of entity do not enter this SQL. A null
            // sRID adds nothing to the concatenation, giving where a.sRID = ''.
            sSQL = @"SELECT 
a.iID, a.sRID
,a.sRName
,a.sRewardType
,a.sRewardCType
,a.RewardMeans
,a.RewardAmount
FROM TB_ExtReward a
WHERE a.sRID = '"+ SqlSafe(entity.sRID) +@"'";
            // This overload receives the prepared SQL along with the entity, whereas
            // GetEntityByEntity passes the entity alone.
            return (TB_ExtReward)res.GetEntityByEntity(entity, sSQL);
        }
        /// <summary>
        /// 插入实体(直接实体类，内部默认连接数据库)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddByEntity(TB_ExtReward entity)
        {
            return res.AddByEntity(entity);
        }
        /// <summary>
        /// 修改实体(直接实体类，内部默认连接数据库)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateByEntity(TB_ExtReward entity)
        {
            return res.UpdateByEntity(entity);
        }
    }
}
