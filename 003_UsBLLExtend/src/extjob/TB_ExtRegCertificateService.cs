/*
 * Reads and writes TB_ExtRegCertificate rows through the inherited res object. GetList builds a
 * filtered, sorted query in the inherited sSQL and sSearch fields and pages it with
 * res.PaginationPage. The other public methods pass entities straight to res. SqlText and SortText
 * quote text values and build the ORDER BY clause that GetList appends.
 */
using System;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.extjob
{
    /// <summary>
    /// 企业认证
    /// </summary>
    public class TB_ExtRegCertificateService : BaseService, IService<TB_ExtRegCertificate>
    {


        /// <summary>
        /// 获取列表,根据参数条件返回实体列表
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="pPage">分页封装实体</param>
        /// <returns>根据参数条件返回实体列表</returns>
        public int GetList(TB_ExtRegCertificate entity, ref PaginationPage pPage)
        {
            int iRes = 0;

            // The table name comes from the entity's runtime type, and 'where 1 = 1' lets every
            // filter below begin with AND.
            sSQL = @"select A.* from " + entity.GetType().Name + @" A where 1 = 1";

            sSQL += @"/*******************************
                     *客户名称 : SELECT[KE456C0DA]    查询条件：  <input type=""text"" sSTxt name=""sCName""/>
用户名 : SELECT[N用户姓名]    查询条件：  <input type=""text"" sSTxt name=""sUserName""/>
版本 : SELECT[KAFBCEB34]    查询条件：  <input type=""text"" sSTxt name=""sRCIsVersion""/>
是否导出 : SELECT[K1506AE17]    查询条件：  <input type=""text"" sSTxt name=""sRCIsExport""/>
用户编号 : SELECT[KE1933E01]    查询条件：  <input type=""text"" sSTxt name=""sUserID""/>
用户客户编号 : SELECT[K06C75FC8]    查询条件：  <input type=""text"" sSTxt name=""iCID""/>
    --------
                     * ****************************/";
            // Filters are added only for non-empty fields, so an empty entity lists every row. All
            // of them except iCID are substring LIKE matches, in which % and _ still act as
            // wildcards.
            sSearch = "";

            if (!string.IsNullOrEmpty(entity.sCName))
            {
                sSearch = sSearch + @" AND sCName LIKE '%" + SqlText(entity.sCName) + @"%' ";
            }

            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch = sSearch + @" AND sUserName LIKE '%" + SqlText(entity.sUserName) + @"%' ";
            }

            if (!string.IsNullOrEmpty(entity.sRCIsVersion))
            {
                sSearch = sSearch + @" AND sRCIsVersion LIKE '%" + SqlText(entity.sRCIsVersion) + @"%' ";
            }

            if (!string.IsNullOrEmpty(entity.sRCIsExport))
            {
                sSearch = sSearch + @" AND sRCIsExport LIKE '%" + SqlText(entity.sRCIsExport) + @"%' ";
            }

            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch = sSearch + @" AND sUserID LIKE '%" + SqlText(entity.sUserID) + @"%' ";
            }

            // iCID is compared exactly, so '12' matches only '12', not '112'.
            if (!string.IsNullOrEmpty(entity.iCID))
            {
                sSearch = sSearch + @" AND iCID = '" + SqlText(entity.iCID) + @"'  ";
            }

            // SkySortInit runs on pPage before SortText reads its sKeyID and sOrder, and the ORDER
            // BY is placed after all filters.
            SkySortInit(ref pPage);
            sSearch = sSearch + SortText(pPage);


            sSQL = sSQL + sSearch;

            // The final SQL is saved on pPage before paging, and res.PaginationPage's integer
            // result is returned unchanged.
            pPage.sSQL = sSQL;
            iRes = res.PaginationPage(sSQL, ref pPage);
            return iRes;
        }

        /// <summary>
        /// 根据参数实体获取对应的实体
        /// </summary>
        /// <param name="entity">查询参数</param>
        /// <returns>对应的实体</returns>
        public TB_ExtRegCertificate GetEntityByEntity(TB_ExtRegCertificate entity)
        {
            // Casts res's result to the entity type; null passes through, and another type throws
            // InvalidCastException.
            return (TB_ExtRegCertificate)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 根据实体获取实体（原SQL）
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        public TB_ExtRegCertificate GetEntityByEntitySQL(TB_ExtRegCertificate entity)
        {
            // 不允许增加BLLDClistSearch条件过滤，以免影响读取公共密匙表
            return (TB_ExtRegCertificate)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddByEntity(TB_ExtRegCertificate entity)
        {
            // Returns res.AddByEntity's integer result with no checks added here.
            return res.AddByEntity(entity);

        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateByEntity(TB_ExtRegCertificate entity)
        {
            return res.UpdateByEntity(entity);

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string sValue)
        {
            // Doubles single quotes so O'Neil becomes O''Neil inside the literal; null stays null.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 生成排序子句（列名加方括号，方向仅为ASC/DESC）
        /// </summary>
        private static string SortText(PaginationPage pPage)
        {
            // Brackets the column and doubles any ']', so 'a]b' becomes '[a]]b]'; a null sKeyID is
            // treated as empty.
            string sColumn = "[" + (pPage.sKeyID ?? "").Trim().Replace("]", "]]") + "]";
            // Only a trimmed, case-insensitive DESC yields descending; anything else, null
            // included, yields ASC.
            string sDir = string.Equals((pPage.sOrder ?? "").Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
            // For sKeyID 'sCreateTime' and sOrder 'desc' the result is ' ORDER BY A.[sCreateTime]
            // DESC'.
            return " ORDER BY A." + sColumn + " " + sDir;
        }
    }
}
