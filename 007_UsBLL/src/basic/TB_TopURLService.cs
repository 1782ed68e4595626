/*
 * Serves the TB_TopURL table of header links. GetList turns the filled fields of a probe entity
 * into a filtered, sorted query and hands it to the DbTools paging call. The entity methods pass
 * straight through to DbTools. The two HTML methods read every row and render each one as an
 * anchor inside a single paragraph. All SQL text goes through the shared sSQL field, which each
 * method overwrites, so after any call it holds the last query built.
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
    public class TB_TopURLService : BaseService, IService<TB_TopURL>
    {
        /// <summary>
        /// Created once in the constructor; every query, paging and entity call in this class runs
        /// through this instance.
        /// </summary>
        public DbTools res;

        public string sSQL;
        public string sSearch;

        public TB_TopURLService()
        {
            res = new DbTools();
            sSQL = "";
            sSearch = "";
        }
        //////////GetList
        /// <summary>
        /// 
        /// GetList(TB_TopURL objType,ref PaginationPage pPage)
        /// </summary>
        /// <param name="objType">实体对象</param>
        /// <param name="pPage">分页对象</param>
        /// <returns>返回数值的1无错误0有错误</returns>
        public int GetList(TB_TopURL objType, ref PaginationPage pPage)
        {
            int o = 0;
            sSearch = "";

            sSQL = " select * from " + objType.GetType().Name + "";
            sSQL = " select * from TB_TopURL where 1=1";

            // A null sTUName also passes this test, and the ?? "" then yields like '%%', which
            // matches every row whose sTUName is not NULL. Single quotes are doubled, so a'b is
            // searched as a''b.
            if (objType.sTUName != "")
            {
                sSearch += "and  sTUName like '%" + (objType.sTUName ?? "").Replace("'", "''") + "%'";
            }


            if (objType.sTUAddr != "")
            {
                sSearch += "and  sTUAddr like '%" + (objType.sTUAddr ?? "").Replace("'", "''") + "%'";
            }



            SkySortInit(ref pPage);  //<===二级排序

            // The sort column and direction are read from pPage only after SkySortInit has
            // received it by reference, and they are appended as they stand.
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;


            sSQL += sSearch;
            // The finished query is stored on pPage before paging, so callers can read back the
            // exact SQL that was run.
            pPage.sSQL = sSQL;

            o = res.PaginationPage(sSQL, ref pPage);

            return o;
        }
        public TB_TopURL GetEntityByEntity(TB_TopURL entity) //普通刷新
        {
            return (TB_TopURL)res.GetEntityByEntity(entity);
        }
        public TB_TopURL GetEntityByEntitySQL(TB_TopURL entity) //回传过来带参数
        {
            return (TB_TopURL)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 
        /// AddByEntity(TB_TopURL entity)
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>返回数值的1无错误0有错误</returns>
        public int AddByEntity(TB_TopURL entity)
        {
            return res.AddByEntity(entity);
        }
        public int UpdateByEntity(TB_TopURL entity)
        {
            return res.UpdateByEntity(entity);
        }

        /// <summary>
        /// 门户网站头部第1行
        /// </summary>
        /// <returns>The topurlhtml.</returns>
        public string getTopURLHTML()
        {
            string rtn = "";


            string r1 = "<p>{0}</p>";

            string r2 = "";
            string v = "";

            string rez = @"<a href=""{0}"" target=""{1}"">{2}</a>";

            sSQL = " select * from TB_TopURL ";

            DataTable dt = new DataTable();

            res.ExecuteSQL(sSQL, ref dt);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // sTUAddr becomes the href, sTUType the target, and sTUName the link text.
                r2 = String.Format(rez, res.UsToolsIsDBNull(dt.Rows[i]["sTUAddr"]), res.UsToolsIsDBNull(dt.Rows[i]["sTUType"]), res.UsToolsIsDBNull(dt.Rows[i]["sTUName"]), res.UsToolsIsDBNull(dt.Rows[i]["sTUName"]));

                v = v + r2;
            }

            // The anchors are joined with no separator; an empty table yields <p></p>.
            r1 = String.Format(r1, v);

            rtn = r1;

            return rtn;
        }


        /// <summary>
        /// 基于easyui作为头部
        /// </summary>
        /// <returns>The topurlhtmleasy u.</returns>
        public string getTopURLHTMLEasyUI()
        {
            string rtn = "";


            string r1 = "<p>{0}</p>";

            string r2 = "";
            string v = "";

            string rez = @"<a  href=""{0}"" target=""{1}"" class=""easyui-linkbutton"" data-options=""plain:true,iconCls:'{2}'"">{3}</a>";

            sSQL = " select * from TB_TopURL ";

            DataTable dt = new DataTable();

            res.ExecuteSQL(sSQL, ref dt);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The icon class joins the prefix, sTUType and sTUName with no separator, so type
                // x with name Home gives icon-xHome. The button is rendered plain, with the name
                // as its text.
                r2 = String.Format(rez, res.UsToolsIsDBNull(dt.Rows[i]["sTUAddr"]), res.UsToolsIsDBNull(dt.Rows[i]["sTUType"]), "icon-" + res.UsToolsIsDBNull(dt.Rows[i]["sTUType"]) + "" + res.UsToolsIsDBNull(dt.Rows[i]["sTUName"]) + "", res.UsToolsIsDBNull(dt.Rows[i]["sTUName"]));

                v = v + r2;
            }

            r1 = String.Format(r1, v);

            rtn = r1;

            return rtn;
        }
    }
}
