/*
 * Holds the queries behind the work-score pages: a general paged list plus per-user and
 * per-department paged lists, with lookup, insert and update passed to the res member. GetList
 * joins each score to its work item, to its creator and to the creator's department, and adds AND
 * clauses for the non-empty entity fields. GetListUser and GetListDept instead start from SQL
 * templates in Sql.User, chosen by database type. They fill a 【sDateID】 token, append filters,
 * then close two subqueries the templates leave open. Each path writes the final query to
 * pPage.sSQL and returns the result of res.PaginationPage.
 */
using System;

using System.Data;
using Us.Entity;
using Us.FrameWork;
using System.Web;
using Microsoft.ApplicationBlocks.Data;

namespace Us.BLL.work
{
    /// <summary> 
    /// 功能：工作任务评价 业务处理类
    /// </summary>
    public partial class TB_WorkScoreService : BaseService, IServiceV2<TB_WorkScore>
    {
        /// <summary> 
        /// 查询 - 分页列表
        /// </summary> 
        /// <param name="entity">实体类 - 工作任务评价</param>
        /// <param name="pPage">分页参数</param> 
        public int GetList(TB_WorkScore entity, ref PaginationPage pPage)
        {
            int res = 0;
            sSearch = "";
            sSQL = "SELECT * FROM " + entity.GetType().Name + Res.Str.WHERE;

            // W.sIsDel = '0' sits in WHERE on a LEFT JOIN, so a score whose work row is missing
            // gets NULL there and is dropped, as is any score of a deleted work item.
            sSQL = @"SELECT A.*,W.sWorkName AS WorkName,B.sDeptName AS DeptName FROM TB_WorkScore A 
                     LEFT JOIN TB_Work W ON A.sWorkID=W.sWorkID
                     LEFT JOIN TB_UserInfo U ON A.sCreateBy=U.sUserID
                     LEFT JOIN TB_Department B ON U.sDeptID=B.sDeptID
                      WHERE A.sIsDel='0' AND W.sIsDel = '0'";

            // Single quotes in each filter value are doubled so the value stays inside its quoted
            // literal.
            if (!string.IsNullOrEmpty(entity.sWorkID))
                sSearch += " AND A.sWorkID='" + entity.sWorkID.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sDateID))
                sSearch += " AND A.sDateID='" + entity.sDateID.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sEvalInfo))
                sSearch += " AND A.sEvalInfo='" + entity.sEvalInfo.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sBITypeID))
                sSearch += " AND A.sBITypeID='" + entity.sBITypeID.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sSITypeID))
                sSearch += " AND A.sSITypeID='" + entity.sSITypeID.Replace("'", "''") + "'";

            // sCreateBy, sUserID and sEvalID each match a row where the value is either the
            // creator or the sUserID; if more than one is set, all the clauses are ANDed, e.g.
            // sUserID u1 with sEvalID u2 needs both u1 and u2 among those two columns.
            if (!string.IsNullOrEmpty(entity.sCreateBy))
                sSearch += " AND (A.sCreateBy='" + entity.sCreateBy.Replace("'", "''") + "' OR A.sUserID='" + entity.sCreateBy.Replace("'", "''") + "')";

            if (!string.IsNullOrEmpty(entity.sUserID))
                sSearch += " AND (A.sCreateBy='" + entity.sUserID.Replace("'", "''") + "' OR A.sUserID='" + entity.sUserID.Replace("'", "''") + "')";

            if (!string.IsNullOrEmpty(entity.sEvalID))
                sSearch += " AND (A.sUserID='" + entity.sEvalID.Replace("'", "''") + "' OR A.sCreateBy='" + entity.sEvalID.Replace("'", "''") + "')";

            // The department comes from the creator's user record (B is joined through U on
            // sCreateBy), not from the scored user.
            if (!string.IsNullOrEmpty(entity.sDeptID))
                sSearch += " AND B.sDeptID='" + entity.sDeptID.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sWSType))
                sSearch += " AND A.sWSType='" + entity.sWSType.Replace("'", "''") + "'";

            // SkySortInit runs before sKeyID and sOrder are read; the A. prefix means sKeyID must
            // be a TB_WorkScore column.
            SkySortInit(ref pPage);
            sSearch += " ORDER BY A." + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;

            // The local int res hides the member, so the paged call goes through this.res.
            res = this.res.PaginationPage(sSQL, ref pPage);

            return res;
        }

        /// <summary> 
        /// 查询 - 根据ID
        /// </summary>  
        /// <param name="entity">实体类 - 工作任务评价</param>
        public TB_WorkScore GetEntityByEntity(TB_WorkScore entity)
        {
            return (TB_WorkScore)res.GetEntityByEntity(entity);
        }

        /// <summary> 
        /// 查询 - 根据ID SQL
        /// </summary>  
        /// <param name="entity">实体类 - 工作任务评价</param>
        public TB_WorkScore GetEntityByEntitySQL(TB_WorkScore entity)
        {
            return (TB_WorkScore)res.GetEntityByEntity(entity);
        }

        /// <summary> 
        /// 添加
        /// </summary>  
        /// <param name="entity">实体类 - 工作任务评价</param>
        public int AddByEntity(TB_WorkScore entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary> 
        /// 修改
        /// </summary>  
        /// <param name="entity">实体类 - 工作任务评价</param>
        public int UpdateByEntity(TB_WorkScore entity)
        {
            return res.UpdateByEntity(entity);
        }

        #region 对接R层方式1 - Sql

        /// <summary>
        /// 查询 - 个人分页列表
        /// </summary>
        /// <param name="entity">实体类 - 工作任务评价</param>
        /// <param name="pPage">分页参数</param>
        public int GetListUser(TB_WorkScore entity, ref PaginationPage pPage)
        {
            int res = 0;
            sSearch = "";
            // The query text comes from the Sql.User template, and the Oracle variant replaces it
            // when DbTools.DbType reports Oracle.
            sSQL = Sql.User.GetListSQL;

            if (Us.FrameWork.DbTools.DbType == Res.DBType.Oracle)
            {
                sSQL = Sql.User.GetListSQLOra;
            }

            // The date is put in by plain text replacement of the 【sDateID】 token; when sDateID is
            // empty the token is left as it is in the text.
            if (!string.IsNullOrEmpty(entity.sDateID))
            {
                sSQL = sSQL.Replace("【sDateID】", entity.sDateID.Replace("'", "''"));
            }

            // Unqualified or A.-qualified names here must match the columns and aliases the
            // template defines.
            if (!string.IsNullOrEmpty(entity.sUpdateBy))
                sSearch += " AND sUpdateBy='" + entity.sUpdateBy.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sUserID))
                sSearch += " AND A.UserID='" + entity.sUserID.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sDeptID))
                sSearch += " AND DeptID='" + entity.sDeptID.Replace("'", "''") + "'";

            // Filters are appended before the closing text, so they land in the inner query's
            // WHERE; the suffix then closes two subqueries and sorts by ROW, so only pPage.sOrder
            // is used and pPage.sKeyID has no effect.
            SkySortInit(ref pPage);
            sSearch += " ) AS A WHERE ROW > 0 ) B ORDER BY ROW " + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;

            res = this.res.PaginationPage(sSQL, ref pPage);

            return res;
        }

        /// <summary>
        /// 查询 - 部门分页列表
        /// </summary>
        /// <param name="entity">实体类 - 工作任务评价</param>
        /// <param name="pPage">分页参数</param>
        public int GetListDept(TB_WorkScore entity, ref PaginationPage pPage)
        {
            int res = 0;
            sSearch = "";
            // Department list: same template, Oracle switch and token replacement as GetListUser,
            // but with the department templates.
            sSQL = Sql.User.GetListSQLDept;

            if (Us.FrameWork.DbTools.DbType == Res.DBType.Oracle)
            {
                sSQL = Sql.User.GetListSQLOraDept;
            }

            if (!string.IsNullOrEmpty(entity.sDateID))
            {
                sSQL = sSQL.Replace("【sDateID】", entity.sDateID.Replace("'", "''"));
            }

            // Here sUserID is matched against the department leader, not the scored user, so a
            // leader sees the rows for departments they lead.
            if (!string.IsNullOrEmpty(entity.sUserID))
                sSearch += " AND B.DeptLeaderID='" + entity.sUserID.Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(entity.sDeptID))
                sSearch += " AND B.DeptID='" + entity.sDeptID.Replace("'", "''") + "'";

            SkySortInit(ref pPage);
            // Same closing suffix as GetListUser: two subqueries are closed and rows are sorted by
            // ROW in the page's direction.
            sSearch += " ) AS A WHERE ROW > 0 ) B ORDER BY ROW " + pPage.sOrder;

            sSQL += sSearch;
            pPage.sSQL = sSQL;

            res = this.res.PaginationPage(sSQL, ref pPage);
            return res;
        }
        #endregion

        /// <summary>
        /// 判断主键（iID）是否存在
        /// </summary>
        public bool KeyIDIsHave(string sKeyID)
        {
            // The given text is checked against the iID column of TB_WorkScore.
            return KeyIDIsHave("TB_WorkScore", "iID", sKeyID);
        }
    }
}
