/*
 * Reads and writes SkyTeacher rows by passing either the entity or SQL text built in the inherited
 * sSQL field to the inherited res object. GetList pages every row of the table named by the
 * entity's runtime type, ordered by the page's key and direction, while GetEntityByEntitySQL
 * fetches by sUserID.
 */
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
    public class SkyTeacherService : BaseService, IService<Us.Entity.Extend.SkyTeacher>
    {

        /// <summary>
        /// Returns whatever res.PaginationPage returns; the composed SQL is also left on
        /// pPage.sSQL, so callers can read back the exact query that was paged.
        /// </summary>
        public int GetList(Us.Entity.Extend.SkyTeacher entity, ref PaginationPage pPage)
        {
            int iRet = 0;
            sSQL = "select * from " + entity.GetType().Name + " where 1=1 ";
            sSQL += "";
            sSearch = "";
            SkySortInit(ref pPage);
            sSearch = sSearch + " order by "+ pPage.sKeyID + " " + pPage.sOrder;
                sSQL += sSearch;
            pPage.sSQL = sSQL;
            iRet = res.PaginationPage(sSQL, ref pPage);
            return iRet;
        }

        public Us.Entity.Extend.SkyTeacher GetEntityByEntity(Us.Entity.Extend.SkyTeacher entity)
        {
            return (Us.Entity.Extend.SkyTeacher)res.GetEntityByEntity(entity);
        }

        public Us.Entity.Extend.SkyTeacher GetEntityByEntitySQL(Us.Entity.Extend.SkyTeacher entity)
        {
            // Doubling single quotes keeps the value inside the literal; a null sUserID yields the
            // condition sUserID = ''.
            sSQL = "select * from SkyTeacher where 1=1 and sUserID= '" + (System.Convert.ToString(entity.sUserID) ?? "").Replace("'", "''") + "'";
            return (Us.Entity.Extend.SkyTeacher)res.GetEntityByEntity(entity, sSQL);
        }

        public int AddByEntity(Us.Entity.Extend.SkyTeacher entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(Us.Entity.Extend.SkyTeacher entity)
        {
            return res.UpdateByEntity(entity);
        }


    }
}
