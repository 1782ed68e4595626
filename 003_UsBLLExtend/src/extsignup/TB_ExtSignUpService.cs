/*
 * Handles sign-up records in TB_ExtSignUp: paged listing with optional exact-match filters,
 * single-row fetch, insert and update through the inherited res object, plus a per-type summary.
 * GetListSum groups sign-ups by SSUTID and returns the totals in pPage.dt rather than through
 * paging.
 */
using System;
using System.Data;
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
    public class TB_ExtSignUpService : BaseService, IService<Us.Entity.Extend.TB_ExtSignUp>
    {

        public int GetList(Us.Entity.Extend.TB_ExtSignUp entity, ref PaginationPage pPage)
        {
            int iRet = 0;
            sSQL = "select * from " + entity.GetType().Name + " where 1=1 ";
            sSQL = "select * from TB_ExtSignUp where 1=1 ";
            sSearch = "";
            // Each of sSUID, sSUTID, sUserName, sUserTel and sSUState adds an 'and column = value'
            // term only when non-empty, with single quotes doubled, so blank fields widen the
            // search.
            if (!string.IsNullOrEmpty(entity.sSUID))
            {
                sSearch = sSearch + " and sSUID='" + entity.sSUID.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(entity.sSUTID))
            {
                sSearch = sSearch + " and sSUTID='" + entity.sSUTID.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch = sSearch + " and sUserName='" + entity.sUserName.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(entity.sUserTel))
            {
                sSearch = sSearch + " and sUserTel='" + entity.sUserTel.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(entity.sSUState))
            {
                sSearch = sSearch + " and sSUState='" + entity.sSUState.Replace("'", "''") + "'";
            }
            SkySortInit(ref pPage);
            sSearch = sSearch + " order by "+ pPage.sKeyID + " " + pPage.sOrder;
                sSQL += sSearch;
            pPage.sSQL = sSQL;
            iRet = res.PaginationPage(sSQL, ref pPage);
            return iRet;
        }

        public Us.Entity.Extend.TB_ExtSignUp GetEntityByEntity(Us.Entity.Extend.TB_ExtSignUp entity)
        {
            return (Us.Entity.Extend.TB_ExtSignUp)res.GetEntityByEntity(entity);
        }

        public Us.Entity.Extend.TB_ExtSignUp GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtSignUp entity)
        {
            // Builds no custom query and behaves the same as GetEntityByEntity.
            return (Us.Entity.Extend.TB_ExtSignUp)res.GetEntityByEntity(entity);
        }

        public int AddByEntity(Us.Entity.Extend.TB_ExtSignUp entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(Us.Entity.Extend.TB_ExtSignUp entity)
        {
            return res.UpdateByEntity(entity);
        }

        /// <summary>
        /// Totals per sign-up type: three rows of type T1 holding iValueNumBack 2, null and 5 give
        /// one row T1, 7, 3, since ISNULL turns null into 0 before summing and count counts rows
        /// with a non-null SSUTID.
        /// </summary>
        public int GetListSum(Us.Entity.Extend.TB_ExtSignUp entity, ref PaginationPage pPage)
        {
            int iRet = 0;
            sSQL = "select SSUTID,sum(ISNULL(iValueNumBack,0)) as iValueNumBack,count(SSUTID) as vCount from TB_ExtSignUp where 1=1 ";
            sSearch = "";
            if (!string.IsNullOrEmpty(entity.sSUTID))
            {
                sSearch = sSearch + " and sSUTID='" + entity.sSUTID.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(entity.sAdmingNote))
            {
                sSearch = sSearch + " and sAdmingNote='" + entity.sAdmingNote.Replace("'", "''") + "'";
            }
            // SkySortInit still runs on pPage, but the query ends in group by SSUTID with no order
            // by, so row order is left to the database.
            SkySortInit(ref pPage);
            sSearch = sSearch + " group by SSUTID";
                sSQL += sSearch;
            pPage.sSQL = sSQL;

            System.Data.DataTable dt = new System.Data.DataTable();
            // The whole grouped result goes to pPage.dt through ExecuteSQL instead of
            // res.PaginationPage, and the method returns 0 whatever ExecuteSQL reports.
            res.ExecuteSQL(sSQL, ref dt);
            pPage.dt= dt;
            iRet = 0;
            return iRet;
        }

    }
}
