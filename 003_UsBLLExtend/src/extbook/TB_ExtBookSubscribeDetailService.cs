/*
 * Service for TB_ExtBookSubscribeDetail rows: GetList builds a filtered, sorted query and pages it
 * through the inherited res object, while the single-row, add and update methods pass the entity
 * straight to res.
 */
using System;
using Us.FrameWork;

namespace Us.BLL.Extend.extbook
{
    public class TB_ExtBookSubscribeDetailService : BaseService, IService<Us.Entity.Extend.TB_ExtBookSubscribeDetail>
    {


        public int GetList(Us.Entity.Extend.TB_ExtBookSubscribeDetail entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            this.sSQL = @" select " + entity.GetType().Name + @".* FROM " + entity.GetType().Name + @" WHERE isnull(IsDel,0)=0 ";

            // Filters are exact matches on sBSID, sISBN, sBName and sSDDetail, each added only
            // when the entity's value is non-empty, with single quotes doubled first.
            sSQL = @"   select  a.iid,a.sBSID,a.sISBN,a.sBName,a.iSubscribeNum,a.Amount,a.sSDDetail 
                        from TB_ExtBookSubscribeDetail a where 1=1 ";
            this.sSearch = "";
            if (!string.IsNullOrEmpty(entity.sBSID))
            {
                this.sSearch += @" And a.sBSID = '" + entity.sBSID.Replace("'", "''") + @"'";
            }
            if (!string.IsNullOrEmpty(entity.sISBN))
            {
                this.sSearch += @" And a.sISBN = '" + entity.sISBN.Replace("'", "''") + @"'";
            }
            if (!string.IsNullOrEmpty(entity.sBName))
            {
                this.sSearch += @" And a.sBName = '" + entity.sBName.Replace("'", "''") + @"'";
            }
            if (!string.IsNullOrEmpty(entity.sSDDetail))
            {
                this.sSearch += @" And a.sSDDetail = '" + entity.sSDDetail.Replace("'", "''") + @"'";
            }
            // SkySortInit is called on pPage before its sKeyID and sOrder become the ORDER BY
            // clause, and the full text is kept in pPage.sSQL before res.PaginationPage runs it.
            SkySortInit(ref pPage);
            this.sSearch += @" Order By " + pPage.sKeyID + @" " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);
            return iReturn;

        }

        public Us.Entity.Extend.TB_ExtBookSubscribeDetail GetEntityByEntity(Us.Entity.Extend.TB_ExtBookSubscribeDetail entity)
        {
            return (Us.Entity.Extend.TB_ExtBookSubscribeDetail)res.GetEntityByEntity(entity);
        }
        public Us.Entity.Extend.TB_ExtBookSubscribeDetail GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtBookSubscribeDetail entity)
        {
            // This makes the same res.GetEntityByEntity call as the method above, with no custom
            // SQL.
            return (Us.Entity.Extend.TB_ExtBookSubscribeDetail)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// Insert and update go to res unchanged, and the int each returns is passed back as it is.
        /// </summary>
        public int AddByEntity(Us.Entity.Extend.TB_ExtBookSubscribeDetail entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(Us.Entity.Extend.TB_ExtBookSubscribeDetail entity)
        {
            return res.UpdateByEntity(entity);
        }

       
    }
}
