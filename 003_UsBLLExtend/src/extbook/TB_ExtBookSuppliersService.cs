/*
 * Builds T-SQL for a paged list of TB_ExtBookSuppliers rows joined to shop details, and hands
 * single-record lookups, adds and updates straight to the inherited res object. GetList starts
 * from the suppliers table and left-joins TB_ExtShop (alias C) and TB_Sys_Users on suserid. It
 * then adds one exact-match clause into sSearch for each non-empty field, orders by the page's
 * sort key and passes the query to res.PaginationPage. Filter values are quoted through SqlText.
 */
using System;
using Us.FrameWork;
// ReSharper disable once CheckNamespace


namespace Us.BLL.Extend.extbook
{
 /// <summary>
 ///TB_ExtBookSuppliersService  服务类(TB_ExtBookSuppliers数据实体服务,默认调用T-Sql)
 /// </summary>
     public class TB_ExtBookSuppliersService : BaseService, IService<Us.Entity.Extend.TB_ExtBookSuppliers>
    {


        #region 获取/查询/列表



        ///<summary>
        ///GetList 根据条件获取实体列表 (使用默认的 Ado_SqlHelper/T-Sql);  
        ///</summary>
        ///<param name="entity">TB_ExtBookSuppliers 数据实体</param>
        ///<param name="pPage">分页实体</param>
        ///<returns>int:当前列表记录总数</returns>
        public int GetList(Us.Entity.Extend.TB_ExtBookSuppliers entity, ref Us.FrameWork.PaginationPage pPage)
        {
            int i = 0;
            // Only the supplier iID and sUserID come from TB_ExtBookSuppliers; the name, phone,
            // contact and email columns come from the shop row. Because the join is LEFT, a
            // supplier with no shop still appears, with nulls in those columns.
            this.sSQL = @"select [TB_ExtBookSuppliers].iID,[TB_ExtBookSuppliers].sUserID,C.sCName,C.sCTel,C.sCUser,C.sCEmail "
            + @"from [" + entity.GetType().Name + @"] WITH (NOLOCK) "
            + @"Left JOIN [TB_ExtShop] C WITH (NOLOCK) ON [TB_ExtBookSuppliers]"
                + @".[suserid]=[C].[suserid] "
            + @"LEFT JOIN [TB_Sys_Users] WITH (NOLOCK) ON [TB_ExtBookSuppliers].[suserid]="
                + @"[TB_Sys_Users].[suserid] "
            + @"where 1=1 ";

            this.sSearch = "";
            this.sSQL += @"and 1=1 ";


            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                this.sSearch += @"and [TB_ExtBookSuppliers].[sUserID] = '" + SqlText(entity.sUserID) + @"' ";
            }

            // These filters test columns of the shop alias C. Setting any of them therefore drops
            // suppliers with no matching shop, because a null column never equals the given text.
            if (!string.IsNullOrEmpty(entity.sCName))
            {
                this.sSearch += @"and C.[sCName] = '" + SqlText(entity.sCName) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sCUser))
            {
                this.sSearch += @"and C.[sCUser] = '" + SqlText(entity.sCUser) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sCTel))
            {
                this.sSearch += @"and C.[sCTel] = '" + SqlText(entity.sCTel) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sCEmail))
            {
                this.sSearch += @"and C.[sCEmail] = '" + SqlText(entity.sCEmail) + @"' ";
            }


            // SkySortInit is called before pPage.sKeyID and pPage.sOrder are read. Both are joined
            // in as given, so the sort key must be a column name the joined query can resolve.
            SkySortInit(ref pPage);
            this.sSearch = this.sSearch + @"order by " + pPage.sKeyID + @" " + pPage.sOrder;
            this.sSQL = this.sSQL + sSearch;
            // Stores the final query on the by-ref page so the caller can read it back. The int
            // returned is the result of res.PaginationPage.
            pPage.sSQL = this.sSQL;
            i = this.res.PaginationPage(this.sSQL, ref pPage);
            return i;


        }

        ///<summary>
        ///GetEntityByEntity 获取TB_ExtBookSuppliers表中的一笔记录 (使用默认的 Entity/AccessSQl)
        ///</summary>
        ///<param name="entity">TB_ExtBookSuppliers 数据实体</param> 
        ///<returns>TB_ExtBookSuppliers 实体</returns>
        public Us.Entity.Extend.TB_ExtBookSuppliers GetEntityByEntity(Us.Entity.Extend.TB_ExtBookSuppliers entity)
        {
            return (Us.Entity.Extend.TB_ExtBookSuppliers)this.res.GetEntityByEntity(entity);
        }

        ///<summary>
        ///GetEntityByEntitySQL 获取TB_ExtBookSuppliers表中的一笔记录by sql(使用 Ado/T-Sql)
        ///</summary>
        ///<param name="entity">TB_ExtBookSuppliers 数据实体</param> 
        ///<returns>TB_ExtBookSuppliers 实体</returns>
        public Us.Entity.Extend.TB_ExtBookSuppliers GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtBookSuppliers entity)
        {
            // Makes the same res call as GetEntityByEntity, with no SQL text of its own.
            return (Us.Entity.Extend.TB_ExtBookSuppliers)this.res.GetEntityByEntity(entity);
        }

        #endregion


        #region 增/删/改


        ///<summary>
        ///AddByEntity 增加数据 (使用默认的 Ado_SqlHelper/T-Sql)
        ///</summary>
        ///<param name="entity">TB_ExtBookSuppliers 数据实体</param> 
        ///<returns>int</returns>
        public int AddByEntity(Us.Entity.Extend.TB_ExtBookSuppliers entity)
        {
            return this.res.AddByEntity(entity);
        }


        ///<summary>
        ///UpdateByEntity 修改数据 (使用默认的 Ado_SqlHelper/T-Sql)
        ///</summary>
        ///<param name="entity">TB_ExtBookSuppliers 数据实体</param> 
        ///<returns>int</returns>
        public int UpdateByEntity(Us.Entity.Extend.TB_ExtBookSuppliers entity)
        {
            return this.res.UpdateByEntity(entity);
        }

        #endregion


        /// <summary>
        /// Doubles single quotes so a value cannot end its SQL literal early; for example, it's
        /// becomes it''s. A null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }



    }
}
