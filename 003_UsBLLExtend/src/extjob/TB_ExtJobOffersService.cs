/*
 * Builds SQL for the TB_ExtJobOffers table and hands it to the inherited res object. GetList
 * assembles a filtered, sorted query and pages it through res.PaginationPage. The get, add and
 * update methods pass entities straight to res. GetUserJobOffersJSSelect runs two queries over
 * rows with sValidFlag = '1' and joins their rows into JavaScript source that declares an objArray
 * literal. SqlText and SortText are shared helpers that quote text values and build the ORDER BY
 * clause. Query text lives in the inherited sSQL and sSearch fields, so each method overwrites
 * them before use.
 */
using System;
using Us.Entity.Extend;
using Us.FrameWork;
using System.Data;

namespace Us.BLL.Extend.extjob
{
    /// <summary>
    /// B端客户的求职配置表
    /// </summary>
    public class TB_ExtJobOffersService : BaseService, IService<TB_ExtJobOffers>
    {


        /// <summary>
        /// 获取列表,根据参数条件返回实体列表
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="pPage">分页封装实体</param>
        /// <returns>根据参数条件返回实体列表</returns>
        public int GetList(TB_ExtJobOffers entity, ref PaginationPage pPage)
        {
            int iRes = 0;

            // The table name comes from the runtime type of entity. The 'where 1 = 1' lets every
            // filter below start with AND, whichever of them are present.
            sSQL = @"select A.* from " + entity.GetType().Name + @" A where 1 = 1";

            sSQL += @"/*******************************
                 *   求职岗位： SELECT[K1A9BFE0]
                    N岗位名称： SELECT[K0D93C94]   查询条件：  <input type=""text"" sSTxt name=""sRelatedNatures""/>
                    --------
                        薪资待遇： SELECT[KBF00AF5]
                    N岗位名称： SELECT[K138A73B]   查询条件：  <input type=""text"" sSTxt name=""sRelatedTreatment""/>
                    --------
                    实习补贴： SELECT[K985B8C4]
                    , N岗位名称： SELECT[K69DECD2]   查询条件：  <input type=""text"" sSTxt name=""sRelatedAllowance""/>
                    , --------
                    实习地点： SELECT[K5F3ED50]
                    , N地点名称： SELECT[K2253F48]   查询条件：  <input type=""text"" sSTxt name=""sRelatedAddress""/>
                    --------
                    状态： SELECT[KD53A1E2]
                    , N状态名称： SELECT[K6ECC1B4]   查询条件：  <input type=""text"" sSTxt name=""sRelatedStatus""/>
                    --------
                    --------
                    客户编号： SELECT[KC80312A]    查询条件：  <input type=""text"" sSTxt name=""iCID""/>
                 * ****************************/";
            // Each non-empty entity field below adds a substring LIKE match, and null or empty
            // fields add nothing, so an empty entity lists every row. SqlText keeps the value
            // inside its quoted literal, but % and _ in the value still act as LIKE wildcards.
            sSearch = "";

            if (!string.IsNullOrEmpty(entity.sOName))
            {
                sSearch = sSearch + @" AND sOName LIKE '%" + SqlText(entity.sOName) + @"%' ";
            }

            if (!string.IsNullOrEmpty(entity.sWNature))
            {
                sSearch = sSearch + @" AND sWNature LIKE '%" + SqlText(entity.sWNature) + @"%' ";
            }

            if (!string.IsNullOrEmpty(entity.sWSalary))
            {
                sSearch = sSearch + @" AND sWSalary LIKE '%" + SqlText(entity.sWSalary) + @"%' ";
            }

            if (!string.IsNullOrEmpty(entity.sIWelfare))
            {
                sSearch = sSearch + @" AND sIWelfare LIKE '%" + SqlText(entity.sIWelfare) + @"%' ";
            }

            if (!string.IsNullOrEmpty(entity.sWPlace))
            {
                sSearch = sSearch + @" AND sWPlace LIKE '%" + SqlText(entity.sWPlace) + @"%' ";
            }

            if (!string.IsNullOrEmpty(entity.sWState))
            {
                sSearch = sSearch + @" AND sWState LIKE '%" + SqlText(entity.sWState) + @"%' ";
            }

            // iCID is a string here and is matched with LIKE, so '12' also matches '112' or
            // '1203'.
            if (!string.IsNullOrEmpty(entity.iCID))
            {
                sSearch = sSearch + @" AND iCID LIKE '%" + SqlText(entity.iCID) + @"%' ";
            }

            if (!string.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch = sSearch + @" AND sCreateBy LIKE '%" + SqlText(entity.sCreateBy) + @"%' ";
            }

            // SkySortInit runs on pPage before SortText reads its sKeyID and sOrder, and the ORDER
            // BY has to come after every filter.
            SkySortInit(ref pPage);
            sSearch = sSearch + SortText(pPage);


            sSQL = sSQL + sSearch;

            // The final SQL is stored on pPage before paging, and the integer from
            // res.PaginationPage is returned unchanged.
            pPage.sSQL = sSQL;
            iRes = res.PaginationPage(sSQL, ref pPage);
            return iRes;
        }

