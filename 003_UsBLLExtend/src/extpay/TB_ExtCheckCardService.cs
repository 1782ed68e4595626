/*
 * Builds SQL text over TB_ExtCheckCard and the related user, class, lesson and leave tables, then
 * hands it to the inherited res object. Results come back either paged through PaginationPage or
 * as a whole DataTable through ExecuteSQL. Search values from a TB_ExtCheckCard entity are pasted
 * into the SQL after SqlSafe doubles their single quotes, and sort input passes through
 * SqlOrderBy, which accepts only a column path and an optional ASC or DESC. The query methods use
 * the inherited sSQL and sSearch fields as scratch space, so GetListSumStudent reads what it needs
 * from them before it calls GetListDetailStudent. In the range filters, entity.dCreateDate carries
 * the start date and entity.iID the end date.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.extpay
{
    /// <summary>
    /// 这里写业务逻辑，用户可修改
    /// </summary>
    public class TB_ExtCheckCardService : BaseService, IService<TB_ExtCheckCard>
    {
        /// <summary>
        /// Builds a paged search. Each non-empty field on entity adds one AND condition to sSearch;
        /// then the sort clause is added and the query goes to res.PaginationPage, whose return
        /// value is passed back. With every field empty, the query is just the base SELECT with its
        /// ORDER BY.
        /// </summary>
        public int GetList(TB_ExtCheckCard entity, ref PaginationPage pPage)
        {
            int iResult = 0;
            //初始化
            this.sSQL = @"SELECT t.* FROM [TB_ExtCheckCard] t where 1=1 ";
            // sSearch is an inherited field, so it is cleared first; otherwise conditions left
            // from an earlier call on this service would be appended.
            this.sSearch = "";
            //搜索实体初始化
            if (entity.sKeyID != null && entity.sKeyID != "")
                this.sSearch += @" AND t.sKeyID = '" + SqlSafe(entity.sKeyID) + "' ";
            if (entity.sRoleID != null && entity.sRoleID != "")
                this.sSearch += @" AND t.sRoleID = '" + SqlSafe(entity.sRoleID) + "' ";
            if (entity.sUserID != null && entity.sUserID != "")
                this.sSearch += @" AND t.sUserID = '" + SqlSafe(entity.sUserID) + "' ";
            if (entity.sEName != null && entity.sEName != "")
                this.sSearch += @" AND t.sEName = '" + SqlSafe(entity.sEName) + "' ";
            if (entity.sEState != null && entity.sEState != "")
                this.sSearch += @" AND t.sEState = '" + SqlSafe(entity.sEState) + "' ";
            if (entity.sEType != null && entity.sEType != "")
                this.sSearch += @" AND t.sEType = '" + SqlSafe(entity.sEType) + "' ";
            // entity.dCreateDate is the lower bound and entity.iID the upper bound of the creation
            // date. On SQL Server the value is compared as a quoted string; any other database
            // gets an ANSI DATE literal, so the value must then be in a form DATE accepts.
            if (DbTools.DbType == DbTools.Db_SqlServer)
            {
                if (entity.dCreateDate != null && entity.dCreateDate != "")
                    this.sSearch += @" AND t.dCreateDate >= '" + SqlSafe(entity.dCreateDate) + "' ";
                if (entity.iID != null && entity.iID != "")
                    this.sSearch += @" AND t.dCreateDate <= '" + SqlSafe(entity.iID) + "' ";
            }
            else
            {
                if (entity.dCreateDate != null && entity.dCreateDate != "")
                    this.sSearch += @" AND t.dCreateDate >= DATE '" + SqlSafe(entity.dCreateDate) + "' ";
                if (entity.iID != null && entity.iID != "")
                    this.sSearch += @" AND t.dCreateDate <= DATE '" + SqlSafe(entity.iID) + "' ";
            }

            // The sort fields are read only after SkySortInit has run on pPage. An invalid sort
            // key makes SqlOrderBy throw ArgumentException, so no query runs.
            SkySortInit(ref pPage);
            this.sSearch += SqlOrderBy(pPage.sKeyID, pPage.sOrder);
            this.sSQL = this.sSQL + this.sSearch;
            // The final SQL text is copied to pPage.sSQL so the caller has the exact statement
            // that was paged.
            pPage.sSQL = this.sSQL;

            iResult = this.res.PaginationPage(this.sSQL, ref pPage);


            return iResult;
        }

        /// <summary>
        /// Delegates the lookup to res.GetEntityByEntity and casts its result. The object created
        /// on the first line is replaced by that result, so the caller receives whatever res
        /// returns.
        /// </summary>
        public TB_ExtCheckCard GetEntityByEntity(TB_ExtCheckCard entity)
        {

            TB_ExtCheckCard entityResult = new TB_ExtCheckCard();
            entityResult = (TB_ExtCheckCard)this.res.GetEntityByEntity(entity);

            return entityResult;

        }
        /// <summary>
        /// Looks up one row by entity.sKeyID, with the key's single quotes doubled by SqlSafe
        /// before it goes into the WHERE clause.
        /// </summary>
        public TB_ExtCheckCard GetEntityByEntitySQL(TB_ExtCheckCard entity)
        {

            TB_ExtCheckCard entityResult = new TB_ExtCheckCard();
            //初始化
            this.sSQL = @" SELECT p.* FROM [TB_ExtCheckCard] p where p.sKeyID='" + SqlSafe(entity.sKeyID) + "' ";
            // The SQL text is passed along with the entity, so the row is found by sKeyID rather
            // than by iID.
            entityResult = (TB_ExtCheckCard)this.res.GetEntityByEntity(entity, this.sSQL);

            return entityResult;

        }
        /// <summary>
        /// Insert and update pass the whole entity straight to res. No field checks are done here,
        /// and res's integer result is returned unchanged.
        /// </summary>
        public int AddByEntity(TB_ExtCheckCard entity)
        {
            return this.res.AddByEntity(entity);
        }
        public int UpdateByEntity(TB_ExtCheckCard entity)
        {
            return this.res.UpdateByEntity(entity);
        }

        /// <summary>
        /// 获取该学生考勤考核表
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListStudent(TB_ExtCheckCard entity, ref PaginationPage pPage)
        {
            // Same pattern as GetList, but the base query is fixed to sRoleID '1' and there are
            // extra filters for sIsDel, sUpdateBy, dCardDate (exact match) and dUpdateDate. If
            // entity.sRoleID is also set, both role conditions apply, so any value other than '1'
            // returns no rows.
            int iResult = 0;
            this.sSearch = "";
            // The table name comes from entity.GetType().Name, so the runtime type of the argument
            // chooses the table. A TB_ExtCheckCard yields TB_ExtCheckCard, while a subclass
            // instance would query a table named after the subclass.
            this.sSQL = @"select t.* from " + entity.GetType().Name + @" t
                         where 1=1 and t.sRoleID='1' ";
            if (entity.sKeyID != null && entity.sKeyID != "")
                this.sSearch += @" AND t.sKeyID = '" + SqlSafe(entity.sKeyID) + "' ";
            if (entity.sRoleID != null && entity.sRoleID != "")
                this.sSearch += @" AND t.sRoleID = '" + SqlSafe(entity.sRoleID) + "' ";
            if (entity.sUserID != null && entity.sUserID != "")
                this.sSearch += @" AND t.sUserID = '" + SqlSafe(entity.sUserID) + "' ";
            if (entity.sEName != null && entity.sEName != "")
                this.sSearch += @" AND t.sEName = '" + SqlSafe(entity.sEName) + "' ";
            if (entity.sEState != null && entity.sEState != "")
                this.sSearch += @" AND t.sEState = '" + SqlSafe(entity.sEState) + "' ";
            if (entity.sEType != null && entity.sEType != "")
                this.sSearch += @" AND t.sEType = '" + SqlSafe(entity.sEType) + "' ";
            if (entity.sIsDel != null && entity.sIsDel != "")
                this.sSearch += @" AND t.sIsDel = '" + SqlSafe(entity.sIsDel) + "' ";
            if (entity.sUpdateBy != null && entity.sUpdateBy != "")
                this.sSearch += @" AND t.sUpdateBy = '" + SqlSafe(entity.sUpdateBy) + "' ";
            if (entity.dCardDate != null && entity.dCardDate != "")
                this.sSearch += @" AND t.dCardDate = '" + SqlSafe(entity.dCardDate) + "' ";
            // dUpdateDate is only a lower bound and is always compared as a quoted string.
            // dCreateDate below is different: outside SQL Server it gets a DATE literal.
            if (entity.dUpdateDate != null && entity.dUpdateDate != "")
                this.sSearch += @" AND t.dUpdateDate >= '" + SqlSafe(entity.dUpdateDate) + "' ";
            if (DbTools.DbType == DbTools.Db_SqlServer)
            {
                if (entity.dCreateDate != null && entity.dCreateDate != "")
                    this.sSearch += @" AND t.dCreateDate >= '" + SqlSafe(entity.dCreateDate) + "' ";
                if (entity.iID != null && entity.iID != "")
                    this.sSearch += @" AND t.dCreateDate <= '" + SqlSafe(entity.iID) + "' ";
            }
            else
            {
                if (entity.dCreateDate != null && entity.dCreateDate != "")
                    this.sSearch += @" AND t.dCreateDate >= DATE '" + SqlSafe(entity.dCreateDate) + "' ";
                if (entity.iID != null && entity.iID != "")
                    this.sSearch += @" AND t.dCreateDate <= DATE '" + SqlSafe(entity.iID) + "' ";
            }
            // Sorting, SQL capture and paging follow the same order as in GetList.
            SkySortInit(ref pPage);
            this.sSearch += SqlOrderBy(pPage.sKeyID, pPage.sOrder);
            this.sSQL = this.sSQL + this.sSearch;
            pPage.sSQL = this.sSQL;

            iResult = this.res.PaginationPage(this.sSQL, ref pPage);

            return iResult;
        }


        /// <summary>
        /// 获取该教师考勤考核表
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListTeacher(TB_ExtCheckCard entity, ref PaginationPage pPage)
        {
            // Teacher listing: rows with sRoleID '2', joined to TB_ExtUser so that each row also
            // carries sUserName. The INNER JOIN drops card rows whose sUserID has no matching user
            // sKeyID. Filters match GetListStudent, except that sUpdateBy and dUpdateDate are not
            // offered.
            int iResult = 0;
            this.sSQL = @"select t.*,t4.sUserName from " + entity.GetType().Name + @" t
                         INNER JOIN TB_ExtUser t4 ON t.sUserID = t4.sKeyID  where 1=1 and t.sRoleID='2' ";
            this.sSearch = "";
            if (entity.sKeyID != null && entity.sKeyID != "")
                this.sSearch += @" AND t.sKeyID = '" + SqlSafe(entity.sKeyID) + "' ";
            if (entity.sRoleID != null && entity.sRoleID != "")
                this.sSearch += @" AND t.sRoleID = '" + SqlSafe(entity.sRoleID) + "' ";
            if (entity.sUserID != null && entity.sUserID != "")
                this.sSearch += @" AND t.sUserID = '" + SqlSafe(entity.sUserID) + "' ";
            if (entity.sEName != null && entity.sEName != "")
                this.sSearch += @" AND t.sEName = '" + SqlSafe(entity.sEName) + "' ";
            if (entity.sEState != null && entity.sEState != "")
                this.sSearch += @" AND t.sEState = '" + SqlSafe(entity.sEState) + "' ";
            if (entity.sEType != null && entity.sEType != "")
                this.sSearch += @" AND t.sEType = '" + SqlSafe(entity.sEType) + "' ";
            if (entity.sIsDel != null && entity.sIsDel != "")
                this.sSearch += @" AND t.sIsDel = '" + SqlSafe(entity.sIsDel) + "' ";
            if (entity.dCardDate != null && entity.dCardDate != "")
                this.sSearch += @" AND t.dCardDate = '" + SqlSafe(entity.dCardDate) + "' ";
            if (DbTools.DbType == DbTools.Db_SqlServer)
            {
                if (entity.dCreateDate != null && entity.dCreateDate != "")
                    this.sSearch += @" AND t.dCreateDate >= '" + SqlSafe(entity.dCreateDate) + "' ";
                if (entity.iID != null && entity.iID != "")
                    this.sSearch += @" AND t.dCreateDate <= '" + SqlSafe(entity.iID) + "' ";
            }
            else
            {
                if (entity.dCreateDate != null && entity.dCreateDate != "")
                    this.sSearch += @" AND t.dCreateDate >= DATE '" + SqlSafe(entity.dCreateDate) + "' ";
                if (entity.iID != null && entity.iID != "")
                    this.sSearch += @" AND t.dCreateDate <= DATE '" + SqlSafe(entity.iID) + "' ";
            }
            SkySortInit(ref pPage);
            this.sSearch += SqlOrderBy(pPage.sKeyID, pPage.sOrder);
            this.sSQL = this.sSQL + this.sSearch;
            pPage.sSQL = this.sSQL;

            iResult = this.res.PaginationPage(this.sSQL, ref pPage);

            return iResult;
        }
        /// <summary>
        /// 获取该专业考勤考核统计表
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListSum(TB_ExtCheckCard entity, ref PaginationPage pPage)
        {
            // Class-level totals for the whole result, not paged. It starts from TB_ExtUser rows
            // with sRoleID '1', joins through class, class time and lesson, groups by the
            // class-time row t4 and sums two per-user counts. The table lands in pPage.dt and the
            // method always returns 0.
            int iResult = 0;

            string sNameStr;
            string sWhereStr;
            // Each user adds a COUNT of its TB_ExtCheckCard rows with sEState '1' and a given
            // sEType ('0' for the first column, '1' for the second). A row counts when dCreateDate
            // lies between @time1 and @time2, or after the lesson's sStartTime up to @time2. If
            // the user has any TB_ExtLeaveRecord or TB_ExtAskLeave row in that window, the EXISTS
            // branches make every such row count. The @ tokens are text placeholders, not query
            // parameters.
            this.sSQL = @"select t4.sKeyID,t4.sName AS'班级名',
SUM((SELECT COUNT(*) FROM TB_ExtCheckCard CC WHERE sEType='0' AND sEState ='1' AND CC.sUserID=t.sKeyID 
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  
t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' OR  EXISTS(SELECT * FROM TB_ExtLeaveRecord WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )) or 
 EXISTS(SELECT * FROM TB_ExtAskLeave WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )))))as '签到人数',
SUM((SELECT COUNT(*) FROM TB_ExtCheckCard CC WHERE sEType='1' AND sEState ='1' AND CC.sUserID=t.sKeyID 
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  
t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' OR  EXISTS(SELECT * FROM TB_ExtLeaveRecord WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )) or 
 EXISTS(SELECT * FROM TB_ExtAskLeave WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )))))as '签退人数'
 FROM TB_ExtUser t
INNER JOIN TB_ExtMajorClass T2 ON T2.sKeyID = T.sClassIDs 
INNER JOIN TB_ExtClassTime T4 ON T4.sKeyID = T2.sExtClassTimeID 
INNER JOIN TB_ExtLesson T1 ON T2.sExtLessonID = T1.sKeyID WHERE sRoleID='1' and T2.sMajorCID = '@sMajorCID' 
GROUP BY t4.sKeyID,t4.sName  ";
            DataTable dt = new DataTable();

            this.sSearch = "";
            // Placeholders are filled with String.Replace, which changes every occurrence in the
            // template. A field left empty leaves its token in place, so the query then compares
            // dCreateDate with the literal text '@time1' or '@time2'.
            if (entity.dCreateDate != null && entity.dCreateDate != "")
                this.sSQL = this.sSQL.Replace("@time1", SqlSafe(entity.dCreateDate));
            if (entity.iID != null && entity.iID != "")
                this.sSQL = this.sSQL.Replace("@time2", SqlSafe(entity.iID));
            // Here entity.sUserID is used as the major ID for T2.sMajorCID. When it is empty, the
            // whole ' and T2.sMajorCID = ...' fragment is cut out. That Replace must match the
            // template text exactly, spacing included, or the literal '@sMajorCID' filter would
            // remain.
            if (entity.sUserID != null && entity.sUserID != "")
                this.sSQL = this.sSQL.Replace("@sMajorCID", SqlSafe(entity.sUserID));
            else
                this.sSQL = this.sSQL.Replace(" and T2.sMajorCID = '@sMajorCID'", "");
            // The name filter is spliced in right after the text WHERE sRoleID='1'. That text
            // occurs once in this template, so the filter lands in the outer WHERE rather than in
            // a subquery.
            if (entity.sEName != null && entity.sEName != "")
            {
                sNameStr = @" AND sName = '" + SqlSafe(entity.sEName) + "' ";
                sWhereStr = @"WHERE sRoleID='1'";
                this.sSQL = this.sSQL.Replace(sWhereStr, sWhereStr + sNameStr);
            }

            // sSearch stays empty in this method, so nothing is appended and no ORDER BY is added
            // to the grouped query.
            SkySortInit(ref pPage);
            this.sSQL = this.sSQL + this.sSearch;
            pPage.sSQL = this.sSQL;

            // ExecuteSQL fills the local dt with the whole result. Of pPage, only sSQL and dt are
            // set here; its paging fields are not used for this query.
            this.res.ExecuteSQL(this.sSQL, ref dt);
            pPage.dt = dt;

            iResult = 0;

            return iResult;
        }

        /// <summary>
        /// 获取该专业考勤考核统计表
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListSumFessional(TB_ExtCheckCard entity, ref PaginationPage pPage)
        {
            // Totals per major: the same two summed counts as GetListSum, over users with sRoleID
            // '1', grouped by TB_ExtMajor.sSName. The table goes to pPage.dt and 0 is returned.
            int iResult = 0;

            string sNameStr;
            string sWhereStr;
            this.sSQL = @"
SELECT t4.sSName AS'专业名称',
SUM((SELECT COUNT(*) FROM TB_ExtCheckCard CC WHERE sEType='0' AND sEState ='1' AND CC.sUserID=t.sKeyID 
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  
t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' OR  EXISTS(SELECT * FROM TB_ExtLeaveRecord WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )) or 
 EXISTS(SELECT * FROM TB_ExtAskLeave WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )))))as '签到总计',
SUM((SELECT COUNT(*) FROM TB_ExtCheckCard CC WHERE sEType='1' AND sEState ='1' AND CC.sUserID=t.sKeyID 
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  
t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' OR  EXISTS(SELECT * FROM TB_ExtLeaveRecord WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )) or 
 EXISTS(SELECT * FROM TB_ExtAskLeave WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )))))as '签退总计'
 FROM TB_ExtUser t
 
INNER JOIN TB_ExtMajorClass T2 ON T2.sKeyID = T.sClassIDs 

INNER JOIN TB_ExtLesson T1 ON T2.sExtLessonID = T1.sKeyID 
INNER JOIN TB_ExtMajor T4 ON T4.sKeyID = T2.sMajorCID
WHERE sRoleID='1'  
GROUP BY t4.sSName  ";
            DataTable dt = new DataTable();

            this.sSearch = "";
            if (entity.dCreateDate != null && entity.dCreateDate != "")
                this.sSQL = this.sSQL.Replace("@time1", SqlSafe(entity.dCreateDate));
            if (entity.iID != null && entity.iID != "")
                this.sSQL = this.sSQL.Replace("@time2", SqlSafe(entity.iID));
            // A non-empty entity.sUserID adds a second condition on sRoleID, ANDed with the
            // template's sRoleID='1'. Any value other than '1' therefore empties the result.
            if (entity.sUserID != null && entity.sUserID != "")
                this.sSearch += @" AND sRoleID = '" + SqlSafe(entity.sUserID) + "' ";
            if (entity.sEName != null && entity.sEName != "")
            {
                sNameStr = @" AND sName = '" + SqlSafe(entity.sEName) + "' ";
                sWhereStr = @"WHERE sRoleID='1'";
                this.sSQL = this.sSQL.Replace(sWhereStr, sWhereStr + sNameStr);
            }
            // entity.sKeyID filters on the user key t.sKeyID, not on a check-card key.
            if (entity.sKeyID != null && entity.sKeyID != "")
                this.sSearch += @" AND t.sKeyID = '" + SqlSafe(entity.sKeyID) + "' ";

            SkySortInit(ref pPage);
            // sSearch conditions are inserted in front of the single GROUP BY, which places them
            // in the outer WHERE after sRoleID='1'. Appended after GROUP BY they would not form
            // valid SQL.
            this.sSQL = this.sSQL.Replace("GROUP BY", this.sSearch + " GROUP BY");
            pPage.sSQL = this.sSQL;

            this.res.ExecuteSQL(this.sSQL, ref dt);
            pPage.dt = dt;
            iResult = 0;

            return iResult;
        }
        /// <summary>
        /// 获取该班级考勤考核统计表
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListSumClass(TB_ExtCheckCard entity, ref PaginationPage pPage)
        {
            // Totals per class and major, with the same summed counts, grouped by class name and
            // major short name. Unlike GetListSum and GetListSumFessional, this method pages the
            // result through res.PaginationPage and returns that call's value.
            int iResult = 0;

            string sNameStr;
            string sWhereStr;
            this.sSQL = @"SELECT t2.sName AS'班级名称',t4.sSName AS '专业名称',
SUM((SELECT COUNT(*) FROM TB_ExtCheckCard CC WHERE sEType='0' AND sEState ='1' AND CC.sUserID=t.sKeyID 
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  
t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' OR  EXISTS(SELECT * FROM TB_ExtLeaveRecord WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )) or 
 EXISTS(SELECT * FROM TB_ExtAskLeave WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )))))as '签到总计',
SUM((SELECT COUNT(*) FROM TB_ExtCheckCard CC WHERE sEType='1' AND sEState ='1' AND CC.sUserID=t.sKeyID 
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  
t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' OR  EXISTS(SELECT * FROM TB_ExtLeaveRecord WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )) or 
 EXISTS(SELECT * FROM TB_ExtAskLeave WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )))))as '签退总计'
 FROM TB_ExtUser t
INNER JOIN TB_ExtMajorClass T2 ON T2.sKeyID = T.sClassIDs 

INNER JOIN TB_ExtLesson T1 ON T2.sExtLessonID = T1.sKeyID 
INNER JOIN TB_ExtMajor T4 ON T4.sKeyID = T2.sMajorCID
WHERE sRoleID='1'  
GROUP BY t4.sSName,t2.sName  ";

            this.sSearch = "";
            if (entity.dCreateDate != null && entity.dCreateDate != "")
                this.sSQL = this.sSQL.Replace("@time1", SqlSafe(entity.dCreateDate));
            if (entity.iID != null && entity.iID != "")
                this.sSQL = this.sSQL.Replace("@time2", SqlSafe(entity.iID));
            // Here entity.sUserID filters an unqualified sUserID column in the outer query, while
            // entity.sKeyID below filters the user key t.sKeyID.
            if (entity.sUserID != null && entity.sUserID != "")
                this.sSearch += @" AND sUserID = '" + SqlSafe(entity.sUserID) + "' ";
            if (entity.sEName != null && entity.sEName != "")
            {
                sNameStr = @" AND sName = '" + SqlSafe(entity.sEName) + "' ";
                sWhereStr = @"WHERE sRoleID='1'";
                this.sSQL = this.sSQL.Replace(sWhereStr, sWhereStr + sNameStr);
            }
            if (entity.sKeyID != null && entity.sKeyID != "")
                this.sSearch += @" AND t.sKeyID = '" + SqlSafe(entity.sKeyID) + "' ";

            // No ORDER BY is built here. SkySortInit is called but SqlOrderBy is not, so pPage's
            // sort fields never reach this SQL.
            SkySortInit(ref pPage);
            this.sSQL = this.sSQL.Replace("GROUP BY", this.sSearch + " GROUP BY");
            pPage.sSQL = this.sSQL;
            iResult = this.res.PaginationPage(this.sSQL, ref pPage);
            return iResult;
        }
        /// <summary>
        /// 查询考勤考核学生统计列表
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns> 
        public int GetListSumStudent(TB_ExtCheckCard entity, ref PaginationPage pPage)
        {
            // Per-student listing: each TB_ExtCheckCard row with sRoleID '1' is joined to its
            // user, class, lesson and class time, given the two summed counts, and paged. After
            // paging, every row on the page gets a total taken from GetListDetailStudent.
            int iResult = 0;

            //初始化


            this.sSQL = @"SELECT t.*,t2.sUserName as'工号',t4.sName as'班级名', 
SUM((SELECT COUNT(*) FROM TB_ExtCheckCard CC WHERE sEType='0' AND sEState ='1' AND CC.sUserID=t.sUserID 
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  
t2.sStartTime< dCreateDate  AND dCreateDate<='@time2' OR  EXISTS(SELECT * FROM TB_ExtLeaveRecord WHERE t.sUserID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t2.sStartTime< dCreateDate  AND dCreateDate<='@time2' )) or 
 EXISTS(SELECT * FROM TB_ExtAskLeave WHERE t.sUserID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t2.sStartTime< dCreateDate  AND dCreateDate<='@time2' )))))as '签到次数',
SUM((SELECT COUNT(*) FROM TB_ExtCheckCard CC WHERE sEType='1' AND sEState ='1' AND CC.sUserID=t.sUserID 
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  
t2.sStartTime< dCreateDate  AND dCreateDate<='@time2' OR  EXISTS(SELECT * FROM TB_ExtLeaveRecord WHERE t.sUserID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t2.sStartTime< dCreateDate  AND dCreateDate<='@time2' )) or 
 EXISTS(SELECT * FROM TB_ExtAskLeave WHERE t.sUserID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t2.sStartTime< dCreateDate  AND dCreateDate<='@time2' )))))as '签退次数'
 FROM TB_ExtCheckCard t
INNER JOIN TB_ExtUser T2 ON T2.sKeyID = T.sUserID 
INNER JOIN TB_ExtMajorClass T3 ON T2.sClassIDs = T3.sKeyID 
INNER JOIN TB_ExtLesson T1 ON T3.sExtLessonID = T1.sKeyID 
INNER JOIN TB_ExtClassTime T4 ON T4.sKeyID = T3.sExtClassTimeID WHERE 1=1 and T.sRoleID = '1' 
 ";
            //初始化

            this.sSearch = "";
            //搜索实体初始化
            if (entity.dCreateDate != null && entity.dCreateDate != "")
                this.sSQL = this.sSQL.Replace("@time1", SqlSafe(entity.dCreateDate));
            // Only the window tokens are replaced inside the template. The filters below are
            // appended after its WHERE 1=1 and T.sRoleID = '1'.
            if (entity.iID != null && entity.iID != "")
                this.sSQL = this.sSQL.Replace("@time2", SqlSafe(entity.iID));
            if (entity.sIsDel != null && entity.sIsDel != "")
                this.sSearch += @" AND sIsDel = '" + SqlSafe(entity.sIsDel) + "' ";
            // entity.sKeyID selects a class through the user's sClassIDs, and entity.sEName
            // selects a class by T3.sName. Neither refers to the check-card row's own columns.
            if (entity.sKeyID != null && entity.sKeyID != "")
                this.sSearch += @" AND t2.sClassIDs = '" + SqlSafe(entity.sKeyID) + "' ";
            if (entity.sUserID != null && entity.sUserID != "")
                this.sSearch += @" AND t.sUserID = '" + SqlSafe(entity.sUserID) + "' ";
            if (entity.sEName != null && entity.sEName != "")
                this.sSearch += @" AND T3.sName = '" + SqlSafe(entity.sEName) + "' ";




            // The GROUP BY names the check-card columns listed here plus the two joined names, so
            // the grouping is per check-card row. It is appended last, after every WHERE
            // condition.
            this.sSearch += " GROUP BY t4.sName,t2.sUserName,t.sKeyID,t.iID,t.dCreateDate,t.sUserID,t.sRoleID,t.sEType,t.dUpdateDate,t.sIsDel,t.sUpdateBy,t.dCardDate,t.sEState,t.sEName";
            this.sSQL = this.sSQL + this.sSearch;
            pPage.sSQL = this.sSQL;
            iResult = this.res.PaginationPage(this.sSQL, ref pPage);
            // A separate PaginationPage and entity are used for the detail calls, so pPage, which
            // already holds this page's rows, is not overwritten. Only e.sUserID changes per row;
            // the date range is copied once from entity.
            PaginationPage p = new PaginationPage();
            Us.Entity.Extend.TB_ExtCheckCard e = new TB_ExtCheckCard();
            e.dCreateDate = entity.dCreateDate;
            e.iID = entity.iID;
            // GetListDetailStudent rewrites the inherited sSQL and sSearch. pPage.sSQL was
            // captured before the loop, so it still holds this method's statement.
            int num1 = 0, num2 = 0;
            // The new column is added to the table that res.PaginationPage left in pPage.dt, so
            // that call must have set pPage.dt. Each row's sUserID drives one detail call, and
            // each call runs two queries and walks every day of the range, so cost grows with page
            // size times days.
            pPage.dt.Columns.Add("MVCOtherALL");
            for (int i = 0; i < pPage.dt.Rows.Count; i++)
            {
                e.sUserID = pPage.dt.Rows[i]["sUserID"].ToString();
                this.GetListDetailStudent(e, ref p);
                // The detail call stores sMVCOID and sMVCOther as decimal strings from
                // int.ToString, so Convert.ToInt32 reads them back.
                num1 = Convert.ToInt32(p.sMVCOID);
                num2 = Convert.ToInt32(p.sMVCOther);
                // The value in MVCOtherALL is the morning count plus the afternoon count from the
                // detail call, so 2 abnormal mornings and 1 abnormal afternoon store "3".
                pPage.dt.Rows[i]["MVCOtherALL"] = (num1 + num2).ToString();

            }
            // The return value is the one from PaginationPage; the detail calls' results are not
            // used.
            return iResult;
        }




        /// <summary>
        /// 查询考勤考核学生每日明细列表
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns> 
        public int GetListDetailStudent(TB_ExtCheckCard entity, ref PaginationPage pPage)
        {
            // Builds a day-by-day attendance sheet for one student over the dCreateDate to iID
            // range, with morning and afternoon states, and counts the non-normal states. The
            // sheet goes to pPage.dt, the morning count to pPage.sMVCOID and the afternoon count
            // to pPage.sMVCOther; 0 is returned.
            int iResult = 0;

            //初始化

            DataTable dt1 = GetNullData();

            // First query: every check-card row of the user in the range, highest iID first. These
            // rows are later searched in memory for each day instead of being queried day by day.
            this.sSQL = @"SELECT t.* FROM TB_ExtCheckCard t where 1=1  ";
            //搜索实体初始化
            this.sSearch = "";
            if (entity.sUserID != null && entity.sUserID != "")
                this.sSearch += @" AND sUserID = '" + SqlSafe(entity.sUserID) + "' ";

            if (DbTools.DbType == DbTools.Db_SqlServer)
            {
                if (entity.dCreateDate != null && entity.dCreateDate != "")
                    this.sSearch += @" AND t.dCreateDate >= '" + SqlSafe(entity.dCreateDate) + "' ";
                if (entity.iID != null && entity.iID != "")
                    this.sSearch += @" AND t.dCreateDate <= '" + SqlSafe(entity.iID) + "' ";
            }
            else
            {
                if (entity.dCreateDate != null && entity.dCreateDate != "")
                    this.sSearch += @" AND t.dCreateDate >= DATE '" + SqlSafe(entity.dCreateDate) + "' ";
                if (entity.iID != null && entity.iID != "")
                    this.sSearch += @" AND t.dCreateDate <= DATE '" + SqlSafe(entity.iID) + "' ";
            }
            this.sSearch += " ORDER BY t.iID desc";
            this.sSQL = this.sSQL + this.sSearch;
            DataTable dt = new DataTable();

            this.res.ExecuteSQL(this.sSQL, ref dt);


            // Second query: the TB_ExtUser rows for this key with sRoleID '1'. Their dDateTime,
            // bAM and bPM columns decide below which days and half-days expect a record.
            this.sSQL = @" SELECT * from TB_ExtUser where sRoleID = '1' and sKeyID = '" + SqlSafe(entity.sUserID) + "' ";
            DataTable dt2 = new DataTable();
            this.res.ExecuteSQL(this.sSQL, ref dt2);

            // Both range ends must parse as dates here; an unparseable non-empty dCreateDate or
            // iID makes Convert.ToDateTime throw FormatException.
            DateTime beginTime = Convert.ToDateTime(entity.dCreateDate);
            DateTime endTime = Convert.ToDateTime(entity.iID);
            int i = 1;

            DataRow[] drArr, drArr2;
            string ConStr;
            DataRow dr;
            string dStr;
            string dwStr;
            string iStr;
            string drStr1;
            string drStr2;
            DataRow dr2;
            // The do-while writes the row for beginTime before it tests the range, so at least one
            // day appears even when beginTime is after endTime. A three-day range yields rows
            // numbered 1, 2 and 3; the end day is included because the test is <=.
            do
            {
                dr = dt1.NewRow();
                dr["No"] = i.ToString();
                string ddd = beginTime.ToString("yyyy-MM-dd");
                dr["dTime"] = ddd;//日期
                dwStr = ddd;
                // dWWeek holds UsGetWeekXQ's result for the day, and iStr holds UsGetWeekID's
                // result, which is then used as the key into dt2's dDateTime column.
                dwStr = BaseService.UsGetWeekXQ(dwStr);
                dr["dWWeek"] = dwStr; //星期
                iStr = BaseService.UsGetWeekID(ddd);
                drStr1 = "";
                drStr2 = "";
                // The filter is built as dDateTime = iStr with no quotes, so iStr is parsed as a
                // DataTable expression literal.
                drArr = dt2.Select("dDateTime = " + iStr + " ");
                // With no dt2 row for this day, both half-days are still filled from any records
                // found. A missing record leaves the cell empty instead of 未签到, so such a day is
                // never counted as non-normal below.
                if (drArr.Length == 0)
                {
                    drStr1 = "";
                    drStr2 = "";
                    // The DataTable filter uses #...# date literals that span 00:00:00 to 23:59:59
                    // of the day. DbTools.Db_SqlServer fills sEType for the morning search and
                    // DbTools.Db_Oracle for the afternoon search.
                    ConStr = @"sUserID='{0}' and dCreateDate >= #{1} 00:00:00# and dCreateDate <= #{1} 23:59:59# and sEType='{2}' ";
                    ConStr = String.Format(ConStr, entity.sUserID, ddd, DbTools.Db_SqlServer);
                    drArr2 = dt.Select(ConStr);
                    if (drArr2.Length == 0)
                    {
                        drStr1 = "";
                    }
                    else
                    {
                        // The morning cell takes the first matching row and the afternoon cell the
                        // last matching row, each formatted by UsGetStateName.
                        drStr1 = this.UsGetStateName(drArr2[0]);
                    }
                    ConStr = @"sUserID='{0}' and dCreateDate >= #{1} 00:00:00# and dCreateDate <= #{1} 23:59:59# and sEType='{2}' ";
                    ConStr = String.Format(ConStr, entity.sUserID, ddd, DbTools.Db_Oracle);
                    drArr2 = dt.Select(ConStr);
                    if (drArr2.Length == 0)
                    {
                        drStr2 = "";
                    }
                    else
                    {
                        drStr2 = this.UsGetStateName(drArr2[drArr2.Length - 1]);
                    }
                }
                else
                {
                    // Only the first dt2 row for the day is used. Each half-day is filled only if
                    // its bAM or bPM text equals DbTools.Db_Oracle; otherwise that cell stays
                    // empty.
                    dr2 = drArr[0];
                    if (dr2["bAM"].ToString() == DbTools.Db_Oracle)
                    {
                        ConStr = @"sUserID='{0}' and dCreateDate >= #{1} 00:00:00# and dCreateDate <= #{1} 23:59:59# and sEType='{2}' ";
                        ConStr = String.Format(ConStr, entity.sUserID, ddd, DbTools.Db_SqlServer);
                        drArr2 = dt.Select(ConStr);
                        if (drArr2.Length == 0)
                        {
                            // A half-day that expects a record but has none gets the text 未签到,
                            // which the counting loop treats as non-normal.
                            drStr1 = "未签到";
                        }
                        else
                        {
                            drStr1 = this.UsGetStateName(drArr2[0]);
                        }
                    }
                    if (dr2["bPM"].ToString() == DbTools.Db_Oracle)
                    {
                        ConStr = @"sUserID='{0}' and dCreateDate >= #{1} 00:00:00# and dCreateDate <= #{1} 23:59:59# and sEType='{2}' ";
                        ConStr = String.Format(ConStr, entity.sUserID, ddd, DbTools.Db_Oracle);
                        drArr2 = dt.Select(ConStr);
                        if (drArr2.Length == 0)
                        {
                            drStr2 = "未签到";
                        }
                        else
                        {
                            drStr2 = this.UsGetStateName(drArr2[drArr2.Length - 1]);
                        }
                    }
                }

                dr["dRecord1"] = drStr1;
                dr["dRecord2"] = drStr2;
                dt1.Rows.Add(dr);
                i++;
                // AddDays keeps the time part of beginTime and the loop test compares full
                // DateTime values. If beginTime's time of day is later than endTime's, the end day
                // itself is not written.
                beginTime = beginTime.AddDays(1);
            }
            while (beginTime <= endTime);
            // ii counts non-normal mornings and j counts non-normal afternoons over all day rows.
            int ii = 0;
            int j = 0;
            for (int k = 0; k < dt1.Rows.Count; k++)
            {
                //上午状态
                dStr = dt1.Rows[k]["dRecord1"].ToString();
                if (dStr == "")
                {

                }
                else
                {
                    // The test is true for every non-empty value other than 正常, 未签到 included. For
                    // example, morning values 正常, 未签到 and one state with a time appended give ii =
                    // 2, and an empty cell adds nothing.
                    if (dStr == "未签到" || dStr != "正常")
                    {
                        ii++;
                    }
                }
                //下午状态
                dStr = dt1.Rows[k]["dRecord2"].ToString();
                if (dStr == "")
                {

                }
                else
                {
                    if (dStr == "未签到" || dStr != "正常")
                    {
                        j++;
                    }
                }
            }
            // The counts are stored as strings; GetListSumStudent parses them and adds them
            // together.
            pPage.sMVCOID = ii.ToString();
            pPage.sMVCOther = j.ToString();
            pPage.dt = dt1;
            iResult = 0;

            return iResult;

        }

        /// <summary>
        /// 返回状态信息 例如:正常 09:00:30
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string UsGetStateName(DataRow dr)
        {
            // Returns 正常 unchanged. Any other state gets the record's dCreateDate time appended as
            // HH:mm:ss, so a record at 8:05:12 becomes the state text followed by ' 08:05:12'.
            // dCreateDate must parse as a date, or Convert.ToDateTime throws.
            string sStateName = dr["sEState"].ToString();
            if (sStateName != "正常")
            {
                sStateName += " " + Convert.ToDateTime(dr["dCreateDate"].ToString()).ToString("HH:mm:ss") + "";
            }
            return sStateName;
        }

        /// <summary>
        /// 获取带列的空白考勤记录表
        /// </summary>
        /// <returns></returns>
        public DataTable GetNullData()
        {
            // The five string columns match the fields GetListDetailStudent writes for each day:
            // row number, date as yyyy-MM-dd, UsGetWeekXQ's value, then the morning and afternoon
            // states.
            DataTable dt = new DataTable();
            dt.Columns.Add("No", typeof(string));
            dt.Columns.Add("dTime", typeof(string));
            dt.Columns.Add("dWWeek", typeof(string));
            dt.Columns.Add("dRecord1", typeof(string));
            dt.Columns.Add("dRecord2", typeof(string));

            return dt;
        }
        /// <summary>
        /// 查询考勤考核教师统计列表
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns> 
        public int GetListSumTeacher(TB_ExtCheckCard entity, ref PaginationPage pPage)
        {
            // Per-teacher totals: TB_ExtUser rows with sRoleID '2' are joined to class, class time
            // and lesson and given the same two summed counts. They are grouped by class-time key
            // and name plus the user's iID, then paged.
            int iResult = 0;

            //初始化
            this.sSQL = @"SELECT t.*,
SUM((SELECT COUNT(*) FROM TB_ExtCheckCard CC WHERE sEType='0' AND sEState ='1' AND CC.sUserID=t.sKeyID 
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  
t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' OR  EXISTS(SELECT * FROM TB_ExtLeaveRecord WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )) or 
 EXISTS(SELECT * FROM TB_ExtAskLeave WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )))))as '签到次数',
SUM((SELECT COUNT(*) FROM TB_ExtCheckCard CC WHERE sEType='1' AND sEState ='1' AND CC.sUserID=t.sKeyID 
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  
t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' OR  EXISTS(SELECT * FROM TB_ExtLeaveRecord WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )) or 
 EXISTS(SELECT * FROM TB_ExtAskLeave WHERE t.sKeyID = sUserID  
AND ((dCreateDate>= '@time1'  AND dCreateDate<= '@time2' ) OR  t1.sStartTime< dCreateDate  AND dCreateDate<='@time2' )))))as '签退次数'
 FROM TB_ExtUser t
INNER JOIN TB_ExtMajorClass T2 ON T2.sKeyID = T.sClassIDs 
INNER JOIN TB_ExtClassTime T4 ON T4.sKeyID = T2.sExtClassTimeID 
INNER JOIN TB_ExtLesson T1 ON T2.sExtLessonID = T1.sKeyID WHERE sRoleID='2' 
GROUP BY t4.sKeyID,t4.sName,t.iID ";

            this.sSearch = "";
            if (entity.dCreateDate != null && entity.dCreateDate != "")
                this.sSQL = this.sSQL.Replace("@time1", SqlSafe(entity.dCreateDate));
            if (entity.iID != null && entity.iID != "")
                this.sSQL = this.sSQL.Replace("@time2", SqlSafe(entity.iID));
            // These filters go in before the GROUP BY of the base query.
            if (entity.sUserID != null && entity.sUserID != "")
                this.sSearch += @" AND sClassIDs = '" + SqlSafe(entity.sUserID) + "' ";
            // entity.sUserID, added just above, is matched against sClassIDs, so here it picks a
            // class rather than a user. entity.sKeyID limits the result to one user by t.sKeyID.
            if (entity.sKeyID != null && entity.sKeyID != "")
                this.sSearch += @" AND t.sKeyID = '" + SqlSafe(entity.sKeyID) + "' ";

            // As in GetListSumClass, no ORDER BY is added, and the filter text goes in before
            // GROUP BY, which occurs once in this template.
            SkySortInit(ref pPage);
            this.sSQL = this.sSQL.Replace("GROUP BY", this.sSearch + " GROUP BY");
            pPage.sSQL = this.sSQL;

            iResult = this.res.PaginationPage(this.sSQL, ref pPage);

            return iResult;
        }

        /// <summary>
        /// 转义拼入SQL的字符串中的单引号
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private static string SqlSafe(string sValue)
        {
            // Doubles each single quote so the value stays inside one quoted SQL string literal:
            // a'b becomes a''b. Null is returned as null, which string concatenation turns into
            // empty text. No other characters are changed.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 生成排序子句，排序列须为列名，排序方向须为ASC或DESC
        /// </summary>
        /// <param name="sSortKey"></param>
        /// <param name="sSortOrder"></param>
        /// <returns></returns>
        private static string SqlOrderBy(string sSortKey, string sSortOrder)
        {
            // The sort key must be one or more word characters or brackets, optionally joined by
            // dots and surrounded by spaces, as in t.dCreateDate or [t].[iID]. A null key or
            // anything else throws ArgumentException with the message sKeyID.
            if (sSortKey == null || !Regex.IsMatch(sSortKey, @"^\s*[\w\[\]]+(\.[\w\[\]]+)*\s*$"))
                throw new ArgumentException("sKeyID");
            // The order may be null, blank, asc or desc in any letter case. A null order
            // concatenates as empty text, so key t.iID with a null order yields ' ORDER BY t.iID
            // '.
            if (sSortOrder != null && !Regex.IsMatch(sSortOrder, @"^\s*(asc|desc)?\s*$", RegexOptions.IgnoreCase))
                throw new ArgumentException("sOrder");
            return @" ORDER BY " + sSortKey + " " + sSortOrder;
        }
    }

}
