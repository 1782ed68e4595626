/*
 * Gives paged listing, single-row lookup, insert and update for TB_EvaluationValueDetail_Dep by
 * handing work to one DbTools instance. GetList builds its SQL from the entity's runtime type name
 * plus one LIKE filter read from the pagination object, then lets DbTools page it. The other
 * methods pass the entity straight to DbTools. The SQL is built in public fields, so each GetList
 * call overwrites what the previous call left there.
 */
using System;
using System.Linq;
using Us.FrameWork;
using Us.Entity;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace Us.BLL.evaluation
{
    /// <summary>
    /// 部门评价值明细业务类
    /// </summary>
    public class TB_EvaluationValueDetail_DepService : BaseService, IService<TB_EvaluationValueDetail_Dep>
    {
        public DbTools res = new DbTools();
        /// <summary>
        /// Holds the last SQL text built by GetList; reset and rebuilt on each call.
        /// </summary>
        public string sSQL = "";
        public string sSearch = "";
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(TB_EvaluationValueDetail_Dep objType, ref PaginationPage pPage)
        {
            int i = 0;
            sSearch = "";
            // The table name is the runtime type name of objType, so a subclass instance would
            // query a table named after the subclass; a null objType throws before any SQL is
            // built.
            sSQL = " select t1.*,t1.sNo as ID,t1.sName as title from " + objType.GetType().Name + " as t1 where 1=1 ";
            //用户自定义的函数【开始】
            SkySortInit(ref pPage);
            //用户自定义的函数【结束】
            sSearch = sSearch + " and t1." + QuoteColumnName(pPage.sKeyID) + " like N'%" + (pPage.sOrder ?? "").Replace("'", "''") + "'";
            // Example: sKeyID "sName" and sOrder "ab'c" append and t1.[sName] like N'%ab''c',
            // which matches values ending in ab'c; a null or empty sOrder gives like N'%',
            // matching every non-null value.
            sSQL = sSQL + sSearch;
            // pPage goes to DbTools by reference and its result is returned as is.
            i = res.PaginationPage(sSQL, ref pPage);
            return i;
        }
        /// <summary>
        /// 根据编号取信息
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TB_EvaluationValueDetail_Dep GetEntityByEntity(TB_EvaluationValueDetail_Dep entity)
        {
            return (TB_EvaluationValueDetail_Dep)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 自定义查询数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TB_EvaluationValueDetail_Dep GetEntityByEntitySQL(TB_EvaluationValueDetail_Dep entity)
        {
            // Calls the same DbTools method as GetEntityByEntity, so both return the same row for
            // the same entity.
            return (TB_EvaluationValueDetail_Dep)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(TB_EvaluationValueDetail_Dep entity)
        {
            return res.AddByEntity(entity);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateByEntity(TB_EvaluationValueDetail_Dep entity)
        {
            return res.UpdateByEntity(entity);
        }

        private static string QuoteColumnName(string sName)
        {
            // Wraps the name in brackets and doubles each closing bracket, so "a]b" becomes [a]]b]
            // and null becomes [].
            return "[" + (sName ?? "").Replace("]", "]]") + "]";
        }
    }
}
