/*
 * Builds and runs SQL Server queries for two entity types. Each service pairs hand-built SQL text
 * with the inherited res object for paging, lookup, insert and update. Each GetList writes the
 * base SELECT into the inherited sSQL field and gathers filter conditions plus the ORDER BY clause
 * in sSearch. It then copies the finished text to pPage.sSQL and hands it to res.PaginationPage.
 * Because sSQL and sSearch are instance fields rewritten on every call, concurrent calls on one
 * instance would overwrite each other's text. SqlText turns user values into SQL literals, and
 * SortClause turns the page's sort column and direction into a bracket-quoted ORDER BY term.
 */
using System;
using System.Globalization;
using System.Data.SqlClient;
using Us.Entity.Extend;
using Us.FrameWork;
namespace Us.BLL.Extend.extjpcourse
{
#region SkyProfessionalService
    /// <summary>
    /// Query and write operations for SkyProfessional rows; its GetList reads no filter values from
    /// entity and only sorts and pages the whole table.
    /// </summary>
    public class SkyProfessionalService : BaseService, IService<SkyProfessional>
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetList(SkyProfessional entity, ref PaginationPage pPage)
        {
            int cnt = 0;
            // The table name is the runtime type name of entity, so an instance of a derived class
            // would query a table named after that class.
            sSQL = @"
			SELECT "+entity.GetType().Name+@".* FROM "+entity.GetType().Name+@"(NOLOCK)
			  WHERE 1=1 
			"; 
			sSQL += @"
			";
            sSearch = "";
// SortClause reads pPage.sKeyID and pPage.sOrder only after SkySortInit has run on the same page
// object.
SkySortInit(ref pPage);
sSearch=sSearch+@"ORDER BY "+SortClause(pPage)+" ";
sSQL += sSearch;
        	  pPage.sSQL = sSQL;
            // pPage.sSQL is set first so the page object holds the exact query text, and the
            // method returns whatever count res.PaginationPage reports.
            cnt = res.PaginationPage(sSQL, ref pPage);
            return cnt;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SkyProfessional GetEntityByEntity(SkyProfessional entity)
        {
            return (SkyProfessional)res.GetEntityByEntity(entity); 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SkyProfessional GetEntityByEntitySQL(SkyProfessional entity)
        {
			// If sSkyPID is not an integer, Number yields NULL. "sSkyPID=NULL" is never true in
			// SQL, so no row matches.
			sSQL = @"
			SELECT SkyProfessional.* FROM SkyProfessional (NOLOCK) 
            WHERE 1=1
			  AND sSkyPID="+SqlText.Number(entity.sSkyPID)+@"
			";
            return (SkyProfessional)res.GetEntityByEntity(entity,sSQL); 
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int AddByEntity(SkyProfessional entity)
        {
			return res.AddByEntity(entity); 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int UpdateByEntity(SkyProfessional entity)
        {
			return res.UpdateByEntity(entity); 
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SkyProfessionalService(){}

        /// <summary>
        /// Builds one ORDER BY term. For sKeyID "dbo.[Name]" and sOrder "desc", each dot-separated
        /// part is trimmed, stripped of outer brackets and re-quoted, giving "[dbo].[Name] DESC".
        /// </summary>
        private static string SortClause(PaginationPage pPage)
        {
            using (SqlCommandBuilder builder = new SqlCommandBuilder())
            {
                string[] parts = (pPage.sKeyID ?? string.Empty).Trim().Split('.');
                for (int i = 0; i < parts.Length; i++)
                    parts[i] = builder.QuoteIdentifier(parts[i].Trim().Trim('[', ']'));
                // Only a case-insensitive DESC after trimming gives descending order; null, empty
                // or any other text gives ASC.
                string order = string.Equals((pPage.sOrder ?? string.Empty).Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
                return string.Join(".", parts) + " " + order;
            }
        }
	}
#endregion
}
namespace Us.BLL.Extend.extjpcourse
{
#region TB_ExtJPCourseArticleService
    /// <summary>
    /// Same pattern as SkyProfessionalService, but GetList filters on up to five entity properties
    /// before sorting and paging.
    /// </summary>
    public class TB_ExtJPCourseArticleService : BaseService, IService<TB_ExtJPCourseArticle>
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetList(TB_ExtJPCourseArticle entity, ref PaginationPage pPage)
        {
            int cnt = 0;
            sSQL = @"
			SELECT "+entity.GetType().Name+@".* FROM "+entity.GetType().Name+@"(NOLOCK)
			  WHERE 1=1 
			"; 
            sSearch = "";
	      		  // Each filter is added only for a non-empty property; with all five empty the
	      		  // query returns every row in sort order.
	      		  if (!string.IsNullOrEmpty(entity.sAID))
            {
                // Escape doubles only single quotes, so % and _ typed into sAID still act as LIKE
                // wildcards inside the substring match.
                sSearch = sSearch + @"
			      AND sAID LIKE '%"+SqlText.Escape(entity.sAID)+@"%'
			";
            }
	      		  if (!string.IsNullOrEmpty(entity.sAName))
            {
                sSearch = sSearch + @"
			      AND sAName LIKE '%"+SqlText.Escape(entity.sAName)+@"%'
			";
            }
	      		  if (!string.IsNullOrEmpty(entity.sIsShow))
            {
                sSearch = sSearch + @"
			      AND sIsShow LIKE '%"+SqlText.Escape(entity.sIsShow)+@"%'
			";
            }
	      		  if (!string.IsNullOrEmpty(entity.sNID))
            {
                // sNID is the one exact-match filter; the other four match their value anywhere
                // inside the column text.
                sSearch = sSearch + @"
			      AND sNID='"+SqlText.Escape(entity.sNID)+@"'
			";
            }
	      		  if (!string.IsNullOrEmpty(entity.sCourseID))
            {
                sSearch = sSearch + @"
			      AND sCourseID LIKE '%"+SqlText.Escape(entity.sCourseID)+@"%'
			";
            }
			sSQL += @"
			";
SkySortInit(ref pPage);
sSearch=sSearch+@"ORDER BY "+SortClause(pPage)+" ";
sSQL += sSearch;
        	  pPage.sSQL = sSQL;
            cnt = res.PaginationPage(sSQL, ref pPage);
            return cnt;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TB_ExtJPCourseArticle GetEntityByEntity(TB_ExtJPCourseArticle entity)
        {
            return (TB_ExtJPCourseArticle)res.GetEntityByEntity(entity); 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TB_ExtJPCourseArticle GetEntityByEntitySQL(TB_ExtJPCourseArticle entity)
        {
			// If sAID is not an integer, the condition becomes "sAID=NULL", which matches no row.
			sSQL = @"
			SELECT TB_ExtJPCourseArticle.* FROM TB_ExtJPCourseArticle (NOLOCK) 
            WHERE 1=1
			  AND sAID="+SqlText.Number(entity.sAID)+@"
			";
            return (TB_ExtJPCourseArticle)res.GetEntityByEntity(entity,sSQL); 
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int AddByEntity(TB_ExtJPCourseArticle entity)
        {
			return res.AddByEntity(entity); 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int UpdateByEntity(TB_ExtJPCourseArticle entity)
        {
			return res.UpdateByEntity(entity); 
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TB_ExtJPCourseArticleService(){}

        private static string SortClause(PaginationPage pPage)
        {
            using (SqlCommandBuilder builder = new SqlCommandBuilder())
            {
                string[] parts = (pPage.sKeyID ?? string.Empty).Trim().Split('.');
                for (int i = 0; i < parts.Length; i++)
                    parts[i] = builder.QuoteIdentifier(parts[i].Trim().Trim('[', ']'));
                string order = string.Equals((pPage.sOrder ?? string.Empty).Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
                return string.Join(".", parts) + " " + order;
            }
        }
	}
#endregion

    /// <summary>
    /// Converts strings into text that can be spliced into the SQL literals built by the services
    /// above.
    /// </summary>
    internal static class SqlText
    {
        public static string Escape(string value)
        {
            // "O'Brien" becomes "O''Brien"; null stays null, which string concatenation then
            // treats as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns either an integer literal in invariant culture or the SQL keyword NULL.
        /// </summary>
        public static string Number(string value)
        {
            long number;
            // NumberStyles.Integer allows surrounding spaces and a leading sign, so " -7 " yields
            // "-7". Null, "12a" or a value beyond the long range, such as twenty nines, yields
            // "NULL".
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)
                ? number.ToString(CultureInfo.InvariantCulture)
                : "NULL";
        }
    }
}