        /// <summary>
        /// 根据参数实体获取对应的实体
        /// </summary>
        /// <param name="entity">查询参数</param>
        /// <returns>对应的实体</returns>
        public TB_ExtJobOffers GetEntityByEntity(TB_ExtJobOffers entity)
        {
            // Casts the object returned by res to the concrete entity type: a null result comes
            // back as null, and an object of another type throws InvalidCastException.
            return (TB_ExtJobOffers)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 根据实体获取实体（原SQL）
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        public TB_ExtJobOffers GetEntityByEntitySQL(TB_ExtJobOffers entity)
        {
            // 不允许增加BLLDClistSearch条件过滤，以免影响读取公共密匙表
            return (TB_ExtJobOffers)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddByEntity(TB_ExtJobOffers entity)
        {
            // Returns res.AddByEntity's integer result unchanged; the service adds no checks of
            // its own.
            return res.AddByEntity(entity);

        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateByEntity(TB_ExtJobOffers entity)
        {
            // Returns res.UpdateByEntity's integer result unchanged, like AddByEntity.
            return res.UpdateByEntity(entity);

        }



        /******************************* 选中列表方法 *******************************/

        /// <summary>
        /// 获取 求职岗位列表() 获取JS格式的 下拉选单
        /// </summary>
        public string GetUserJobOffersJSSelect(string sIDList)
        {
            string sRes = "";
            // The trailing comma lets the second loop search for name + ',' and still find the
            // last entry. For example, '3,7' becomes '3,7,', so '7,' is found.
            sIDList = sIDList + ",";
            sSQL = @" SELECT K1A9BFE0,N岗位名称 FROM TB_ExtJobOffers  WHERE 1=1 AND sValidFlag = '1' ";
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);

            string sSC = "" + "\r\n";
            sRes = @"var objArray = [ " + sSC;

            sRes = sRes + @"  ";

            // Template for one array entry with seven placeholders; String.Format ignores
            // arguments beyond index 6.
            string sTF = "\r\n" + @"[{0},'{1}','{2}','{3}','{4}',{5},{6}]" + ",";
            string sTemp = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string sTL2 = "";
                string sN1 = "";
                string sSubstr = "";
                sN1 = "";

                sSubstr = res.UsToolsIsDBNull(dr["K1A9BFE0"]);
                // Values longer than 10 characters are cut to their first 10 before JsSafe is
                // applied.
                if (sSubstr.Length > 10) { sSubstr = sSubstr.Substring(0, 10

                ); }
                sSubstr = Us.BLL.basic.TB_UserInfoService.JsSafe(sSubstr);
                string sChecked = "";
                // The first element is N岗位名称 parsed as an integer plus 20000, so 5 gives 20005. An
                // empty or non-numeric value makes Convert.ToInt32 throw FormatException, which
                // ends the whole method.
                sTemp = String.Format(sTF, (Convert.ToInt32(res.UsToolsIsDBNull(dr["N岗位名称"])) + 20000).ToString(), "", sSubstr, "", sN1, sTL2, sChecked, res.UsToolsIsDBNull(dr["N岗位名称"]), res.UsToolsIsDBNull(dr["N岗位名称"])

                );

                // 要选中的数据格式  [{0},'{1}','{2}','{3}','{4}',{5},{6}]
                sTemp = @"
			{" + @"
				chkS" + sTemp + @"
			}";

                // Inside the loop i never equals Rows.Count, so every entry, the last included, is
                // followed by a comma.
                if (!(dt.Rows.Count == i)) { sTemp = sTemp + ","

                ; }
                // sSC adds a CRLF after each entry, so the emitted script holds one block per row.
                sRes = sRes + sTemp + sSC;

            }

            // 执行关联查询 EXECUTE  获取列表（企业管的求职岗位用）
            DataTable dt_Pra = new DataTable();
            // The correlated subquery looks up N姓名 in vtiTB_KF_Corporation by matching I客户管理工商Guid
            // to KE456C0DA. A row with no match gets NULL for sCPrincipal. Rows come newest first
            // by sCreateTime.
            sSQL = @"  SELECT SO.N岗位名称, (select C.N姓名 from vtiTB_KF_Corporation c where SO.I客户管理工商Guid = c.KE456C0DA) as  sCPrincipal FROM TB_ExtJobOffers SO WHERE sValidFlag = '1'  ORDER BY sCreateTime DESC   ";


            res.ExecuteSQL(sSQL, ref dt_Pra);

            // Three placeholders: the name, iID plus 20000, and the JsSafe-escaped principal. The
            // later arguments passed to String.Format are not placed.
            string sTF_Pra = "\r\n" + @"[{0},'{1}','{2}']" + ",";
            for (int j = 0; j < dt_Pra.Rows.Count; j++)
            {
                DataRow dr_PRA = dt_Pra.Rows[j];
                string sN1 = "";
                string sN2 = "";
                string sN3 = "";

                sN3 = Us.BLL.basic.TB_UserInfoService.JsSafe(res.UsToolsIsDBNull(dr_PRA["sCPrincipal"]));
                sN2 = "";
                sN1 = "";

                string sChecked = "";
                // IndexOf is a plain substring search, so a name counts as listed wherever name +
                // ',' occurs in sIDList.
                if (!(sIDList.IndexOf(res.UsToolsIsDBNull(dr_PRA["N岗位名称"]) + ",") < 0)) { sChecked = ""; }
                string sValue = res.UsToolsIsDBNull(dr_PRA["N岗位名称"]) + "|" + res.UsToolsIsDBNull(dr_PRA["sCPrincipal"]) + "|" + res.UsToolsIsDBNull(dr_PRA["iID"]) + "|" + res.UsToolsIsDBNull(dr_PRA["K1A9BFE0"]);

                string sTemp_Pra = String.Format(sTF_Pra, res.UsToolsIsDBNull(dr_PRA["N岗位名称"]), (Convert.ToInt32(res.UsToolsIsDBNull(dr_PRA["iID"])) + 20000).ToString(), sN3, "", sN2, sN1, sChecked, res.UsToolsIsDBNull(dr_PRA["N岗位名称"]), sValue);
                sTemp_Pra = @"
			{" + @"
				chkS" + sTemp_Pra + @"
			}";
                // j - 1 stays below Rows.Count throughout the loop, so a comma follows every entry
                // here as well.
                if (!(dt_Pra.Rows.Count == j - 1)) { sTemp_Pra = sTemp_Pra + ","; }
                sRes = sRes + sTemp_Pra + sSC;
            }


            // Closes the array literal, giving script text of the form 'var objArray = [ ... ];'.
            sRes = sRes + @"];";
            return sRes;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string sValue)
        {
            // Doubles every single quote so the text can sit inside a '...' SQL literal; for
            // example, O'Neil becomes O''Neil. Null comes back as null, which concatenates as
            // empty.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 生成排序子句（列名加方括号，方向仅为ASC/DESC）
        /// </summary>
        private static string SortText(PaginationPage pPage)
        {
            // Wraps the column name in brackets and doubles any closing bracket, so 'a]b' becomes
            // '[a]]b]'. A null sKeyID is treated as empty.
            string sColumn = "[" + (pPage.sKeyID ?? "").Trim().Replace("]", "]]") + "]";
            // Only DESC, compared case-insensitively after trimming, selects descending. ' desc '
            // gives DESC, while 'down', empty or null give ASC.
            string sDir = string.Equals((pPage.sOrder ?? "").Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
            // For sKeyID 'sCreateTime' and sOrder 'desc' this returns ' ORDER BY A.[sCreateTime]
            // DESC', qualified with the alias A used by the list query.
            return " ORDER BY A." + sColumn + " " + sDir;
        }

    }
}
