/*
 * Lists, reads, adds and updates purchase headers in TB_ExtBookPurchase. GetList turns each
 * non-empty search field of the entity into an equality filter, with sSDDetail used as a LIKE
 * pattern. It then appends the sort from pPage and passes the finished SQL to res for paging. The
 * other methods hand the entity straight to res and cast or return its result.
 */
using System;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.extbook
{
    public class TB_ExtBookPurchaseService : BaseService, IService<TB_ExtBookPurchase>
    {
        public int GetList(TB_ExtBookPurchase entity, ref PaginationPage pPage)
        {
            Int32 ret = 0;

            this.sSQL = "SELECT ";
            this.sSQL += " 0 AS iSel, " + entity.GetType().Name + ".* ";//iSel选择标识字段，用于SpreadJS操作
            // 1=1 gives the optional " and" filters below a condition to attach to when none of
            // them is set.
            this.sSQL += " FROM TB_ExtBookPurchase WHERE 1=1 ";
            sSearch = "";

            //搜索内容
            if (!string.IsNullOrEmpty(entity.sBPID))
            {
                // Single quotes are doubled so the value stays inside the literal, e.g. it's
                // becomes 'it''s'.
                sSearch += " and sBPID='" + entity.sBPID.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sBPName))
            {
                sSearch += " and sBPName='" + entity.sBPName.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sBPDate))
            {
                sSearch += " and sBPDate='" + entity.sBPDate.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += " and sUserID='" + entity.sUserID.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSDDetail))
            {
                // No % is appended here, so the pattern matches by equality unless the caller puts
                // wildcards in sSDDetail, e.g. A% for a prefix.
                sSearch += " and sSDDetail LIKE '" + entity.sSDDetail.Replace("'", "''") + "' ";
            }

            //排序
            SkySortInit(ref pPage);
            // The sort is built from pPage.sKeyID and pPage.sOrder after SkySortInit has run on
            // pPage.
            sSearch += " Order By " + pPage.sKeyID + " " + pPage.sOrder;
            this.sSQL += sSearch;
            // The final SQL is kept on pPage as well as being run.
            pPage.sSQL = sSQL;
            //获取数据
            ret = res.PaginationPage(sSQL, ref pPage);
            return ret;
        }

        public TB_ExtBookPurchase GetEntityByEntity(TB_ExtBookPurchase entity)
        {
            return (TB_ExtBookPurchase)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// Same call as GetEntityByEntity; both cast res's result to TB_ExtBookPurchase.
        /// </summary>
        public TB_ExtBookPurchase GetEntityByEntitySQL(TB_ExtBookPurchase entity)
        {
            return (TB_ExtBookPurchase)res.GetEntityByEntity(entity);
        }

        public int AddByEntity(TB_ExtBookPurchase entity)
        {
            return this.res.AddByEntity(entity);
        }

        public int UpdateByEntity(TB_ExtBookPurchase entity)
        {
            return this.res.UpdateByEntity(entity);
        }

    }
}
