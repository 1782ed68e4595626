/*
 * Lists and fetches department membership rows by joining TB_ExtDeptUser to TB_ExtUser on sUserID
 * and to TB_ExtDept on sdeptid, exposing user columns under the entity's suid and scn names.
 * GetList adds an exact-match condition for each non-empty search field and pages the result
 * through res, while GetEntityByEntitySQL looks up a membership by the user's sUserCName. Adds and
 * updates go straight to res with the entity.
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
    public class TB_ExtDeptUserService : BaseService, IService<Us.Entity.Extend.TB_ExtDeptUser>
    {

        public int GetList(Us.Entity.Extend.TB_ExtDeptUser entity, ref PaginationPage pPage)
        {
            int iRet = 0;
            sSQL = "select * from " + entity.GetType().Name + " where 1=1 ";
			// The aliases map sUserCName to suid and sUserName to scn, matching the entity's field
			// names. Left joins keep membership rows with no matching user or department, with
			// nulls in those columns, but any filter on an h. or y. column then drops such rows.
			sSQL = "select t.iID,h.sUserID,h.sUserCName as suid,h.sUserName as scn,t.sdeptid as sdeptid,y.sdeptname as sdeptname from OBLARIA.dbo.TB_ExtDeptUser t left join OBLARIA.dbo.TB_ExtUser h on t.sUserID = h.sUserID left join OBLARIA.dbo.TB_ExtDept y on y.sdeptid = t.sdeptid where 1=1 ";
            sSearch = "";
            if (!string.IsNullOrEmpty(entity.suid))
            {
                // suid filters on h.sUserCName and scn on h.sUserName, following the aliases in
                // the select rather than the column names.
                sSearch = sSearch + " and h.sUserCName='" + entity.suid.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(entity.scn))
            {
                sSearch = sSearch + " and h.sUserName='" + entity.scn.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(entity.sdeptid))
            {
                sSearch = sSearch + " and t.sdeptid='" + entity.sdeptid.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(entity.sdeptname))
            {
                sSearch = sSearch + " and y.sdeptname='" + entity.sdeptname.Replace("'", "''") + "'";
            }
            SkySortInit(ref pPage);
            sSearch = sSearch + " order by "+ pPage.sKeyID + " " + pPage.sOrder;
                sSQL += sSearch;
            pPage.sSQL = sSQL;
            iRet = res.PaginationPage(sSQL, ref pPage);
            return iRet;
        }

        public Us.Entity.Extend.TB_ExtDeptUser GetEntityByEntity(Us.Entity.Extend.TB_ExtDeptUser entity)
        {
            return (Us.Entity.Extend.TB_ExtDeptUser)res.GetEntityByEntity(entity);
        }

        public Us.Entity.Extend.TB_ExtDeptUser GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtDeptUser entity)
        {
            // Unlike GetList this select has no iID column; a null suid matches sUserCName = ''.
            sSQL = "select h.sUserID,h.sUserCName as suid,h.sUserName as scn,t.sdeptid as sdeptid,y.sdeptname as sdeptname from OBLARIA.dbo.TB_ExtDeptUser t left join OBLARIA.dbo.TB_ExtUser h on t.sUserID = h.sUserID left join OBLARIA.dbo.TB_ExtDept y on y.sdeptid = t.sdeptid where 1=1 and h.sUserCName= '" + (entity.suid ?? "").Replace("'", "''") + "'";
            return (Us.Entity.Extend.TB_ExtDeptUser)res.GetEntityByEntity(entity, sSQL);
        }

        public int AddByEntity(Us.Entity.Extend.TB_ExtDeptUser entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(Us.Entity.Extend.TB_ExtDeptUser entity)
        {
            return res.UpdateByEntity(entity);
        }


    }
}
