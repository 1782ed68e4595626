/*
 * Builds SQL text for training registration rows (TB_ExtTrainReg), per-training registration
 * totals and user lookups, and hands it to the inherited res object for paging, single-row mapping
 * or filling a DataTable. The paged queries share one path: a fixed base SELECT ending in "where 1
 * = 1", one AND clause per non-empty entity field, then SkySortInit, an ORDER BY read from the
 * page object, and res.PaginationPage. Query text is assembled in the inherited fields sSQL and
 * sSearch, which each query method overwrites when it starts. Every filter value passes through
 * SqlText before it is placed between quotes. Add and update go straight to res with no SQL built
 * here.
 */
using System;
using System.Linq;
using Us.FrameWork;
using Us.Entity.Extend;
using System.Data;

namespace Us.BLL.Extend.exttrain
{
    ///<summary>
    ///TB_ExtTrainReg
    ///</summary>
    public class TB_ExtTrainRegService : BaseService, IService<Us.Entity.Extend.TB_ExtTrainReg>
    {
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. A null input returns null; concatenated into a string in C# it then adds
        /// nothing, so the literal becomes ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region GetList 按实体查询返回分页数据
        /// <summary>
        /// GetList
        /// </summary>
        /// <returns>分页数据集 DataTable，通过参数返回 DataTable 总记录数</returns>
        public int GetList(Us.Entity.Extend.TB_ExtTrainReg entity, ref PaginationPage pPage)
        {
            int iResCount = 0;
            sSQL = "select * from " + entity.GetType().Name + " where IsDel='n' ";
            sSearch = "";
            // Each row also gets sRFVoteTemp, the ItName of the RF_SysItem row whose ItID equals
            // this row's iVote, or NULL when no such row exists. The "1 = 1" lets every optional
            // filter below start with AND.
            sSQL = "select * ,(select math.ItName from RF_SysItem as math where math.ItID = tb_ExtTrainReg.iVote)as sRFVoteTemp from TB_ExtTrainReg where 1 = 1 ";

            // Text filters use LIKE '%value%', so they match anywhere in the column: a name filter
            // of "Li" matches every name that contains "Li". Empty or null fields add no clause.
            if (!string.IsNullOrEmpty(entity.sSTNumber))
            {
                sSearch = sSearch + " AND sSTNumber like '%" + SqlText(entity.sSTNumber) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch = sSearch + " AND sUserID like '%" + SqlText(entity.sUserID) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch = sSearch + " AND sUserName like '%" + SqlText(entity.sUserName) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sUserInd))
            {
                sSearch = sSearch + " AND sUserInd like '%" + SqlText(entity.sUserInd) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sBMState))
            {
                sSearch = sSearch + " AND sBMState like '%" + SqlText(entity.sBMState) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sBMType))
            {
                sSearch = sSearch + " AND sBMType like '%" + SqlText(entity.sBMType) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                sSearch = sSearch + " AND sSkyPID like '%" + SqlText(entity.sSkyPID) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sWFState))
            {
                sSearch = sSearch + " AND sWFState like '%" + SqlText(entity.sWFState) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCJState))
            {
                sSearch = sSearch + " AND sCJState like '%" + SqlText(entity.sCJState) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCertIsHave))
            {
                sSearch = sSearch + " AND sCertIsHave like '%" + SqlText(entity.sCertIsHave) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCertSendState))
            {
                sSearch = sSearch + " AND sCertSendState like '%" + SqlText(entity.sCertSendState) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sTrainID))
            {
                // Unlike the fields above, the training id must match exactly, so one training's
                // registrations are not mixed with those of trainings whose ids contain it.
                sSearch = sSearch + " AND sTrainID = '" + SqlText(entity.sTrainID) + "' ";
            }

            // Must run before sKeyID and sOrder are read, because the ORDER BY is built from
            // whatever it leaves in pPage. Those two values are appended as they are, without
            // SqlText.
            SkySortInit(ref pPage);

            sSearch = sSearch + " Order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            // The finished text is stored on the page object as well as passed to res, so the
            // caller can see the exact query that was paged.
            pPage.sSQL = sSQL;
            // res.PaginationPage fills the page through the ref parameter and returns the total
            // row count, which is passed back unchanged.
            iResCount = res.PaginationPage(sSQL, ref pPage);
            return iResCount;
        }
        #endregion

        #region GetEntityByEntity 按实体查询返回实体
        /// <summary>
        /// 按实体查询返回实体
        /// </summary>
        /// <returns>实体</returns>
        public Us.Entity.Extend.TB_ExtTrainReg GetEntityByEntity(Us.Entity.Extend.TB_ExtTrainReg entity)
        {
            // Matching is left entirely to res; the cast means res must hand back a TB_ExtTrainReg
            // or null.
            return (Us.Entity.Extend.TB_ExtTrainReg)res.GetEntityByEntity(entity);
        }
        #endregion

        #region GetEntityByEntitySQL 按SQL查询返回实体
        /// <summary>
        /// 按实体查询返回实体 by SQL
        /// </summary>
        /// <returns>实体</returns>
        public Us.Entity.Extend.TB_ExtTrainReg GetEntityByEntitySQL(Us.Entity.Extend.TB_ExtTrainReg entity)
        {
            // Looks up by exact student number only and ignores every other field of the entity. A
            // null sSTNumber produces sSTNumber = ''.
            sSQL = "select * from TB_ExtTrainReg where sSTNumber = '" + SqlText(entity.sSTNumber) + "'";
            // The entity is passed along with the SQL so res can map the selected row onto that
            // type.
            return (Us.Entity.Extend.TB_ExtTrainReg)res.GetEntityByEntity(entity, sSQL);
        }
        #endregion

        #region AddByEntity 按实体添加
        /// <summary>
        /// 按实体添加
        /// </summary>
        /// <returns>添加 影响记录数</returns>
        public int AddByEntity(Us.Entity.Extend.TB_ExtTrainReg entity)
        {
            
            // No fields are set or checked here before insertion; the return value is the
            // affected-row count from res.
            return res.AddByEntity(entity);
        }
        #endregion

        #region UpdateByEntity 按实体更新
        /// <summary>
        /// 按实体更新
        /// </summary>
        /// <returns>更新 影响记录数</returns>
        public int UpdateByEntity(Us.Entity.Extend.TB_ExtTrainReg entity)
        {
            // Which row is updated, and by which key, is decided by res.UpdateByEntity.
            return res.UpdateByEntity(entity);
        }
        #endregion

        #region GetListWF 按实体查询返回分页数据
        /// <summary>
        /// GetList
        /// </summary>
        /// <returns>分页数据集 DataTable，通过参数返回 DataTable 总记录数</returns>
        public int GetListWF(Us.Entity.Extend.TB_ExtTrainReg entity, ref PaginationPage pPage)
        {
            int iResCount = 0;
            sSQL = "select * from " + entity.GetType().Name + " where IsDel='n' ";
            sSearch = "";
            // Same base query as GetList, but the filters differ: there is no training, grade or
            // certificate filter, and sIsDel is added.
            sSQL = "select * ,(select math.ItName from RF_SysItem as math where math.ItID = tb_ExtTrainReg.iVote)as sRFVoteTemp from TB_ExtTrainReg where 1 = 1 ";
            if (!string.IsNullOrEmpty(entity.sSTNumber))
            {
                sSearch = sSearch + " AND sSTNumber like '%" + SqlText(entity.sSTNumber) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch = sSearch + " AND sUserID like '%" + SqlText(entity.sUserID) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch = sSearch + " AND sUserName like '%" + SqlText(entity.sUserName) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sUserInd))
            {
                sSearch = sSearch + " AND sUserInd like '%" + SqlText(entity.sUserInd) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sBMState))
            {
                sSearch = sSearch + " AND sBMState like '%" + SqlText(entity.sBMState) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sBMType))
            {
                sSearch = sSearch + " AND sBMType like '%" + SqlText(entity.sBMType) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                sSearch = sSearch + " AND sSkyPID like '%" + SqlText(entity.sSkyPID) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sWFState))
            {
                sSearch = sSearch + " AND sWFState like '%" + SqlText(entity.sWFState) + "%'";
            }
            // sIsDel is matched with LIKE as well, so even a one-letter flag is matched as a
            // substring.
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                sSearch = sSearch + " AND sIsDel like '%" + SqlText(entity.sIsDel) + "%'";
            }

            // Sorting and paging follow the same order as in GetList: SkySortInit first, then
            // ORDER BY, then res.
            SkySortInit(ref pPage);

            sSearch = sSearch + " Order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            iResCount = res.PaginationPage(sSQL, ref pPage);
            return iResCount;
        }
        #endregion

        #region 根据学号获取姓名/公司
        /// <summary>
        /// 根据学号获取姓名/公司
        /// </summary>
        /// <param name="STNumber"></param>
        /// <returns></returns>
        public DataTable GetStudentBySTnumber(string STNumber)
        {
            // Only users whose IsDel is 'n' are returned, matched on the exact student number. The
            // table can be empty, and if the number is not unique it can hold several rows.
            sSQL = "select * from RF_UserMis where IsDel = 'n' and sSTNumber = '" + SqlText(STNumber) + "'";
            DataTable dt = new DataTable();
            // res fills the DataTable through the ref parameter, so the caller gets the same
            // instance created just above.
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
        #endregion

        #region GetList 按实体查询返回分页数据
        /// <summary>
        /// GetList
        /// </summary>
        /// <returns>分页数据集 DataTable，通过参数返回 DataTable 总记录数</returns>
        public int GetListSum(Us.Entity.Extend.TB_ExtTrainReg entity, ref PaginationPage pPage)
        {
            int iResCount = 0;
            // The inner query counts registrations per training. With the LEFT JOIN, count(b.iID)
            // counts only matched rows, so a training with no registrations still appears, with
            // iStuNum 0. Every listed column of TB_ExtTrainReg's parent table must stay in the
            // GROUP BY for the SELECT a.* to be valid. The result t1 is then left-joined to
            // VI_ExtTrainFinish on sTrainID.
            sSQL = @"SELECT * FROM ( SELECT  a.* ,count(b.iID) as iStuNum FROM dbo.TB_ExtTrain a
                    LEFT JOIN dbo.TB_ExtTrainReg b ON b.sTrainID = a.sTrainID
                    GROUP BY a.id,
                                        a.sTrainID,
		                                a.sTrainName,
		                                a.iOrder,
		                                a.dTrainDate,
		                                a.dTrainBMDate,
		                                a.iTrainPlace,
		                                a.iTrainAPlace,
		                                a.iMustLearn,
		                                a.iTechWeek,
		                                a.iTrainFinPro,
		                                a.iApplyCount,
		                                a.iJobCredit,
		                                a.iJobCourseGrade,
		                                a.iJobDesignGrade,
		                                a.iJobExamGrade,
		                                a.sJobExamInstitution,
		                                a.iValidityPeriod,
		                                a.sISCertificate,
		                                a.sIntro,
		                                a.sObligate1,
		                                a.sObligate2,
		                                a.sObligate3,
		                                a.iIntroID,
		                                a.sIsShow,
		                                a.sWFState,
		                                a.sIsDel,
                                        a.iVote,
		                                a.iBMFree,
		                                a.iCreateUser,
		                                a.dCreateDate,
		                                a.sModifyUser,
		                                a.dModifyDate,
		                                a.iWFStateP,
		                                a.iWFStateR,
                                        a.sFreeInd,
                                        a.iTecOrder) t1  left  JOIN dbo.VI_ExtTrainFinish t2 ON t2.sTrainID = t1.sTrainID WHERE 1 = 1";
            // The filters below refer to t1 columns, because the ORDER BY and WHERE apply to the
            // outer query.
            sSearch = "";

            // The training id is matched as a substring here, not exactly as in GetList.
            if (!string.IsNullOrEmpty(entity.sTrainID))
            {
                sSearch = sSearch + " and t1.sTrainID like '%" + SqlText(entity.sTrainID) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sTrainName))
            {
                sSearch = sSearch + " and t1.sTrainName like '%" + SqlText(entity.sTrainName) + "%'";
            }
            //create time, from the begin date (dCreateDate) to the end date (iID)
            if (DbTools.DbType == DbTools.Db_SqlServer)
            {
                if (!string.IsNullOrEmpty(entity.dCreateDate))
                {
                    // DateDiff(day, created, given) <= 0 keeps rows created on or after the given
                    // day. For example, a row created 3 days after it gives -3 and passes. Whole
                    // days are compared, so the time of day is ignored.
                    sSearch = sSearch + " and DateDiff(day,t1.dCreateDate,'" + SqlText(entity.dCreateDate) + "')<=0 ";
                }
                if (!string.IsNullOrEmpty(entity.iID))
                {
                    // >= 0 keeps rows created on or before the given day, so together with the
                    // line above both ends of the range are inclusive.
                    sSearch = sSearch + " and DateDiff(day,t1.dCreateDate,'" + SqlText(entity.iID) + "')>=0 ";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(entity.dCreateDate))
                {
                    // date_format yields text such as yyyy-mm-dd, and the comparison is between
                    // strings. The given value must therefore use the same zero-padded format for
                    // the >= range to line up.
                    sSearch = sSearch + " and date_format(t1.dCreateDate,'%Y-%m-%d')>= '" + SqlText(entity.dCreateDate) + "' ";
                }
                if (!string.IsNullOrEmpty(entity.iID))
                {
                    // The upper bound is a string comparison too, and it is inclusive: a row
                    // created on the given day formats to the same text and is kept.
                    sSearch = sSearch + " and date_format(t1.dCreateDate,'%Y-%m-%d')<= '" + SqlText(entity.iID) + "' ";
                }
            }

            SkySortInit(ref pPage);

            // The sort key applies to the combined columns of t1 and t2, so pPage.sKeyID must name
            // a column that exists there without ambiguity.
            sSearch = sSearch + " Order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            iResCount = res.PaginationPage(sSQL, ref pPage);
            return iResCount;
        }
        #endregion

        /// <summary>
        /// Looks up a registration by exact sUserID and ignores other fields. If a user has more
        /// than one registration, which row comes back depends on res.
        /// </summary>
        public Us.Entity.Extend.TB_ExtTrainReg GetEntityByEntitySQLStudent(Us.Entity.Extend.TB_ExtTrainReg entity)
        {
            // A null sUserID produces sUserID = ''.
            sSQL = "select * from TB_ExtTrainReg where sUserID = '" + SqlText(entity.sUserID) + "'";
            return (Us.Entity.Extend.TB_ExtTrainReg)res.GetEntityByEntity(entity, sSQL);
        }

        #region GetList 按实体查询返回分页数据
        /// <summary>
        /// GetList
        /// </summary>
        /// <returns>分页数据集 DataTable，通过参数返回 DataTable 总记录数</returns>
        public int GetListSearch(Us.Entity.Extend.TB_ExtTrainReg entity, ref PaginationPage pPage)
        {
            int iResCount = 0;
            sSQL = "select * from " + entity.GetType().Name + " where IsDel='n' ";
            sSearch = "";
            // Builds the same base query and filters as GetList, including the exact sTrainID
            // match.
            sSQL = "select * ,(select math.ItName from RF_SysItem as math where math.ItID = tb_ExtTrainReg.iVote)as sRFVoteTemp from TB_ExtTrainReg where 1 = 1 ";

            if (!string.IsNullOrEmpty(entity.sSTNumber))
            {
                sSearch = sSearch + " AND sSTNumber like '%" + SqlText(entity.sSTNumber) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch = sSearch + " AND sUserID like '%" + SqlText(entity.sUserID) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch = sSearch + " AND sUserName like '%" + SqlText(entity.sUserName) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sUserInd))
            {
                sSearch = sSearch + " AND sUserInd like '%" + SqlText(entity.sUserInd) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sBMState))
            {
                sSearch = sSearch + " AND sBMState like '%" + SqlText(entity.sBMState) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sBMType))
            {
                sSearch = sSearch + " AND sBMType like '%" + SqlText(entity.sBMType) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                sSearch = sSearch + " AND sSkyPID like '%" + SqlText(entity.sSkyPID) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sWFState))
            {
                sSearch = sSearch + " AND sWFState like '%" + SqlText(entity.sWFState) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCJState))
            {
                sSearch = sSearch + " AND sCJState like '%" + SqlText(entity.sCJState) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCertIsHave))
            {
                sSearch = sSearch + " AND sCertIsHave like '%" + SqlText(entity.sCertIsHave) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCertSendState))
            {
                sSearch = sSearch + " AND sCertSendState like '%" + SqlText(entity.sCertSendState) + "%'";
            }
            // Exact match, as in GetList. Every other filter in this method is a substring match.
            if (!string.IsNullOrEmpty(entity.sTrainID))
            {
                sSearch = sSearch + " AND sTrainID = '" + SqlText(entity.sTrainID) + "' ";
            }

            SkySortInit(ref pPage);

            sSearch = sSearch + " Order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            // The return value is the total matching count reported by res, not the number of rows
            // on the current page.
            iResCount = res.PaginationPage(sSQL, ref pPage);
            return iResCount;
        }
        #endregion
    }
}
