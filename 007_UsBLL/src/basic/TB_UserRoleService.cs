/*
 * Serves roles in TB_UserRole. GetList builds a filtered, sorted query from the probe entity and
 * pages it through DbTools. The entity methods delegate to DbTools, and GetRoleInfoDrp returns the
 * ID, name and description of every role. Each method overwrites the shared sSQL field.
 */
using System;
using System.Linq;
using System.Data;

using System.Data.SqlClient;

using System.Web;

using System.Web.UI;
using System.Web.UI.HtmlControls;


using Us.Entity;
using Us.FrameWork;
using Us.FrameWork.WebTools;

namespace Us.BLL.basic
{
    public class TB_UserRoleService : BaseService, IService<TB_UserRole>
    {
        public DbTools res;

        public string sSQL;
        public string sSearch;

        public TB_UserRoleService()
        {
            res = new DbTools();
            sSQL = "";
            sSearch = "";
        }
        //////////GetList
        /// <summary>
        /// 
        /// GetList(TB_UserRole objType,ref PaginationPage pPage)
        /// </summary>
        /// <param name="objType">实体对象</param>
        /// <param name="pPage">分页对象</param>
        /// <returns>返回数值的1无错误0有错误</returns>
        public int GetList(TB_UserRole objType, ref PaginationPage pPage)
        {
            int o = 0;

            sSQL = " select * from " + objType.GetType().Name + "";
            sSQL = " select * from TB_UserRole where 1=1";
            sSearch = "";

            // The role ID is matched exactly and only when non-empty. sRName and sRInfo are tested
            // only against empty text, so a null value passes and becomes like '%%', which matches
            // every non-NULL value in that column.
            if (!string.IsNullOrEmpty(objType.sRoleID))
            {
                sSearch += "and  sRoleID =  '" + (objType.sRoleID ?? "").Replace("'", "''") + "'";
            }

            if (objType.sRName != "")
            {
                sSearch += "and  sRName like '%" + (objType.sRName ?? "").Replace("'", "''") + "%'";
            }

            if (objType.sRInfo != "")
            {
                sSearch += "and  sRInfo like '%" + (objType.sRInfo ?? "").Replace("'", "''") + "%'";
            }

            // Both date fields bound dCreateDate, from objType.dCreateDate inclusive up to
            // objType.dUpdateDate exclusive.
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                sSearch += res.DBCreateSQLDatePara("dCreateDate", objType.dCreateDate, ">=");
            }

            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara("dCreateDate", objType.dUpdateDate, "<");
            }


            SkySortInit(ref pPage);  //<===二级排序

            // The sort column and direction are taken from pPage only after SkySortInit has
            // received it by reference.
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;


            sSQL += sSearch;
            pPage.sSQL = sSQL;

            o = res.PaginationPage(sSQL, ref pPage);

            return o;
        }
        public TB_UserRole GetEntityByEntity(TB_UserRole entity) //普通刷新
        {
            return (TB_UserRole)res.GetEntityByEntity(entity);
        }
        public TB_UserRole GetEntityByEntitySQL(TB_UserRole entity) //回传过来带参数
        {
            return (TB_UserRole)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 
        /// AddByEntity(TB_UserRole entity)
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>返回数值的1无错误0有错误</returns>
        public int AddByEntity(TB_UserRole entity)
        {
            return res.AddByEntity(entity);
        }
        public int UpdateByEntity(TB_UserRole entity)
        {
            return res.UpdateByEntity(entity);
        }

        /// <summary>
        /// 查询角色信息，给下拉菜单用
        /// </summary>
        /// <returns>The role info drp.</returns>
        public System.Data.DataTable GetRoleInfoDrp()
        {
            // There is no WHERE or ORDER BY clause, so every role is returned and SQL Server
            // guarantees no particular row order.
            sSQL = "select sRoleID,sRName,sRInfo from TB_UserRole ";
            System.Data.DataTable dtTmp = new System.Data.DataTable();
            res.ExecuteSQL(sSQL, ref dtTmp);

            return dtTmp;
        }
    }
}
