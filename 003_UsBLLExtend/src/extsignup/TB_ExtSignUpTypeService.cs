/*
 * Service for sign-up types in TB_ExtSignUpType. GetList builds a filtered, sorted query from the
 * entity and passes it to res.PaginationPage, GetEntityByEntitySQL fetches one type by sSUTID, and
 * the remaining methods hand the entity straight to res.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.FrameWork;
namespace Us.BLL.Extend.extsignup
{
    public class TB_ExtSignUpTypeService : BaseService, IService<Us.Entity.Extend.TB_ExtSignUpType>
    {

        public int GetList(Us.Entity.Extend.TB_ExtSignUpType entity, ref PaginationPage pPage)
        {
            int iRet = 0;
            sSQL = "select * from " + entity.GetType().Name + " where 1=1 ";
            sSQL = "select * from TB_ExtSignUpType where 1=1 ";
            sSearch = "";
            // sSUTID, sSUTName, sIsEnable and sUserName each become an exact-match condition only
            // when non-empty; for example sIsEnable 1 alone yields where 1=1 and sIsEnable='1'
            // followed by the order by.
            if (!string.IsNullOrEmpty(entity.sSUTID))
            {
                sSearch = sSearch + " and sSUTID='" + entity.sSUTID.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(entity.sSUTName))
            {
                sSearch = sSearch + " and sSUTName='" + entity.sSUTName.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(entity.sIsEnable))
            {
                sSearch = sSearch + " and sIsEnable='" + entity.sIsEnable.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch = sSearch + " and sUserName='" + entity.sUserName.Replace("'", "''") + "'";
            }
            SkySortInit(ref pPage);
            // The order by takes sKeyID and sOrder as they stand after SkySortInit, and is
            // appended after all filters because SQL needs it at the end of the query.
            sSearch = sSearch + " order by "+ pPage.sKeyID + " " + pPage.sOrder;
                sSQL += sSearch;
            pPage.sSQL = sSQL;
            iRet = res.PaginationPage(sSQL, ref pPage);
            return iRet;
        }

        public Us.Entity.Extend.TB_ExtSignUpType GetEntityByEntity(Us.Entity.Extend.TB_ExtSignUpType entity)
        {
            return (Us.Entity.Extend.TB_ExtSignUpType)res.GetEntityByEntity(entity);
        }

        public Us.Entity.Extend.TB_ExtSignUpType GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtSignUpType entity)
        {
            // A null sSUTID is treated as empty and single quotes are doubled, so the value forms
            // one string literal.
            sSQL = "select * from TB_ExtSignUpType where 1=1 and sSUTID= '" + (entity.sSUTID ?? "").Replace("'", "''") + "'";
            return (Us.Entity.Extend.TB_ExtSignUpType)res.GetEntityByEntity(entity, sSQL);
        }

        public int AddByEntity(Us.Entity.Extend.TB_ExtSignUpType entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(Us.Entity.Extend.TB_ExtSignUpType entity)
        {
            return res.UpdateByEntity(entity);
        }


    }
}
