/*
 * Builds a paged, filtered query over the table named after the UsCodeDefine runtime type, and
 * passes single-entity lookup, insert and update straight to a DbTools instance. GetList adds a
 * LIKE condition for each non-empty search field and lets the base class set sorting. It then
 * checks the sort column and direction against the entity's members and hands the finished SQL to
 * DbTools for paging. The SQL text is kept in public fields, so each call overwrites the text of
 * the previous one.
 */
using Us.FrameWork;
using Us.Entity;

using System;
using System.Reflection;

using System.Data.SqlClient;
using System.Data.Odbc;

namespace Us.BLL.basic
{
    public class CodeDefineService : BaseService, IService<UsCodeDefine>
    {
        public DbTools res = new DbTools();

        /// <summary>
        /// Hold the query text last built by GetList; they are reset at the start of each GetList
        /// call and shared by all calls on this instance.
        /// </summary>
        public string sSQL = "";
        public string sSearch = "";


        public int GetList(UsCodeDefine objType, ref PaginationPage pPage)
        {
            int nRe = 0;

            //组合生成ssql语句
            sSQL = @"SELECT * FROM " + objType.GetType().Name + " where 1=1 ";
            sSearch = "";




            // The fixed 1=1 lets every filter start with " and". A null field also passes this
            // test, and since EscapeSqlText returns null it yields like '%%'.
            if (objType.sCodeID != "")
            {
                sSearch += " and sCodeID like '%" + EscapeSqlText(objType.sCodeID) + "%'";
            }



            if (objType.sCodeName != "")
            {
                sSearch += " and sCodeName like '%" + EscapeSqlText(objType.sCodeName) + "%'";
            }



            if (objType.sUseOf != "")
            {
                sSearch += " and sUseOf like '%" + EscapeSqlText(objType.sUseOf) + "%'";
            }



            if (objType.sUseOfName != "")
            {
                sSearch += " and sUseOfName like '%" + EscapeSqlText(objType.sUseOfName) + "%'";
            }




            //设置排序条件
            SkySortInit(ref pPage);

            //按照分页对象的sKeyID与sOrder设置排序条件
            CheckSort(objType, pPage);
            sSearch += @" ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;


            //ssql完整合并
            sSQL += sSearch;

            //获取记录
            nRe = res.PaginationPage(sSQL, ref pPage);
            return nRe;

        }

        //转义SQL字符串中的单引号
        private static string EscapeSqlText(string sValue)
        {
            // Doubling quotes keeps a value inside its literal: a'b becomes a''b, so the filter
            // reads like '%a''b%'.
            return sValue == null ? sValue : sValue.Replace("'", "''");
        }

        //排序字段须为实体成员,排序方式须为ASC或DESC
        private static void CheckSort(object objType, PaginationPage pPage)
        {
            Type t = objType.GetType();
            string sKey = pPage.sKeyID ?? "";
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
            // The sort key must name a public instance property or field of the entity, matched
            // case-insensitively. A null key becomes empty and so always fails.
            if (t.GetProperty(sKey, flags) == null && t.GetField(sKey, flags) == null)
                throw new ArgumentException("sKeyID");
            string sOrd = (pPage.sOrder ?? "").Trim();
            if (sOrd != "" && !sOrd.Equals("ASC", StringComparison.OrdinalIgnoreCase) && !sOrd.Equals("DESC", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("sOrder");
        }

        public UsCodeDefine GetEntityByEntity(UsCodeDefine entity)
        {
            return (UsCodeDefine)res.GetEntityByEntity(entity);

        }

        public UsCodeDefine GetEntityByEntitySQL(UsCodeDefine entity)
        {
            return (UsCodeDefine)res.GetEntityByEntity(entity);
        }

        public int AddByEntity(UsCodeDefine entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(UsCodeDefine entity)
        {
            return res.UpdateByEntity(entity);
        }

    }
}
