/*
 * Builds a paged SELECT over the table named after the entity's runtime type, filtered by id,
 * delete flag and user id, and passes single-entity lookup, insert and update straight to res.
 * GetList writes the inherited sSearch and sSQL fields, so calls on one shared instance share
 * them.
 */
using System;
using System.Runtime.CompilerServices;
using Us.Entity;
using Us.FrameWork;

namespace Us.BLL.news
{
    public class TB_NewsFluxService : BaseService, IService<TB_NewsFlux>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(TB_NewsFlux objType, ref PaginationPage pPage)
        {
            var iCount = 0;
            sSearch = "";
            // The always-true "1=1" lets every optional filter begin with " and".
            sSQL = "SELECT t.* FROM " + objType.GetType().Name + " t where 1=1 ";
            sSQL += "";
            if (!string.IsNullOrEmpty(objType.iID)) sSearch += " and t.iId='" + SqlQuote(objType.iID) + "' ";
            if (!string.IsNullOrEmpty(objType.iIsDel))
                sSearch += " and t.isDel='" + SqlQuote(objType.iIsDel) + "' ";
            if (!string.IsNullOrEmpty(objType.sUserID))
                sSearch += " and t.sUserID='" + SqlQuote(objType.sUserID) + "' ";
            SkySortInit(ref pPage);
            sSearch += " order by " + SqlIdentifier(pPage.sKeyID) + "	" + SqlSortOrder(pPage.sOrder);
            sSQL += sSearch;
            // The full SQL is stored on pPage before paging runs.
            pPage.sSQL = sSQL;
            iCount = res.PaginationPage(sSQL, ref pPage);
            return iCount;
        }

        private static string SqlQuote(string value)
        {
            // Doubling quotes turns O'Brien into O''Brien, which SQL reads as one literal inside
            // '...'.
            return value.Replace("'", "''");
        }

        private static string SqlIdentifier(string name)
        {
            // A null name becomes "", which gives "[]".
            var parts = (name ?? "").Split('.');
            for (var i = 0; i < parts.Length; i++)
            {
                var part = parts[i].Trim();
                // One existing bracket pair is stripped so "[t]" is not wrapped twice, and a lone
                // "[" is still quoted.
                if (part.Length > 1 && part.StartsWith("[") && part.EndsWith("]"))
                    part = part.Substring(1, part.Length - 2);
                // An inner "]" is doubled, so "a]b" becomes "[a]]b]".
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }

        private static string SqlSortOrder(string order)
        {
            var value = (order ?? "").Trim();
            if (value.Equals("desc", StringComparison.OrdinalIgnoreCase)) return "desc";
            if (value.Equals("asc", StringComparison.OrdinalIgnoreCase)) return "asc";
            // Any other value gives "", so no direction keyword is written.
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TB_NewsFlux GetEntityByEntity(TB_NewsFlux entity)
        {
            return (TB_NewsFlux)res.GetEntityByEntity(entity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TB_NewsFlux GetEntityByEntitySQL(TB_NewsFlux entity)
        {
            // This makes the same call as GetEntityByEntity.
            return (TB_NewsFlux)res.GetEntityByEntity(entity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(TB_NewsFlux entity)
        {
            return res.AddByEntity(entity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateByEntity(TB_NewsFlux entity)
        {
            return res.UpdateByEntity(entity);
        }
    }
}
