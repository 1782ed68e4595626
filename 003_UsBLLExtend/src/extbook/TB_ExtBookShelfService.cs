/*
 * Lists, reads, adds and updates shelf rows in TB_ExtBookShelf. GetList adds a filter for each
 * non-empty field of the search entity, sorts by pPage and lets res page the result. The
 * single-row and write methods pass the entity to res unchanged and return or cast what it gives
 * back.
 */
using System;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.extbook
{
    public class TB_ExtBookShelfService : BaseService, IService<TB_ExtBookShelf>
    {
        public int GetList(TB_ExtBookShelf entity, ref PaginationPage pPage)
        {
            Int32 ret=0;

            this.sSQL = "SELECT ";
            this.sSQL += " 0 AS iSel, " + entity.GetType().Name + ".* ";//iSel选择标识字段，用于SpreadJS操作
            // 1=1 lets each optional filter below start with " and".
            this.sSQL += " FROM TB_ExtBookShelf WHERE 1=1 ";
            sSearch = "";

            //搜索内容
            if (!string.IsNullOrEmpty(entity.sSID))
            {
                // Quotes are doubled so a value like it's is searched as 'it''s'.
                sSearch += " and sSID='" + entity.sSID.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSName))
            {
                sSearch += " and sSName='" + entity.sSName.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSUser))
            {
                sSearch += " and sSUser='" + entity.sSUser.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sBookHouse))
            {
                // LIKE is used without an added wildcard, so it acts as equality unless the value
                // itself carries % or _.
                sSearch += " and sBookHouse LIKE '" + entity.sBookHouse.Replace("'", "''") + "' ";
            }

            //排序
            SkySortInit(ref pPage);
            // Sort column and direction come from pPage once SkySortInit has run on it.
            sSearch += " Order By " + pPage.sKeyID + " " + pPage.sOrder;
            this.sSQL += sSearch;
            pPage.sSQL= sSQL;
            //获取数据
            ret=res.PaginationPage(sSQL, ref pPage);
            return ret;
        }
        
        public TB_ExtBookShelf GetEntityByEntity(TB_ExtBookShelf entity)
        {
            return (TB_ExtBookShelf)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// Identical to GetEntityByEntity: both delegate to res and cast to TB_ExtBookShelf.
        /// </summary>
        public TB_ExtBookShelf GetEntityByEntitySQL(TB_ExtBookShelf entity)
        {
            return (TB_ExtBookShelf)res.GetEntityByEntity(entity);
        }
        
        public int AddByEntity(TB_ExtBookShelf entity)
        {
            return this.res.AddByEntity(entity);
        }
        
        public int UpdateByEntity(TB_ExtBookShelf entity)
        {
            return this.res.UpdateByEntity(entity);
        }

    }
}
