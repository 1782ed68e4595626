using System;
using System.Linq;
using System.Text.RegularExpressions;
using Us.FrameWork;
using Us.Entity.Extend;

namespace Us.BLL.Extend.extsignup
{
    /// <summary>
    /// 招聘会列表(部门表)服务层、实现接口类
    /// </summary>
    public class SkyDepartmentService : BaseService, IService<SkyDepartment>
    {
        /// <summary>
        /// 生成排序子句（排序字段为列名，排序方向为asc/desc）
        /// </summary>
        /// <param name="pPage">分页信息</param>
        /// <returns>排序子句</returns>
        private static string OrderClause(FrameWork.PaginationPage pPage)
        {
            string key = pPage.sKeyID == null ? "" : pPage.sKeyID.Trim();
            string order = pPage.sOrder == null ? "" : pPage.sOrder.Trim();
            // Only word characters, dots and brackets pass, because the key is spliced in as a
            // column name. An empty or null key throws.
            if (!Regex.IsMatch(key, @"^[\w\.\[\]]+$"))
            {
                throw new ArgumentException("sKeyID");
            }
            if (order.Length > 0
                && !order.Equals("asc", StringComparison.OrdinalIgnoreCase)
                && !order.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("sOrder");
            }
            return " order by " + key + " " + order;
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="pPage">传入或返回分页信息</param>
        /// <returns>返回状态 0成功 -1异常 -2错误 -3无满足条件记录</returns>
        public int GetList(SkyDepartment entity, ref FrameWork.PaginationPage pPage)
        {
            int res = 0;
            // entity must not be null, because GetType is called on it. None of its fields filter
            // the list.
            sSQL = "select * from v" + entity.GetType().Name + " where 1=1 ";

            // The view is read with no entity filters; only the
            // order clause is appended.
            sSQL = @"select * from View_SkyDepartmentSign where 1=1";
            sSearch = "";

            #region 拼接查询条件
            SkySortInit(ref pPage);
            // The sort direction must be asc, desc or empty, as in the registration service.
            sSearch = this.sSearch + OrderClause(pPage);

            sSQL += sSearch;
            pPage.sSQL = sSQL;
            #endregion

            res = this.res.PaginationPage(sSQL, ref pPage);
            return res;
        }


        /// <summary>
        /// 根据实体查询单个记录 （0 主键）
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>单个实体</returns>
        public SkyDepartment GetEntityByEntity(SkyDepartment entity)
        {
            return (SkyDepartment)(this.res.GetEntityByEntity(entity));
        }


        /// <summary>
        /// 根据实体查询单个记录 (其他 sql查询)
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>单个实体</returns>
        public SkyDepartment GetEntityByEntitySQL(SkyDepartment entity)
        {
            //自定义单个查询条件
            sSQL = "select * from TB_ExtActive  where sSkyDID='" + (entity.sSkyDID == null ? null : entity.sSkyDID.Replace("'", "''")) + "' ";

            // This lookup reads TB_ExtActive by sSkyDID, with single quotes doubled inline the
            // same way SqlText does.
            return (SkyDepartment)(this.res.GetEntityByEntity(entity, sSQL));
        }



        /// <summary>
        /// 新增记录	(0 成功 -1 异常 -2 Key重复)
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回状态</returns>
        public int AddByEntity(SkyDepartment entity)
        {
            return res.AddByEntity(entity);
        }



        /// <summary>
        /// 更新记录				(0 成功 -1 异常 -2 Key重复)
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回状态</returns>
        public int UpdateByEntity(SkyDepartment entity)
        {
            return res.UpdateByEntity(entity);
        }
    }



}
