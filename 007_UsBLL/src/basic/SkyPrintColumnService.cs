/*
 * Runs a paged query that returns every row of the table named after the SkyPrintColumn runtime
 * type, ordered by a checked sort column, and passes single-entity lookup, insert and update to a
 * DbTools instance. GetList has the base class set sorting, then checks the sort key and direction
 * against the entity's members. Finally it gives the SQL to DbTools together with pPage, which is
 * passed by reference.
 */
using Us.FrameWork;
using Us.Entity;


using System;
using System.Reflection;
using System.Data.SqlClient;
using System.Data.Odbc;

namespace Us.BLL.basic
{
    public class SkyPrintColumnService : BaseService, IService<SkyPrintColumn>
    {
        public DbTools res = new DbTools();

        public string sSQL = "";
        public string sSearch = "";


        public int GetList(SkyPrintColumn objType, ref PaginationPage pPage)
        {
            int nRe = 0;

            //组合生成ssql语句
            sSQL = @"SELECT * FROM " + objType.GetType().Name + " ";




            //设置排序条件
            SkySortInit(ref pPage);

            //按照分页对象的sKeyID与sOrder设置排序条件
            CheckSort(objType, pPage);
            // Assigned rather than appended, so the ORDER BY from an earlier call on this instance
            // is not carried over. An empty sOrder leaves SQL's default ascending order.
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
            if (t.GetProperty(sKey, flags) == null && t.GetField(sKey, flags) == null)
                throw new ArgumentException("sKeyID");
            string sOrd = (pPage.sOrder ?? "").Trim();
            // The order is trimmed before the check, so " desc " passes. Any other word, such as
            // DESCENDING, throws.
            if (sOrd != "" && !sOrd.Equals("ASC", StringComparison.OrdinalIgnoreCase) && !sOrd.Equals("DESC", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("sOrder");
        }

        public SkyPrintColumn GetEntityByEntity(SkyPrintColumn entity)
        {
            return (SkyPrintColumn)res.GetEntityByEntity(entity);

        }

        public SkyPrintColumn GetEntityByEntitySQL(SkyPrintColumn entity)
        {
            return (SkyPrintColumn)res.GetEntityByEntity(entity);

        }

        public int AddByEntity(SkyPrintColumn entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(SkyPrintColumn entity)
        {
            return res.UpdateByEntity(entity);
        }

    }
}
