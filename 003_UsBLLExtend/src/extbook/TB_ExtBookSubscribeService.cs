/*
 * Builds and runs T-SQL queries over the TB_ExtBookSubscribe table for paged lists and
 * single-record lookups, and hands adds, updates and plain entity lookups straight to the
 * inherited res object. The two list methods clear the inherited sSearch string, add one
 * exact-match clause for each non-empty entity field, add an ORDER BY, join that onto sSQL, copy
 * the final text into pPage.sSQL and pass it to res.PaginationPage. GetList takes its sort from
 * the page after SkySortInit. GetListWF adds a subquery over TB_ExtBook and TB_ExtEquipAccount and
 * always sorts newest first by dNewdt. Every filter value is quoted through SqlText.
 */
using System;
using Us.FrameWork;
// ReSharper disable once CheckNamespace


namespace Us.BLL.Extend.extbook
{
 /// <summary>
 ///TB_ExtBookSubscribeService  服务类(TB_ExtBookSubscribe数据实体服务,默认调用T-Sql)
 /// </summary>
     public class TB_ExtBookSubscribeService : BaseService, IService<Us.Entity.Extend.TB_ExtBookSubscribe>
    {


        #region 获取/查询/列表



        ///<summary>
        ///GetList 根据条件获取实体列表 (使用默认的 Ado_SqlHelper/T-Sql);  
        ///</summary>
        ///<param name="entity">TB_ExtBookSubscribe 数据实体</param>
        ///<param name="pPage">分页实体</param>
        ///<returns>int:当前列表记录总数</returns>
        public int GetList(Us.Entity.Extend.TB_ExtBookSubscribe entity, ref Us.FrameWork.PaginationPage pPage)
        {
            int i = 0;
            // The FROM table comes from the entity's runtime type name, while the column list is
            // prefixed with [TB_ExtBookSubscribe], so the two agree only when that type name is
            // TB_ExtBookSubscribe. WHERE 1=1 lets every filter below start with "and".
            this.sSQL = @"select [TB_ExtBookSubscribe].* "
            + @"from [" + entity.GetType().Name + @"] WITH (NOLOCK) "
            + @"where 1=1 ";


            // sSearch is shared instance state, so it is cleared here before any filters are
            // added. Without this, clauses from an earlier call on the same instance would carry
            // into this query.
            this.sSearch = "";
            this.sSQL += @"and 1=1 ";


            // A filter is added only when its field is neither null nor empty, and it matches
            // exactly, not by pattern. An entity with all of these fields empty lists every row.
            // For example, sBSType "A" plus sBSState "1" adds and [TB_ExtBookSubscribe].[sBSType]
            // = 'A' and [TB_ExtBookSubscribe].[sBSState] = '1'.
            if (!string.IsNullOrEmpty(entity.sBSID))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sBSID] = '" + SqlText(entity.sBSID) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sBSName))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sBSName] = '" + SqlText(entity.sBSName) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sBSType))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sBSType] = '" + SqlText(entity.sBSType) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sSkyDID] = '" + SqlText(entity.sSkyDID) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sBSUser))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sBSUser] = '" + SqlText(entity.sBSUser) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sBSUserTel))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sBSUserTel] = '" + SqlText(entity.sBSUserTel) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sBSState))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sBSState] = '" + SqlText(entity.sBSState) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sWFState))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sWFState] = '" + SqlText(entity.sWFState) + @"' ";
            }


            // SkySortInit runs before pPage.sKeyID and pPage.sOrder are read. Both are joined into
            // ORDER BY as given, unlike filter values, which go through SqlText.
            SkySortInit(ref pPage);
            this.sSearch = this.sSearch + @"order by " + pPage.sKeyID + @" " + pPage.sOrder;
            this.sSQL = this.sSQL + sSearch;
            // The final query text is stored on the page object passed by ref, so the caller can
            // read back what was sent to res.PaginationPage. The int returned is that call's
            // result, unchanged.
            pPage.sSQL = this.sSQL;
            i = this.res.PaginationPage(this.sSQL, ref pPage);
            return i;


        }

        ///<summary>
        ///GetEntityByEntity 获取TB_ExtBookSubscribe表中的一笔记录 (使用默认的 Entity/AccessSQl)
        ///</summary>
        ///<param name="entity">TB_ExtBookSubscribe 数据实体</param> 
        ///<returns>TB_ExtBookSubscribe 实体</returns>
        public Us.Entity.Extend.TB_ExtBookSubscribe GetEntityByEntity(Us.Entity.Extend.TB_ExtBookSubscribe entity)
        {
            // No SQL is built here; the entity goes to res as it is, so res decides which fields
            // act as the lookup key.
            return (Us.Entity.Extend.TB_ExtBookSubscribe)this.res.GetEntityByEntity(entity);
        }

        ///<summary>
        ///GetEntityByEntitySQL 获取TB_ExtBookSubscribe表中的一笔记录by sql(使用 Ado/T-Sql)
        ///</summary>
        ///<param name="entity">TB_ExtBookSubscribe 数据实体</param> 
        ///<returns>TB_ExtBookSubscribe 实体</returns>
        public Us.Entity.Extend.TB_ExtBookSubscribe GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtBookSubscribe entity)
        {
            // Only sBSID selects the record, and every other field of the entity is ignored. A
            // null sBSID is turned into an empty string by SqlText instead of throwing.
            this.sSQL = @"select * from [TB_ExtBookSubscribe] where 1=1 and [sBSID] = '" + SqlText(entity.sBSID) + @"' ";
            return (Us.Entity.Extend.TB_ExtBookSubscribe)this.res.GetEntityByEntity(entity, sSQL);
        }

        #endregion


        #region 增/删/改


        ///<summary>
        ///AddByEntity 增加数据 (使用默认的 Ado_SqlHelper/T-Sql)
        ///</summary>
        ///<param name="entity">TB_ExtBookSubscribe 数据实体</param> 
        ///<returns>int</returns>
        public int AddByEntity(Us.Entity.Extend.TB_ExtBookSubscribe entity)
        {
            // The entity goes straight to res, and its int result is returned unchanged.
            // UpdateByEntity below works the same way, and this class does no checks before either
            // call.
            return this.res.AddByEntity(entity);
        }


        ///<summary>
        ///UpdateByEntity 修改数据 (使用默认的 Ado_SqlHelper/T-Sql)
        ///</summary>
        ///<param name="entity">TB_ExtBookSubscribe 数据实体</param> 
        ///<returns>int</returns>
        public int UpdateByEntity(Us.Entity.Extend.TB_ExtBookSubscribe entity)
        {
            return this.res.UpdateByEntity(entity);
        }

        #endregion





        #region WF_Method方法



        ///<summary>
        ///GetListWF 获取--待办/已办-列表  (使用默认的 Ado_SqlHelper/T-Sql)
        ///</summary>
 ///<param name="entity">TB_ExtBookSubscribe 数据实体</param> 
        ///<param name="pPage">分页实体</param>
        ///<returns>int:当前列表记录总数</returns>
        public int GetListWF(Us.Entity.Extend.TB_ExtBookSubscribe entity, ref Us.FrameWork.PaginationPage pPage)
        {
            int i = 0;
            this.sSQL = @"select [TB_ExtBookSubscribe].* " + @"from [" + entity.GetType().Name + @"] WITH (NOLOCK)" + @"where 1=1 " + @"" + @"";


            this.sSearch = "";
            // Rows are kept only when their sBSID appears in a join of selected TB_ExtEquipAccount
            // rows with TB_ExtBook on sBSID. Here the table name is written out literally rather
            // than taken from the entity type.
            this.sSQL = @"select [TB_ExtBookSubscribe].* from TB_ExtBookSubscribe WITH (NOLOCK) where 1=1 " +
                        @"and [TB_ExtBookSubscribe].[sBSID] in (select [TB_ExtBook].[sBSID]  from " + @"(select sExtID,sBSID from [TB_ExtEquipAccount] WITH (NOLOCK) where sExtID='" + @"'" + @" or sBSID in " + @"(select [TB_ExtEquipAccount].[sBSID] from [TB_ExtEquipAccount]  WITH (NOLOCK) where [TB_ExtEquipAccount].[sExtID]='" + @"') " + @") z inner join [TB_ExtBook] WITH (NOLOCK) on [TB_ExtBook].[sBSID]=z.[sBSID]) ";



            // The filter set differs from GetList: it also accepts sCreateBy, sSkyPID, sSkyCID and
            // sIsDel. Each non-empty field adds one exact-match clause after the subquery
            // condition.
            if (!string.IsNullOrEmpty(entity.sBSName))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sBSName] = '" + SqlText(entity.sBSName) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sBSState))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sBSState] = '" + SqlText(entity.sBSState) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sBSType))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sBSType] = '" + SqlText(entity.sBSType) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sBSID))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sBSID] = '" + SqlText(entity.sBSID) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sCreateBy))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sCreateBy] = '" + SqlText(entity.sCreateBy) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sBSUser))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sBSUser] = '" + SqlText(entity.sBSUser) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sBSUserTel))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sBSUserTel] = '" + SqlText(entity.sBSUserTel) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sSkyDID] = '" + SqlText(entity.sSkyDID) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sSkyPID] = '" + SqlText(entity.sSkyPID) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sSkyCID] = '" + SqlText(entity.sSkyCID) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sWFState))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sWFState] = '" + SqlText(entity.sWFState) + @"' ";
            }

            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                this.sSearch += @"and [TB_ExtBookSubscribe].[sIsDel] = '" + SqlText(entity.sIsDel) + @"' ";
            }


            // The sort is fixed to newest dNewdt first. SkySortInit is not called, so any sort
            // settings on pPage play no part in this query.
            this.sSearch = this.sSearch + @"order by [TB_ExtBookSubscribe].[dNewdt] desc ";
            this.sSQL = this.sSQL + sSearch;
            pPage.sSQL = this.sSQL;
            i = this.res.PaginationPage(this.sSQL, ref pPage);
            return i;


        }

        #endregion


        /// <summary>
        /// Doubles every single quote so a value stays inside its quoted SQL literal; for example,
        /// it's becomes it''s. A null becomes an empty string instead of throwing.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }


    }
}
