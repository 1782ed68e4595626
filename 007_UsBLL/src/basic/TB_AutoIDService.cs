/*
 * Provides paged search, single-record lookup, insert and update for TB_AutoID records through one
 * DbTools instance. GetList turns the non-empty fields of a sample entity into LIKE and date
 * filters. It then checks the requested sort against the entity's properties and hands the
 * finished SQL to DbTools for paging. The other methods pass the entity to the matching DbTools
 * call and return its result.
 */
using System;
using System.Linq;
using Us.Entity;
using Us.FrameWork;

namespace Us.BLL.basic
{
    public class TB_AutoIDService : BaseService, IService<TB_AutoID>
    {
        public DbTools res = new DbTools();
        /// <summary>
        /// Hold the SQL built by GetList; both are reset at the start of each call, so they only
        /// ever show the latest query.
        /// </summary>
        public string sSQL = "", sSearch = "";

        public int GetList(TB_AutoID objType, ref PaginationPage pPage)
        {
            int iCount = 0;
            // The table name is the entity's runtime type name, and 1=1 lets every filter below
            // start with " and " whichever filters apply.
            sSQL = "select * from " + objType.GetType().Name + " where 1=1 ";
            sSearch = "";
            //生成条件
            if (!string.IsNullOrEmpty(objType.sAutoName)) { sSearch += " and sAutoName like '%" + EscapeSql(objType.sAutoName) + "%' "; }
            if (objType.sAutoID!= "") { sSearch += " and sAutoID like '%" + EscapeSql(objType.sAutoID) + "%' "; }
            if (!string.IsNullOrEmpty(objType.sAutoAdd)) { sSearch += " and sAutoAdd like '%" + EscapeSql(objType.sAutoAdd) + "%' "; }
            if (!string.IsNullOrEmpty(objType.dCreateDate)) { sSearch += res.DBCreateSQLDatePara("dCreateDate", objType.dCreateDate, ">="); }
            if (!string.IsNullOrEmpty(objType.dUpdateDate)) { sSearch += res.DBCreateSQLDatePara("dCreateDate", objType.dUpdateDate, "<="); }

            ////排序条件
            SkySortInit(ref pPage);
            // Column and order go into ORDER BY unquoted, so only an entity property name and asc,
            // desc or blank get through; anything else throws ArgumentException.
            if (!IsSortColumn(objType.GetType(), pPage.sKeyID))
            {
                throw new ArgumentException("Unknown sort column: " + pPage.sKeyID);
            }
            if (!IsSortOrder(pPage.sOrder))
            {
                throw new ArgumentException("Unknown sort order: " + pPage.sOrder);
            }
            sSearch += " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            ////传到数据库执行
            iCount = res.PaginationPage(sSQL, ref pPage);

            return iCount;
        }

        private static string EscapeSql(string value)
        {
            // Example: O'Brien becomes O''Brien; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        private static bool IsSortColumn(Type entityType, string column)
        {
            // Matching ignores case and surrounding spaces, yet the untrimmed text is what ORDER
            // BY receives.
            return !string.IsNullOrWhiteSpace(column)
                && entityType.GetProperties().Any(p => string.Equals(p.Name, column.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        private static bool IsSortOrder(string order)
        {
            // A blank order passes, leaving ORDER BY with no direction, which SQL treats as
            // ascending.
            return string.IsNullOrWhiteSpace(order)
                || string.Equals(order.Trim(), "asc", StringComparison.OrdinalIgnoreCase)
                || string.Equals(order.Trim(), "desc", StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// 按主键GetEntity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_AutoID GetEntityByEntity(TB_AutoID entity)
        {
            // The DbTools result is cast, so an object of another type throws
            // InvalidCastException.
            return (TB_AutoID)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 按主键GetEntity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_AutoID GetEntityByEntitySQL(TB_AutoID entity)
        {
            return (TB_AutoID)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 按实体新增
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddByEntity(TB_AutoID entity)
        {
            return res.AddByEntity(entity);
        }
        /// <summary>
        /// 按实体修改
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateByEntity(TB_AutoID entity)
        {
            return res.UpdateByEntity(entity);
        }
    }
}
