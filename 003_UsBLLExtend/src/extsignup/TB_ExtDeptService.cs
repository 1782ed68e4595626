/*
 * Pages, fetches, adds and updates department rows in TB_ExtDept. GetList turns each non-empty
 * sdeptid or sdeptname on the entity into an exact-match filter, sorts by the page settings from
 * SkySortInit and hands the query to res.PaginationPage, while GetEntityByEntitySQL fetches one
 * department by sdeptid.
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
    public class TB_ExtDeptService : BaseService, IService<Us.Entity.Extend.TB_ExtDept>
    {

        public int GetList(Us.Entity.Extend.TB_ExtDept entity, ref PaginationPage pPage)
        {
            int iRet = 0;
            sSQL = "select * from " + entity.GetType().Name + " where 1=1 ";
			// where 1=1 lets each optional filter be appended as ' and ...' without tracking
			// whether it is the first condition.
			sSQL = "select * from OBLARIA.dbo.TB_ExtDept where 1=1 ";
            sSearch = "";
            if (!string.IsNullOrEmpty(entity.sdeptid))
            {
                // Null or empty fields add no condition, so an entity with both fields blank lists
                // every department; with sdeptid D01 the query gains and sdeptid='D01'.
                sSearch = sSearch + " and sdeptid='" + entity.sdeptid.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(entity.sdeptname))
            {
                sSearch = sSearch + " and sdeptname='" + entity.sdeptname.Replace("'", "''") + "'";
            }
            SkySortInit(ref pPage);
            sSearch = sSearch + " order by "+ pPage.sKeyID + " " + pPage.sOrder;
                sSQL += sSearch;
            pPage.sSQL = sSQL;
            iRet = res.PaginationPage(sSQL, ref pPage);
            return iRet;
        }

        public Us.Entity.Extend.TB_ExtDept GetEntityByEntity(Us.Entity.Extend.TB_ExtDept entity)
        {
            return (Us.Entity.Extend.TB_ExtDept)res.GetEntityByEntity(entity);
        }

        public Us.Entity.Extend.TB_ExtDept GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtDept entity)
        {
            // A null sdeptid is read as empty, so the lookup then matches sdeptid = ''.
            sSQL = "select * from OBLARIA.DBO.TB_ExtDept where 1=1 and sdeptid= '" + (entity.sdeptid ?? "").Replace("'", "''") + "'";
            return (Us.Entity.Extend.TB_ExtDept)res.GetEntityByEntity(entity, sSQL);
        }

        public int AddByEntity(Us.Entity.Extend.TB_ExtDept entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(Us.Entity.Extend.TB_ExtDept entity)
        {
            return res.UpdateByEntity(entity);
        }


    }
}
