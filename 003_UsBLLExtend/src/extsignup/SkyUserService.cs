/*
 * Service for SkyUser rows: GetEntityByEntity, AddByEntity and UpdateByEntity forward the entity
 * to the inherited res object, while GetList and GetEntityByEntitySQL first compose SQL text in
 * the inherited sSQL field. GetList has no filter and sorts by whatever SkySortInit leaves in
 * pPage.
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
    public class SkyUserService : BaseService, IService<Us.Entity.Extend.SkyUser>
    {

        public int GetList(Us.Entity.Extend.SkyUser entity, ref PaginationPage pPage)
        {
            int iRet = 0;
            sSQL = "select * from " + entity.GetType().Name + " where 1=1 ";
            sSQL += "";
            sSearch = "";
            SkySortInit(ref pPage);
            sSearch = sSearch + " order by "+ pPage.sKeyID + " " + pPage.sOrder;
                sSQL += sSearch;
            pPage.sSQL = sSQL;
            // pPage is passed by reference so res can fill it, and the method returns res's result
            // unchanged.
            iRet = res.PaginationPage(sSQL, ref pPage);
            return iRet;
        }

        public Us.Entity.Extend.SkyUser GetEntityByEntity(Us.Entity.Extend.SkyUser entity)
        {
            return (Us.Entity.Extend.SkyUser)res.GetEntityByEntity(entity);
        }

        public Us.Entity.Extend.SkyUser GetEntityByEntitySQL(Us.Entity.Extend.SkyUser entity)
        {
            // Looks up the SKYUser table by sUserID with quotes doubled, e.g. a'b becomes a''b;
            // the entity is passed along with the SQL.
            sSQL = "select * from SKYUser where 1=1 and sUserID= '" + (System.Convert.ToString(entity.sUserID) ?? "").Replace("'", "''") + "'";
            return (Us.Entity.Extend.SkyUser)res.GetEntityByEntity(entity, sSQL);
        }

        public int AddByEntity(Us.Entity.Extend.SkyUser entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(Us.Entity.Extend.SkyUser entity)
        {
            return res.UpdateByEntity(entity);
        }


    }
}
