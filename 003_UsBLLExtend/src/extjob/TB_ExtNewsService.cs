/*
 * Reads and writes TB_ExtNews rows through the inherited res object. GetList and GetListSelf build
 * filtered, sorted queries in the inherited sSQL and sSearch fields and page them through
 * res.PaginationPage. GetListSelf first limits rows to those tied to the given users by sNGrade.
 * GetUserMessageCount runs two count queries that differ only in sSpID and writes the results to
 * its ref arguments. The get, add and update methods pass entities straight to res, while SqlText
 * and SortText quote values and build the ORDER BY clause.
 */
using System;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.extjob
{
    /// <summary>
    /// 新闻资讯
    /// </summary>
    public class TB_ExtNewsService : BaseService, IService<TB_ExtNews>
    {


        /// <summary>
        /// 获取列表,根据参数条件返回实体列表
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="pPage">分页封装实体</param>
        /// <returns>根据参数条件返回实体列表</returns>
        public int GetList(TB_ExtNews entity, ref PaginationPage pPage)
        {
            int iRes = 0;

            // The table name is taken from the entity's runtime type, and 'where 1 = 1' lets each
            // filter start with AND.
            sSQL = @"select A.* from " + entity.GetType().Name + @" A where 1 = 1";

            sSQL += @"/*******************************
                     * 新闻标题 : SELECT[KAC113A82]
公告类型 : SELECT[KD18DD598]  查询条件：  <input type=""text"" sSTxt name="" sNType ""/>
推荐等级 : SELECT[K5146F164]  查询条件：  <input type=""text"" sSTxt name="" sNGrade ""/>
状态 : SELECT[KBF0877A9]  查询条件：  <input type=""text"" sSTxt name="" sNState ""/>
                     * ****************************/";
            // Every GetList filter is a substring LIKE match, and null or empty fields are
            // skipped, so an entity with all four fields empty returns all rows.
            sSearch = "";

            if (!string.IsNullOrEmpty(entity.sNTitle))
            {
                sSearch = sSearch + @" AND sNTitle LIKE '%" + SqlText(entity.sNTitle) + @"%' ";
            }

            if (!string.IsNullOrEmpty(entity.sNType))
            {
                sSearch = sSearch + @" AND sNType LIKE '%" + SqlText(entity.sNType) + @"%' ";
            }

            if (!string.IsNullOrEmpty(entity.sNGrade))
            {
                sSearch = sSearch + @" AND sNGrade LIKE '%" + SqlText(entity.sNGrade) + @"%' ";
            }

            if (!string.IsNullOrEmpty(entity.sNState))
            {
                sSearch = sSearch + @" AND sNState LIKE '%" + SqlText(entity.sNState) + @"%' ";
            }

            // SkySortInit runs on pPage before SortText reads its sort column and direction; the
            // ORDER BY goes after all filters.
            SkySortInit(ref pPage);
            sSearch = sSearch + SortText(pPage);


            sSQL = sSQL + sSearch;

            // The assembled SQL is kept on pPage, and the integer from res.PaginationPage is
            // returned as is.
            pPage.sSQL = sSQL;
            iRes = res.PaginationPage(sSQL, ref pPage);
            return iRes;
        }

        /// <summary>
        /// 根据参数实体获取对应的实体
        /// </summary>
        /// <param name="entity">查询参数</param>
        /// <returns>对应的实体</returns>
        public TB_ExtNews GetEntityByEntity(TB_ExtNews entity)
        {
            // A null result from res passes through the cast as null; an object of another type
            // throws InvalidCastException.
            return (TB_ExtNews)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 根据实体获取实体（原SQL）
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        public TB_ExtNews GetEntityByEntitySQL(TB_ExtNews entity)
        {
            // 不允许增加BLLDClistSearch条件过滤，以免影响读取公共密匙表
            return (TB_ExtNews)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddByEntity(TB_ExtNews entity)
        {
            return res.AddByEntity(entity);

        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateByEntity(TB_ExtNews entity)
        {
            return res.UpdateByEntity(entity);

        }



        /******************************* 各种私用方法 *******************************/

        /// <summary>
        /// 查询列表 自己可看到的信息
        /// </summary>
        /// <param name="objType">条件实体类型</param>
        /// <param name="pPage">分页封装实体</param>
        /// <returns>自己相关列表</returns>
        public int GetListSelf(TB_ExtNews objType, ref PaginationPage pPage)
        {
            int iRes = 0;

            sSQL = @"select A.* from " + objType.GetType().Name + @" A where 1 = 1 ";
            // The OR branches are enclosed in one pair of parentheses, so the AND filters appended
            // below apply to the whole visibility test.
            sSQL = @"SELECT * FROM  TB_ExtNews A WHERE (A.sUpdateBy = '{0}' OR A.sUpdateBy = '{1}' OR A.sNGrade = 3 OR (A.sNGrade = 2 AND A.sUpdateBy = '{2}' ) OR (A.sNGrade = 1 AND A.sCreateBy = '{3}' ) OR (A.sNGrade = 1 AND A.sCreateBy = '{4}' )) ";
            // Arguments map by position: {0}, {1} and {3} take sUpdateBy, and {2} and {4} take
            // sCreateBy. Grade 3 rows (sNGrade = 3) are listed for everyone. Grades 2 and 1
            // require a matching user column.
            sSQL = String.Format(sSQL, SqlText(objType.sUpdateBy), SqlText(objType.sUpdateBy), SqlText(objType.sCreateBy), SqlText(objType.sUpdateBy), SqlText(objType.sCreateBy));
            sSearch = "";


            if (!String.IsNullOrEmpty(objType.sNTitle))
            {
                sSearch = sSearch + @" AND sNTitle LIKE '%" + SqlText(objType.sNTitle) + "%' ";
            }

            // Unlike GetList, the grade, sub-type, type and state filters here are exact matches
            // on alias A; only the title keeps a LIKE match.
            if (!String.IsNullOrEmpty(objType.sNGrade))
            {
                sSearch = sSearch + " AND A.sNGrade = '" + SqlText(objType.sNGrade) + "'  ";
            }

            if (!String.IsNullOrEmpty(objType.sNSType))
            {
                sSearch = sSearch + " AND A.sNSType = '" + SqlText(objType.sNSType) + "'  ";
            }

            if (!String.IsNullOrEmpty(objType.sNType))
            {
                sSearch = sSearch + " AND A.sNType = '" + SqlText(objType.sNType) + "'  ";
            }

            if (!String.IsNullOrEmpty(objType.sNState))
            {
                sSearch = sSearch + " AND A.sNState = '" + SqlText(objType.sNState) + "'  ";
            }

            // Sorting, storing the SQL on pPage and paging follow the same order as in GetList.
            SkySortInit(ref pPage);
            sSearch = sSearch + SortText(pPage);
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            iRes = res.PaginationPage(sSQL, ref pPage);

            return iRes;
        }

        /// <summary>
        /// 统计 用户的新闻数量相关
        /// </summary>
        public void GetUserMessageCount(string sRoleID, string sUserID, ref int iNewsCount, ref int iLixiangCount)
        {
            // Both ref counters are zeroed first, so the caller's variables read 0 if either query
            // throws.
            iNewsCount = 0;
            iLixiangCount = 0;
            object objCount = new object();
            // Placeholders {0}, {1} and {3} take sRoleID, and {2} and {4} take sUserID. A row
            // counts when KB6CB209A matches the role or is NULL; K5146F164 is '3', or '2' with a
            // creator from the role's TB_KS_Corporation rows, or '1' with the user as creator; and
            // the creator is the role or the user. This count uses sSpID = '99'.
            sSQL = @"SELECT count(*) FROM TB_ExtNews WHERE ( KB6CB209A = '{0}' OR KB6CB209A IS NULL )  AND ( K5146F164 = '3' OR (K5146F164 = '2' AND sCreateBy IN (SELECT I客户Guid FROM TB_KS_Corporation WHERE K130F5C10='{1}') ) OR (K5146F164 = '1' AND sCreateBy = '{2}') )  AND ( sCreateBy = '{3}' OR sCreateBy = '{4}'  ) AND sSpID = '99' AND sStType = '3AFA10F2-706A-4DE4-A791-76B8A17CA6FC'   ";
            this.sSQL = string.Format(sSQL, SqlText(sRoleID), SqlText(sRoleID), SqlText(sUserID), SqlText(sRoleID), SqlText(sUserID));
            res.ExecuteSQL(sSQL, ref objCount);
            // Convert.ToInt16 throws OverflowException if the count exceeds 32767.
            iNewsCount = Convert.ToInt16(objCount);

            //计算 待发文数量
            sSQL = @"SELECT count(*) FROM TB_ExtNews WHERE ( KB6CB209A = '{0}' OR KB6CB209A IS NULL )  AND ( K5146F164 = '3' OR (K5146F164 = '2' AND sCreateBy IN (SELECT I客户Guid FROM TB_KS_Corporation WHERE K130F5C10='{1}') ) OR (K5146F164 = '1' AND sCreateBy = '{2}') )  AND ( sCreateBy = '{3}' OR sCreateBy = '{4}'  ) AND sSpID = '30' AND sStType = '3AFA10F2-706A-4DE4-A791-76B8A17CA6FC'   ";
            this.sSQL = string.Format(sSQL, SqlText(sRoleID), SqlText(sRoleID), SqlText(sUserID), SqlText(sRoleID), SqlText(sUserID));
            res.ExecuteSQL(sSQL, ref objCount);
            iLixiangCount = Convert.ToInt16(objCount);



        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string sValue)
        {
            // Doubles single quotes so the value stays inside its '...' literal, so O'Neil becomes
            // O''Neil; null stays null.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 生成排序子句（列名加方括号，方向仅为ASC/DESC）
        /// </summary>
        private static string SortText(PaginationPage pPage)
        {
            // Brackets the column and doubles any ']', so 'a]b' becomes '[a]]b]'.
            string sColumn = "[" + (pPage.sKeyID ?? "").Trim().Replace("]", "]]") + "]";
            // Only a trimmed, case-insensitive DESC gives descending; every other value, null
            // included, gives ASC.
            string sDir = string.Equals((pPage.sOrder ?? "").Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
            return " ORDER BY A." + sColumn + " " + sDir;
        }
    }
}
