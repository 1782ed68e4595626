/*
 * Runs a paged query that returns every row of the table named after the TB_EvaluationPostDetail
 * runtime type, ordered by a checked sort column, and passes single-entity lookup, insert and
 * update to a DbTools instance. GetList has the base class set sorting, then checks the sort key
 * and direction against the entity's members. Finally it gives the SQL to DbTools together with
 * pPage, which is passed by reference.
 */
using Us.FrameWork;
using Us.Entity;


using System;
using System.Reflection;
using System.Data.SqlClient;
using System.Data.Odbc;

namespace Us.BLL.evaluation
{
    public class TB_EvaluationPostDetailService : BaseService, IService<TB_EvaluationPostDetail>
    {
        public DbTools res = new DbTools();

        public string sSQL = "";
        public string sSearch = "";


        public int GetList(TB_EvaluationPostDetail objType, ref PaginationPage pPage)
        {
            int nRe = 0;

            //组合生成ssql语句
            sSQL = @"SELECT * FROM " + objType.GetType().Name + " ";




            //设置排序条件
            SkySortInit(ref pPage);

            //按照分页对象的sKeyID与sOrder设置排序条件
            CheckSort(objType, pPage);
            sSearch = @" ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;


            //ssql完整合并
            sSQL += sSearch;

            //获取记录
            nRe = res.PaginationPage(sSQL, ref pPage);
            return nRe;

        }

        //排序字段须为实体成员,排序方式须为ASC或DESC
        private static void CheckSort(object objType, PaginationPage pPage)
        {
            Type t = objType.GetType();
            string sKey = pPage.sKeyID ?? "";
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
            // CheckSort runs after SkySortInit, so it tests the final sKeyID. A key with spaces or
            // other text that is not a member name throws before it is joined into ORDER BY.
            if (t.GetProperty(sKey, flags) == null && t.GetField(sKey, flags) == null)
                throw new ArgumentException("sKeyID");
            string sOrd = (pPage.sOrder ?? "").Trim();
            if (sOrd != "" && !sOrd.Equals("ASC", StringComparison.OrdinalIgnoreCase) && !sOrd.Equals("DESC", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("sOrder");
        }

        public TB_EvaluationPostDetail GetEntityByEntity(TB_EvaluationPostDetail entity)
        {
            return (TB_EvaluationPostDetail)res.GetEntityByEntity(entity);

        }

        /// <summary>
        /// Makes the same DbTools call as GetEntityByEntity; the cast throws if the returned object
        /// is of another type.
        /// </summary>
        public TB_EvaluationPostDetail GetEntityByEntitySQL(TB_EvaluationPostDetail entity)
        {
            return (TB_EvaluationPostDetail)res.GetEntityByEntity(entity);

        }

        public int AddByEntity(TB_EvaluationPostDetail entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(TB_EvaluationPostDetail entity)
        {
            return res.UpdateByEntity(entity);
        }

    }
}
