/*
 * Builds a filtered, ordered select over the table named after the entity's runtime type and
 * passes it with the page object to res for paging, while the other members hand single entities
 * straight to res. GetList adds an equality test for each non-empty ID or show flag and a
 * substring match for a non-empty name. It calls SkySortInit before checking the page's sort
 * column and order, so those checks see the values as that call leaves them. The composed SQL is
 * also stored on the page object before paging.
 */
using System;
using System.Linq;

namespace Us.BLL.Extend.extexam
{
    public class TB_ExtExamTypeService : BaseService, Us.FrameWork.IService<Us.Entity.Extend.TB_ExtExamType>
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetList(Us.Entity.Extend.TB_ExtExamType entity, ref Us.FrameWork.PaginationPage pPage)
        {
            int iCount = 0;
            // The table name is the entity's class name, and the always-true 1=1 lets every filter
            // begin with and.
            sSQL = "select * from " + entity.GetType().Name + " where 1=1";
            sSearch = "";

            if (!string.IsNullOrEmpty(entity.sTID))//ID
            {
                // Doubling single quotes keeps a quote inside the value from ending the string
                // literal, so O'Brien becomes O''Brien.
                sSearch += " and sTID ='" + entity.sTID.Replace("'", "''") + "'";

            }
            if (!string.IsNullOrEmpty(entity.sTName))
            {
                // Matches the name anywhere: abc becomes like '%abc%'.
                sSearch += " and sTName like '%" + entity.sTName.Replace("'", "''") + "%'";

            }

            if (!string.IsNullOrEmpty(entity.sIsShow))
            {
                sSearch += " and sIsShow ='" + entity.sIsShow.Replace("'", "''") + "'";

            }

            SkySortInit(ref pPage);

            if (!IsSortColumn(pPage.sKeyID))
            {
                throw new ArgumentException("Invalid sort column.", "pPage");
            }
            if (!IsSortOrder(pPage.sOrder))
            {
                throw new ArgumentException("Invalid sort order.", "pPage");
            }

            this.sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iCount = res.PaginationPage(sSQL, ref pPage);
            return iCount;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Us.Entity.Extend.TB_ExtExamType GetEntityByEntity(Us.Entity.Extend.TB_ExtExamType entity)
        {
            return (Us.Entity.Extend.TB_ExtExamType)res.GetEntityByEntity(entity);

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Us.Entity.Extend.TB_ExtExamType GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtExamType entity)
        {
            return (Us.Entity.Extend.TB_ExtExamType)res.GetEntityByEntity(entity);

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int AddByEntity(Us.Entity.Extend.TB_ExtExamType entity)
        {
            return res.AddByEntity(entity);

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int UpdateByEntity(Us.Entity.Extend.TB_ExtExamType entity)
        {
            return res.UpdateByEntity(entity);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TB_ExtExamTypeService()
        {
        }

        private static bool IsSortColumn(string sColumn)
        {
            // After trimming, this accepts only letters, digits, underscore, dot and square
            // brackets, so dbo.[Name] passes while Name desc fails on its space; a blank column is
            // rejected.
            return !string.IsNullOrWhiteSpace(sColumn)
                && sColumn.Trim().All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '[' || c == ']');
        }

        private static bool IsSortOrder(string sOrder)
        {
            // A blank order passes, leaving only the column after order by, so the database's
            // default ascending order applies.
            if (string.IsNullOrWhiteSpace(sOrder))
            {
                return true;
            }
            string s = sOrder.Trim();
            return s.Equals("asc", StringComparison.OrdinalIgnoreCase) || s.Equals("desc", StringComparison.OrdinalIgnoreCase);
        }

    }
}
