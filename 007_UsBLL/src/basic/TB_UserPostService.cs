/*
 * Serves posts kept in TB_UserPost. GetList builds a filtered query on TB_UserPostJoin from
 * whichever probe fields are non-empty and pages it through DbTools. The entity methods delegate
 * to DbTools, one of them with a query keyed by sPostID. GetTreeJS2014New renders all non-deleted
 * posts as tree text and marks the IDs already chosen. GetListGW seeds rows in TB_UserPostIsDel
 * from TB_Post, then pages post data and adds post names. Every method writes its query into the
 * shared sSQL field, so that field only reflects the most recent call.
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
    public class TB_UserPostService : BaseService, IService<TB_UserPost>
    {
        /// <summary>
        /// Created once per service; every query in this class runs through it.
        /// </summary>
        public DbTools res;
        public string sSQL;
        public string sSearch;

        public TB_UserPostService()
        {
            res = new DbTools();
            sSQL = "";
            sSearch = "";
        }

        /// <summary>
        /// 
        /// GetList(TB_UserPost objType,ref PaginationPage pPage)
        /// </summary>
        /// <param name="objType">实体对象</param>
        /// <param name="pPage">分页对象</param>
        /// <returns>返回数值的1无错误0有错误</returns>
        public int GetList(TB_UserPost objType, ref PaginationPage pPage)
        {
            int o = 0;
            sSearch = "";

            sSQL = " select * from " + objType.GetType().Name + "";
            sSQL = " select ";
            sSQL = "select * from TB_UserPostJoin where 1=1";

            // Each filter is added only when its field is neither null nor empty. IDs, state, type
            // and department are matched exactly and the name by substring. Embedded single quotes
            // are doubled before the value is quoted.
            if (!string.IsNullOrEmpty(objType.sPostID))
            {
                sSearch += "and  sPostID =  '" + objType.sPostID.Replace("'", "''") + "'";
            }

            if (!string.IsNullOrEmpty(objType.sPostName))
            {
                sSearch += "and  sPostName like '%" + objType.sPostName.Replace("'", "''") + "%'";
            }

            if (!string.IsNullOrEmpty(objType.sPState))
            {
                sSearch += "and  sPState =  '" + objType.sPState.Replace("'", "''") + "'";
            }

            if (!string.IsNullOrEmpty(objType.sPosType))
            {
                sSearch += "and  sPosType =  '" + objType.sPosType.Replace("'", "''") + "'";
            }

            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch += "and  sDeptID = '" + objType.sDeptID.Replace("'", "''") + "'";
            }

            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                // Both date fields bound the same dCreateDate column. objType.dCreateDate is an
                // inclusive lower limit and objType.dUpdateDate an exclusive upper one, so setting
                // both gives a half-open range. The condition text comes from DBCreateSQLDatePara.
                sSearch += res.DBCreateSQLDatePara("dCreateDate", objType.dCreateDate, ">=");
            }

            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                sSearch += res.DBCreateSQLDatePara("dCreateDate", objType.dUpdateDate, "<");
            }

            SkySortInit(ref pPage);  //<===二级排序

            // The sort column and direction are read from pPage only after SkySortInit has
            // received it by reference.
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;


            sSQL += sSearch;
            // Stored on pPage so the exact paged query can be read back.
            pPage.sSQL = sSQL;

            o = res.PaginationPage(sSQL, ref pPage);


            return o;
        }

        /// <summary>
        /// 
        /// GetEntityByEntity(TB_UserPost entity)
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>返回查到的实体对象</returns>
        public TB_UserPost GetEntityByEntity(TB_UserPost entity) //普通刷新
        {
            return (TB_UserPost)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 
        /// GetEntityByEntitySQL(TB_UserPost entity)
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>返回查到的实体对象</returns>
        public TB_UserPost GetEntityByEntitySQL(TB_UserPost entity) //回传过来带参数
        {
            // A null sPostID is treated as empty text, so the lookup then searches for an empty
            // key. Quotes are doubled before the value is embedded.
            sSQL = " select * from TB_UserPost where sPostID= '" + (entity.sPostID ?? "").Replace("'", "''") + "'";
            // Uses the DbTools overload that takes explicit SQL rather than deriving the query
            // from the entity.
            return (TB_UserPost)res.GetEntityByEntity(entity, sSQL);
        }

        /// <summary>
        /// 
        /// AddByEntity(TB_UserPost entity)
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>返回数值的1无错误0有错误</returns>
        public int AddByEntity(TB_UserPost entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 
        /// UpdateByEntity(TB_UserPost entity)
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>返回数值的1无错误0有错误</returns>
        public int UpdateByEntity(TB_UserPost entity)
        {
            return res.UpdateByEntity(entity);
        }



        /// <summary>
        /// 获取组织树
        /// </summary>
        /// <param name="iType">按sortid排序还是按crequence排序</param>
        /// <param name="sIDList">已经被选中的列表</param>
        /// <returns>返回组装好的tree json字串</returns>
        public string GetTreeJS2014New(string iType, string sIDList)
        {
            string returnStr = "";
            // The trailing comma lets each ID be matched together with the comma that follows it:
            // 3,7 becomes 3,7, and a row with sPostID 7 then matches on 7,.
            sIDList = sIDList + ",";

            System.Data.DataTable dtInfo = new DataTable();

            // Only the exact text sortid selects this branch; any other value, null included,
            // takes the else branch. Both queries select posts with sIsDel=0, ordered by sortcode
            // and then sptype.
            if (iType == "sortid") // 按sortid排序
            {
                sSQL = "select  *,sPostID as id,sP_ID as pId,sPostName as name,  case when (select count(*) from TB_UserPost where TB_UserPost.sP_ID=TB_UserPost.sPostID ) < 0 then ''true'' else ''true'' end  " +
                       ", rownum,case when sP_ID = 0 then ''true'' else ''false'' end,'0','TB_UserPost' from TB_UserPost where sIsDel=0 order by sortcode,sptype ";

                res.ExecuteSQL(sSQL, ref dtInfo);

                string tmpTS = "    {0:{1}, pId: {2}, deptID:''{0}'', deptName:''{1}'',deptOrder:{11}, dCreateDate:''{12}'' }";

                returnStr = "[" + tmpTS;
                returnStr += "]";
                string addTS = ",";
                string tmp = "";

                for (int i = 0; i < dtInfo.Rows.Count; i++)
                {
                    DataRow tmpDR = dtInfo.Rows[i];

                    string tmpsPtype = "";
                    string tmpParentID = "";
                    string createday = "";
                    tmpsPtype = "";
                    // The creation date text is cut to its first 10 characters; shorter or empty
                    // values are kept whole.
                    createday = res.UsToolsIsDBNull(tmpDR["dCreateDate"]);
                    if (createday.Length > 10)
                    {
                        createday = createday.Substring(0, 10);
                    }

                    // tpCheck becomes True when this row's sPostID followed by a comma appears
                    // anywhere in the padded sIDList.
                    string tpCheck = "False";

                    if (sIDList.IndexOf(res.UsToolsIsDBNull(tmpDR["sPostID"])+ ",") >= 0)
                    {
                        tpCheck = "True";
                    }

                    tmp = String.Format(addTS, res.UsToolsIsDBNull(tmpDR["sPostID"]), res.UsToolsIsDBNull(tmpDR["sPostName"]), createday, "True", tmpsPtype, tmpParentID, tpCheck, res.UsToolsIsDBNull(tmpDR["sPostID"]));

                    tmp = "   {" + tmp + "}";

                    // A comma follows every row except the last, so the entries are separated with
                    // no trailing comma.
                    if (dtInfo.Rows.Count - 1 != i)
                    {
                        tmp += ",";
                    }

                    returnStr = returnStr + tmp + tmpTS;
                }

                returnStr += "]";
            }
            else    // 按crequence排序
            {
                sSQL = "select  *,sPostID as id,sP_ID as pId,sPostName as name,  case when (select count(*) from TB_UserPost where TB_UserPost.sP_ID=TB_UserPost.sPostID ) < 0 then ''true'' else ''true'' end  " +
                       "," + "rownum,case when sP_ID = 0 then ''true'' else ''false'' end ,'0','TB_UserPost' from TB_UserPost where sIsDel=0 order by sortcode,sptype ";

                res.ExecuteSQL(sSQL, ref dtInfo);

                string tmpTS = "    {0:{1}, pId: {2}, deptID:''{0}'', deptName:''{1}'',  other:''{10}'' }";

                returnStr = "[" + tmpTS;
                returnStr += "]";
                string addTS = "";
                string tmp = "";

                for (int i = 0; i < dtInfo.Rows.Count; i++)
                {
                    DataRow tmpDR = dtInfo.Rows[i];

                    string tmpsPtype = "";
                    string tmpParentID = "";
                    string createday = "";
                    tmpsPtype = "";
                    createday = res.UsToolsIsDBNull(tmpDR["dCreateDate"]);
                    if (createday.Length > 10)
                    {
                        createday = createday.Substring(0, 10);
                    }

                    string tpCheck = "False";

                    if (sIDList.IndexOf(res.UsToolsIsDBNull(tmpDR["sPostID"]) + ",") >= 0)
                    {
                        tpCheck = "True";
                    }

                    // This branch passes 0 where the sortid branch passes the post name.
                    tmp = String.Format(addTS, res.UsToolsIsDBNull(tmpDR["sPostID"]), "0", createday, "True", tmpsPtype, tmpParentID, tpCheck, res.UsToolsIsDBNull(tmpDR["sPostID"]));

                    tmp = "   {" + tmp + "}";

                    if (dtInfo.Rows.Count - 1 != i)
                    {
                        tmp += ",";
                    }

                    returnStr = returnStr + tmp + tmpTS;
                }


                returnStr += "]";

            }

            return returnStr;
        }

        //////////GetListGW
        /// <summary>
        /// 
        /// GetListGW(TB_UserPost objType,ref PaginationPage pPage)
        /// </summary>
        /// <param name="objType">实体对象</param>
        /// <param name="pPage">分页对象</param>
        /// <returns>返回数值的1无错误0有错误</returns>
        public int GetListGW(TB_UserPost objType, ref PaginationPage pPage)
        {
            int o = 0;

            sSQL = "select * from TB_Post ";


            System.Data.DataTable tp = new DataTable();
            // Every TB_Post row is loaded once here. The same table drives the seeding loop, the
            // per-post query text and the name lookup after paging.
            res.ExecuteSQL(sSQL, ref tp);


            sSQL = "select * from TB_UserPostIsDel where gwsfsc ='" + (objType.sIsDel ?? "").Replace("'", "''") + "'";

            // The scalar result is compared as text, so seeding runs only when the returned string
            // is exactly 0.
            string maxidstr = res.ExecuteSQLScalar(sSQL);


            if (maxidstr == "0")
            {//需要插入默认值

                string ssql2 = "insert into TB_UserPostIsDel(gwid,gwsfsc,gwkdxx,gwzycy,dCreateDate,sCreateBy,iDeptPath)values";
                string ssql5 = "";

                // One insert fragment per TB_Post row is appended to sSQL, and the combined text
                // runs in a single ExecuteSQL call. sIsDel and sCreateBy have their quotes doubled
                // first.
                for (int showtitle_i = 0; showtitle_i < tp.Rows.Count; showtitle_i++)
                {
                    string ssql3 = tp.Rows[showtitle_i]["sPostID"].ToString();
                    ssql5 = String.Format(ssql2, (objType.sIsDel ?? "").Replace("'", "''"), ssql3, ssql3, "x", (objType.sCreateBy ?? "").Replace("'", "''"));

                    sSQL += ssql5;
                }

                res.ExecuteSQL(sSQL);

            }


            int maxid = tp.Rows.Count;


            sSQL = " ";
            // One select per post is added, with a comma after each except the last. The TB_Post
            // query for posts with sPState = 1 and an sIsDel outside the given value is appended
            // at the end.
            for (int showtitle_i = 0; showtitle_i < maxid; showtitle_i++)
            {
                string vcounttemp = tp.Rows[showtitle_i]["sPostID"].ToString();

                sSQL = sSQL + "select * from TB_UserPostIsDel where gwid=" + vcounttemp + "" + vcounttemp + "";

                if (showtitle_i != maxid - 1) sSQL = sSQL + ",";

            }

            sSQL = sSQL + "select * from TB_Post where sPState = 1 and sIsDel not in ('" + (objType.sIsDel ?? "").Replace("'", "''") + "')";

            pPage.sSQL = sSQL;

            // The page lands in pPage.dt, which is extended below; o itself is returned unchanged.
            o = res.PaginationPage(sSQL, ref pPage);

            // After paging, a sPostName column is added. It is filled by matching each row's
            // sDeptID against sPostID in the TB_Post rows loaded earlier.
            pPage.dt.Columns.Add("sPostName", typeof(string));

            for (int xh_i = 0; xh_i < pPage.dt.Rows.Count; xh_i++)
            {
                string tmpPage = pPage.dt.Rows[xh_i]["sDeptID"].ToString();


                DataRow[] drshow = tp.Select("sPostID=" + tmpPage + "");

                // Only the first matching TB_Post row supplies the name; rows with no match keep
                // the new column at DBNull.
                if (drshow.Length != 0)
                {
                    pPage.dt.Rows[xh_i]["sPostName"] = drshow[0]["sPostName"];
                }

            }


            return o;
        }
    }
}
