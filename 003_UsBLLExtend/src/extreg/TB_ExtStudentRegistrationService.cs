/*
 * Builds and runs SQL queries over student registration records, mostly by joining fixed SELECT
 * statements with text filters. The list methods share one path: clear the inherited sSearch
 * field, append an "and ..." condition for each non-empty entity property with its quotes doubled
 * by SqlText, call SkySortInit, append the checked order clause from OrderClause, and store the
 * final text in pPage.sSQL before running it. GetList and GetListWF pass that text to
 * res.PaginationPage. The three summary methods run it through res.ExecuteSQL and put the whole
 * result table in pPage.dt. Single-record lookups, insert and update pass the entity to res, the
 * inherited data object.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using Us.FrameWork;
using Us.Entity.Extend;

namespace Us.BLL.Extend.extreg
{
    /// <summary>
    /// 学生注册信息服务层、实现接口类
    /// </summary>
    public class TB_ExtStudentRegistrationService : BaseService, IService<TB_ExtStudentRegistration>
    {

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string SqlText(string value)
        {
            // Doubling each single quote keeps a value inside the quoted SQL literal it is placed
            // in, so a'b becomes a''b. A null input stays null. String concatenation then inserts
            // nothing, so a filter built from a null value compares against ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 生成排序子句（排序字段为列名，排序方向为asc/desc）
        /// </summary>
        /// <param name="pPage">分页信息</param>
        /// <returns>排序子句</returns>
        private static string OrderClause(FrameWork.PaginationPage pPage)
        {
            // A null sKeyID or sOrder becomes an empty string here, so the checks below never see
            // null. An empty key then fails the pattern and throws.
            string key = pPage.sKeyID == null ? "" : pPage.sKeyID.Trim();
            string order = pPage.sOrder == null ? "" : pPage.sOrder.Trim();
            // The key is placed into SQL unquoted, so it must hold only word characters, dots and
            // square brackets, with at least one character. "dCreateDate" and "t.[iID]" pass,
            // while "iID desc" and "iID;x" fail on the space or the semicolon.
            if (!Regex.IsMatch(key, @"^[\w\.\[\]]+$"))
            {
                // This exception is not caught anywhere in this class, so it leaves the calling
                // list method before any SQL runs.
                throw new ArgumentException("sKeyID");
            }
            // An empty direction is allowed and leaves the database's default order. Otherwise
            // only asc or desc in any letter case passes, and "DESC" is kept as written.
            if (order.Length > 0
                && !order.Equals("asc", StringComparison.OrdinalIgnoreCase)
                && !order.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("sOrder");
            }
            // Example: key "dCreateDate" with order "desc" gives " order by dCreateDate desc".
            // With an empty order the result is " order by dCreateDate " with a trailing space.
            // The leading space lets the clause follow the last filter directly.
            return " order by " + key + " " + order;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="pPage">传入或返回分页信息</param>
        /// <returns>返回状态 0成功 -1异常 -2错误 -3无满足条件记录</returns>
        public int GetList(TB_ExtStudentRegistration entity, ref FrameWork.PaginationPage pPage)
        {
            // This local shadows the inherited res field, so the data object is reached as
            // this.res further down.
            int res = 0;
            sSQL = "select * from v" + entity.GetType().Name + " where 1=1 ";
            // sSearch is an instance field shared by every list method. It is cleared before
            // filters are added so that conditions left from an earlier call on the same instance
            // do not carry into this query.
            sSearch = "";

            //-----拼接查询条件
            sSQL = @"select [sSkyPID],[sSkyCID],[sSkyDID],[sSkyDepartment],[sSkyCollage],[sSkyClass],[sUserID],[sSNum],[sUserName],[sSInd],[dRegDate],[sSex]   
                    ,[sPhone],[sSPhone],[sSMail],[iWoYYE],[iEduBackG],[sSRIsWork],[sSWorkCuName],[sSWorkCuPoss],[sSWorkCuYears],[sSWLWYears],[sSTitle]
                    ,[sSSkillLW],[sSNetState],[sUserWSH],[sSWellFar],[sSTHour],[sSTMinute],[sSTRWay],[sSTCost],[sSIsOutMoney],[sSOutProvince],[sSOutCity],[sSOutBackNum],[sSFinMethods],[iMoney],[mMAC],[iMAC]
                    ,[iIsUpSW],[sSJType],[sSubDate],[sSRPublicAD],[sSRInterested],[sIMonth],[sIDay],[sIFillNum],[sIBillNum],[sIMaterials],[sIReimbursement],[sPath],[sFileName],[sExtRef],[sRAName],[sRARelation],[sRAPhone],[iSNum],[iJNum],[iExpNum],[iExtPeopNum],[iExtStuReg],[iSSign],[iState]
                    ,[dAuditor],[sAResult],[sExtRegState]
                    ,[sIsDel],[sCreateBy],[sUpdateBy],[dCreateDate],[dUpdateDate],[iID],[sIP],[sNote],[sActiveName]
                    from (SELECT [sSkyPID]=SkySignupD.sSkyPID,[sSkyCID]=SkySignupD.sSkyCID,[sSkyDID]=TB_ExtActive.sSkyDID,[sSkyDepartment]=SkyDepartment.sSkyDepartment,[sSkyCollage]=SkySignupD.sSkyCollage,[sSkyClass]=SkySignupD.sSkyClass,[sUserID]=TB_ExtStudentRegistration.sUserID,[sSNum]=SkySignupD.sSNum,[sUserName]=TB_ExtStudentRegistration.sUserName,[sSInd]=SkySignupD.sSInd,[dRegDate]=TB_ExtStudentInfo.dRegDate,[sSex]=TB_ExtStudentInfo.sSex
                    ,[sPhone]=TB_ExtStudentInfo.sPhone,[sSPhone]=SkySignupD.sSPhone,[sSMail]=TB_ExtStudentInfo.sMail,[iWoYYE]=TB_ExtStudentInfo.iWoYY,[iEduBackG]=SkySignupD.iEduBackG,[sSRIsWork]=TB_ExtStudentRegistration.sSRIsWork,[sSWorkCuName]=SkyStudentPart.sSWorkCuName,[sSWorkCuPoss]=SkyStudentPart.sSWorkCuPoss,[sSWorkCuYears]=SkyStudentPart.sSWorkCuYears,[sSWLWYears]=SkyStudentPart.sSWLWYears,[sSTitle]=SkyStudentPart.sSTitle
                    ,[sSSkillLW]=SkyStudentPart.sSSkillLW,[sSNetState]=SkyStudentPart.sSNetState,[sUserWSH]=SkyStudentPart.sUserWSH,[sSWellFar]=TB_ExtStudentRegistration.sSWellFar,[sSTHour]=TB_ExtStudentRegistration.sSTHour,[sSTMinute]=TB_ExtStudentRegistration.sSTMinute,[sSTRWay]=TB_ExtStudentRegistration.sSTRWay,[sSTCost]=TB_ExtStudentRegistration.sSTCost,[sSIsOutMoney]=TB_ExtStudentRegistration.sSIsOutMoney,[sSOutProvince]=SkySignup.sSOutProvince,[sSOutCity]=SkySignup.sSOutCity,[sSOutBackNum]=TB_ExtStudentRegistration.sSOutBackNum,[sSFinMethods]=TB_ExtStudentRegistration.sSFinMethods,[iMoney]=TB_ExtStudentRegistration.iMoney,[mMAC]=TB_ExtStudentRegistration.mMAC,[iMAC]=TB_ExtStudentRegistration.iMAC
                    ,[iIsUpSW]=TB_ExtActive.iIsUpSW,[sSJType]=TB_ExtStudentRegistration.sSJType,[sSubDate]=TB_ExtActive.sSubDate,[sSRPublicAD]=TB_ExtActive.sSRPublicAD,[sSRInterested]=TB_ExtActive.sSRInterested,[sIMonth]=TB_ExtActive.sIMonth,[sIDay]=TB_ExtActive.sIDay,[sIFillNum]=TB_ExtStudentRegistration.sIFillNum,[sIBillNum]=TB_ExtStudentRegistration.sIBillNum,[sIMaterials]=TB_ExtStudentRegistration.sIMaterials,[sIReimbursement]=TB_ExtStudentRegistration.sIReimbursement,[sPath]=TB_ExtStudentRegistration.sPath,[sFileName]=TB_ExtStudentRegistration.sFileName,[sExtRef]=TB_ExtStudentRegistration.sExtRef,[sRAName]=TB_ExtStudentRegistration.sRAName,[sRARelation]=TB_ExtStudentRegistration.sRARelation,[sRAPhone]=TB_ExtStudentRegistration.sRAPhone,[iSNum]=TB_ExtActive.iSNum,[iJNum]=TB_ExtActive.iJNum,[iExpNum]=TB_ExtActive.iExpNum,[iExtPeopNum]=TB_ExtActive.iExtPeopNum,[iExtStuReg]=TB_ExtStudentRegistration.iExtStuReg,[iSSign]=TB_ExtStudentRegistration.iSSign,[iState]=TB_ExtStudentRegistration.iState
                    ,[dAuditor]=TB_ExtStudentRegistration.dAuditor,[sAResult]=TB_ExtStudentRegistration.sAResult,[sExtRegState]=TB_ExtStudentRegistration.sExtRegState
                    ,[sIsDel]=TB_ExtStudentRegistration.sIsDel,[sCreateBy]=TB_ExtStudentRegistration.sCreateBy,[sUpdateBy]=TB_ExtStudentRegistration.sUpdateBy,[dCreateDate]=TB_ExtStudentRegistration.dCreateDate,[dUpdateDate]=TB_ExtStudentRegistration.dUpdateDate,[iID]=TB_ExtStudentRegistration.iID,[sIP]=TB_ExtStudentRegistration.sIP,[sNote]=TB_ExtStudentRegistration.sNote,[sActiveName]=TB_ExtActive.sActiveName   FROM TB_ExtStudentRegistration  JOIN TB_ExtStudentInfo  ON TB_ExtStudentRegistration.iID=TB_ExtStudentInfo.iID 
                    JOIN SkyStudentPart  ON TB_ExtStudentRegistration.iID=SkyStudentPart.iID 
                    JOIN SkySignupD  ON TB_ExtStudentRegistration.iID=SkySignupD.iID 
                    JOIN SkySignup  ON TB_ExtStudentRegistration.iID=SkySignup.iID 
                    JOIN SkyStudentOtherBBS  ON TB_ExtStudentRegistration.iID=SkyStudentOtherBBS.iID 
                    JOIN TB_ExtActive  ON TB_ExtStudentRegistration.iID=TB_ExtActive.iID 
                    JOIN SkyDepartment  ON TB_ExtActive.sSkyDID=SkyDepartment.sSkyDID  ) t WHERE 1=1    ";

            // The statement above ends in "WHERE 1=1" so that every filter can start with "and".
            // Its inner joins keep a registration only when its iID has rows in all six joined
            // tables and its activity's sSkyDID matches a department. SkyStudentOtherBBS gives no
            // columns and only restricts rows. The derived table t renames the joined columns, so
            // filters use bare names such as sUserID.
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                // sUserID is matched exactly. sUserName and sSInd below use LIKE '%value%', so any
                // substring matches: a name filter of "an" keeps every name that contains "an".
                sSearch += "and sUserID='" + SqlText(entity.sUserID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += " And sUserName Like '%" + SqlText(entity.sUserName) + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sSInd))
            {
                sSearch += " And sSInd Like '%" + SqlText(entity.sSInd) + "%' ";
            }
            // sSkyDID, sSkyPID and sSkyCID are substring matches as well, so a short value also
            // selects longer IDs that contain it.
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += "and sSkyDID like '%" + SqlText(entity.sSkyDID) + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                sSearch += "and sSkyPID like '%" + SqlText(entity.sSkyPID) + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += "and sSkyCID like '%" + SqlText(entity.sSkyCID) + "%' ";
            }
            // This filter and the three after it are exact text matches on the escaped value.
            if (!string.IsNullOrEmpty(entity.sSJType))
            {
                sSearch += "and sSJType='" + SqlText(entity.sSJType) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sSIsOutMoney))
            {
                sSearch += "and sSIsOutMoney='" + SqlText(entity.sSIsOutMoney) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sExtRegState))
            {
                sSearch += "and sExtRegState='" + SqlText(entity.sExtRegState) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sWFState))
            {
                sSearch += "and sWFState='" + SqlText(entity.sWFState) + "'";
            }            

            // The two branches use different SQL dialects: SQL Server uses cast(... as varchar(10)) and
            // the other branch uses to_char. Date and ID filters must keep the syntax of their own
            // branch.
            if (FrameWork.DbTools.DbType == FrameWork.DbTools.Db_SqlServer)
            {
                // cast to varchar(10) keeps only the first ten characters of SQL Server's default
                // text form of the date. The entity's dCreateDate string must match that text
                // exactly to select rows.
                if (!string.IsNullOrEmpty(entity.dCreateDate))
                {
                    sSearch += "and cast(dCreateDate as varchar(10))='" + SqlText(entity.dCreateDate) + "' ";
                }
                if (!string.IsNullOrEmpty(entity.iID))
                {
                    // iID is turned into text and compared as a string, so the entity value must
                    // be the plain digits with no padding.
                    sSearch += "and cast(iID as varchar(10))='" + SqlText(entity.iID) + "' ";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(entity.dCreateDate))
                {
                    // to_char with 'yyyy-mm-dd' produces a ten-character year-month-day text with
                    // dashes. dCreateDate must be written in that same shape to match.
                    sSearch += "and to_char(dCreateDate,'yyyy-mm-dd')='" + SqlText(entity.dCreateDate) + "' ";
                }
                if (!string.IsNullOrEmpty(entity.iID))
                {
                    // The id is compared as text after to_char, the same way as in the SQL Server
                    // branch.
                    sSearch += "and to_char(iID)='" + SqlText(entity.iID) + "' ";
                }
            }

            // SkySortInit runs first because OrderClause reads pPage.sKeyID and pPage.sOrder on
            // the next line. A key still empty or unfit at that point makes OrderClause throw.
            SkySortInit(ref pPage);
            // The order clause goes after every filter. It is built from the same page object that
            // PaginationPage receives below.
            sSearch = this.sSearch + OrderClause(pPage);

            sSQL += sSearch;
            // The finished statement is stored on the page before it runs, so callers can read the
            // exact SQL used.
            pPage.sSQL = sSQL;

            // Paging is done by res.PaginationPage, which receives the full ordered statement and
            // fills pPage by reference. Its status code is returned unchanged.
            res = this.res.PaginationPage(sSQL, ref pPage);
            return res;
        }

        /// <summary>
        /// 根据实体查询单个记录 （0 主键）
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>单个实体</returns>
        public TB_ExtStudentRegistration GetEntityByEntity(TB_ExtStudentRegistration entity)
        {
            // Looks the record up by the entity's key through the inherited data object and casts
            // the result back to this entity type.
            return (TB_ExtStudentRegistration)(this.res.GetEntityByEntity(entity));
        }


        /// <summary>
        /// 根据实体查询单个记录 (其他 sql查询)
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>单个实体</returns>
        public TB_ExtStudentRegistration GetEntityByEntitySQL(TB_ExtStudentRegistration entity)
        {
            // Only sUserID takes part in the WHERE clause; the entity's other properties are
            // ignored. A null sUserID compares against ''.
            sSQL = "select *  FROM TB_ExtStudentRegistration where sUserID='" + SqlText(entity.sUserID) + "' ";

            // The custom statement is passed along with the entity so that res can fill a
            // TB_ExtStudentRegistration from the returned row.
            return (TB_ExtStudentRegistration)(this.res.GetEntityByEntity(entity, sSQL));
        }

        /// <summary>
        /// 根据用户ID查询学生注册记录
        /// </summary>
        public TB_ExtStudentRegistration GetEntityByEntitySQLStudent(TB_ExtStudentRegistration entity)
        {
            // Builds the same sUserID statement as GetEntityByEntitySQL, so both methods give the
            // same result for the same entity.
            sSQL = "select *  FROM TB_ExtStudentRegistration where sUserID='" + SqlText(entity.sUserID) + "' ";
            return (TB_ExtStudentRegistration)(this.res.GetEntityByEntity(entity, sSQL));
        }


        /// <summary>
        /// 新增记录	(0 成功 -1 异常 -2 Key重复)
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回状态</returns>
        public int AddByEntity(TB_ExtStudentRegistration entity)
        {
            // Delegates straight to the data object; the status code comes from res.AddByEntity.
            return res.AddByEntity(entity);
        }



        /// <summary>
        /// 更新记录				(0 成功 -1 异常 -2 Key重复)
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回状态</returns>
        public int UpdateByEntity(TB_ExtStudentRegistration entity)
        {
            // Delegates straight to the data object; the status code comes from
            // res.UpdateByEntity.
            return res.UpdateByEntity(entity);
        }


        /// <summary>
        /// 学生/管理员列表分页查询
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListWF(TB_ExtStudentRegistration entity, ref FrameWork.PaginationPage pPage)
        {
            int res = 0;
            sSQL = "select * from v" + entity.GetType().Name + " where 1=1 ";
            // Cleared for the same reason as in GetList, because sSearch is state shared across
            // calls on this instance.
            sSearch = "";

            sSQL = @"select [sSkyPID],[sSkyCID],[sSkyDID],[sSkyDepartment],[sSkyCollage],[sSkyClass],[sUserID],[sSNum],[sUserName],[sSInd],[dRegDate],[sSex]   
                     ,[sPhone],[sSPhone],[sSMail],[iWoYYE],[iEduBackG],[sSRIsWork],[sSWorkCuName],[sSWorkCuPoss],[sSWorkCuYears],[sSWLWYears],[sSTitle]
                     ,[sSSkillLW],[sSNetState],[sUserWSH],[sSWellFar],[sSTHour],[sSTMinute],[sSTRWay],[sSTCost],[sSIsOutMoney],[sSOutProvince],[sSOutCity],[sSOutBackNum],[sSFinMethods],[iMoney],[mMAC],[iMAC]
                     ,[iIsUpSW],[sSJType],[sSubDate],[sSRPublicAD],[sSRInterested],[sIMonth],[sIDay],[sIFillNum],[sIBillNum],[sIMaterials],[sIReimbursement],[sPath],[sFileName],[sExtRef],[sRAName],[sRARelation],[sRAPhone],[iSNum],[iJNum],[iExpNum],[iExtPeopNum],[iExtStuReg],[iSSign],[iState]
                     ,[dAuditor],[sAResult],[sExtRegState]
                     ,[sIsDel],[sCreateBy],[sUpdateBy],[dCreateDate],[dUpdateDate],[iID],[sIP],[sNote],[sActiveName]
                     from (SELECT [sSkyPID]=SkySignupD.sSkyPID,[sSkyCID]=SkySignupD.sSkyCID,[sSkyDID]=TB_ExtActive.sSkyDID,[sSkyDepartment]=SkyDepartment.sSkyDepartment,[sSkyCollage]=SkySignupD.sSkyCollage,[sSkyClass]=SkySignupD.sSkyClass,[sUserID]=TB_ExtStudentRegistration.sUserID,[sSNum]=SkySignupD.sSNum,[sUserName]=TB_ExtStudentRegistration.sUserName,[sSInd]=SkySignupD.sSInd,[dRegDate]=TB_ExtStudentInfo.dRegDate,[sSex]=TB_ExtStudentInfo.sSex
                     ,[sPhone]=TB_ExtStudentInfo.sPhone,[sSPhone]=SkySignupD.sSPhone,[sSMail]=TB_ExtStudentInfo.sMail,[iWoYYE]=TB_ExtStudentInfo.iWoYY,[iEduBackG]=SkySignupD.iEduBackG,[sSRIsWork]=TB_ExtStudentRegistration.sSRIsWork,[sSWorkCuName]=SkyStudentPart.sSWorkCuName,[sSWorkCuPoss]=SkyStudentPart.sSWorkCuPoss,[sSWorkCuYears]=SkyStudentPart.sSWorkCuYears,[sSWLWYears]=SkyStudentPart.sSWLWYears,[sSTitle]=SkyStudentPart.sSTitle
                     ,[sSSkillLW]=SkyStudentPart.sSSkillLW,[sSNetState]=SkyStudentPart.sSNetState,[sUserWSH]=SkyStudentPart.sUserWSH,[sSWellFar]=TB_ExtStudentRegistration.sSWellFar,[sSTHour]=TB_ExtStudentRegistration.sSTHour,[sSTMinute]=TB_ExtStudentRegistration.sSTMinute,[sSTRWay]=TB_ExtStudentRegistration.sSTRWay,[sSTCost]=TB_ExtStudentRegistration.sSTCost,[sSIsOutMoney]=TB_ExtStudentRegistration.sSIsOutMoney,[sSOutProvince]=SkySignup.sSOutProvince,[sSOutCity]=SkySignup.sSOutCity,[sSOutBackNum]=TB_ExtStudentRegistration.sSOutBackNum,[sSFinMethods]=TB_ExtStudentRegistration.sSFinMethods,[iMoney]=TB_ExtStudentRegistration.iMoney,[mMAC]=TB_ExtStudentRegistration.mMAC,[iMAC]=TB_ExtStudentRegistration.iMAC
                     ,[iIsUpSW]=TB_ExtActive.iIsUpSW,[sSJType]=TB_ExtStudentRegistration.sSJType,[sSubDate]=TB_ExtActive.sSubDate,[sSRPublicAD]=TB_ExtActive.sSRPublicAD,[sSRInterested]=TB_ExtActive.sSRInterested,[sIMonth]=TB_ExtActive.sIMonth,[sIDay]=TB_ExtActive.sIDay,[sIFillNum]=TB_ExtStudentRegistration.sIFillNum,[sIBillNum]=TB_ExtStudentRegistration.sIBillNum,[sIMaterials]=TB_ExtStudentRegistration.sIMaterials,[sIReimbursement]=TB_ExtStudentRegistration.sIReimbursement,[sPath]=TB_ExtStudentRegistration.sPath,[sFileName]=TB_ExtStudentRegistration.sFileName,[sExtRef]=TB_ExtStudentRegistration.sExtRef,[sRAName]=TB_ExtStudentRegistration.sRAName,[sRARelation]=TB_ExtStudentRegistration.sRARelation,[sRAPhone]=TB_ExtStudentRegistration.sRAPhone,[iSNum]=TB_ExtActive.iSNum,[iJNum]=TB_ExtActive.iJNum,[iExpNum]=TB_ExtActive.iExpNum,[iExtPeopNum]=TB_ExtActive.iExtPeopNum,[iExtStuReg]=TB_ExtStudentRegistration.iExtStuReg,[iSSign]=TB_ExtStudentRegistration.iSSign,[iState]=TB_ExtStudentRegistration.iState
                     ,[dAuditor]=TB_ExtStudentRegistration.dAuditor,[sAResult]=TB_ExtStudentRegistration.sAResult,[sExtRegState]=TB_ExtStudentRegistration.sExtRegState
                     ,[sIsDel]=TB_ExtStudentRegistration.sIsDel,[sCreateBy]=TB_ExtStudentRegistration.sCreateBy,[sUpdateBy]=TB_ExtStudentRegistration.sUpdateBy,[dCreateDate]=TB_ExtStudentRegistration.dCreateDate,[dUpdateDate]=TB_ExtStudentRegistration.dUpdateDate,[iID]=TB_ExtStudentRegistration.iID,[sIP]=TB_ExtStudentRegistration.sIP,[sNote]=TB_ExtStudentRegistration.sNote,[sActiveName]=TB_ExtActive.sActiveName   FROM TB_ExtStudentRegistration  JOIN TB_ExtStudentInfo  ON TB_ExtStudentRegistration.iID=TB_ExtStudentInfo.iID 
                     JOIN SkyStudentPart  ON TB_ExtStudentRegistration.iID=SkyStudentPart.iID 
                     JOIN SkySignupD  ON TB_ExtStudentRegistration.iID=SkySignupD.iID 
                     JOIN SkySignup  ON TB_ExtStudentRegistration.iID=SkySignup.iID 
                     JOIN SkyStudentOtherBBS  ON TB_ExtStudentRegistration.iID=SkyStudentOtherBBS.iID 
                     JOIN TB_ExtActive  ON TB_ExtStudentRegistration.iID=TB_ExtActive.iID 
                     JOIN SkyDepartment  ON TB_ExtActive.sSkyDID=SkyDepartment.sSkyDID  ) t WHERE 1=1   ";

            // Uses the same joined statement and the same first ten filters as GetList. It has no
            // dCreateDate or iID filter and adds exact matches on sIsDel, sIP and sCreateBy. A
            // change to a shared filter has to be made in both methods.
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += "and sUserID='" + SqlText(entity.sUserID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += " And sUserName Like '%" + SqlText(entity.sUserName) + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sSInd))
            {
                sSearch += " And sSInd Like '%" + SqlText(entity.sSInd) + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += "and sSkyDID like '%" + SqlText(entity.sSkyDID) + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                sSearch += "and sSkyPID like '%" + SqlText(entity.sSkyPID) + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += "and sSkyCID like '%" + SqlText(entity.sSkyCID) + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sSJType))
            {
                sSearch += "and sSJType='" + SqlText(entity.sSJType) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sSIsOutMoney))
            {
                sSearch += "and sSIsOutMoney='" + SqlText(entity.sSIsOutMoney) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sExtRegState))
            {
                sSearch += "and sExtRegState='" + SqlText(entity.sExtRegState) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sWFState))
            {
                sSearch += "and sWFState='" + SqlText(entity.sWFState) + "'";
            }
            // sIsDel is compared as text. When it is empty, rows of every deletion state are
            // returned.
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                sSearch += "and sIsDel='" + SqlText(entity.sIsDel) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sIP))
            {
                sSearch += "and sIP='" + SqlText(entity.sIP) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += "and sCreateBy='" + SqlText(entity.sCreateBy) + "' ";
            }

            // SkySortInit must run before OrderClause here too, for the same reason as in GetList.
            SkySortInit(ref pPage);
            sSearch = this.sSearch + OrderClause(pPage);

            sSQL += sSearch;
            pPage.sSQL = sSQL;

            // The ordered statement is paged by res.PaginationPage, and its status is the return
            // value.
            res = this.res.PaginationPage(sSQL, ref pPage);
            return res;
        }


        /// <summary>
        /// 企业汇总分页
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListSum(TB_ExtStudentRegistration entity, ref FrameWork.PaginationPage pPage)
        {
            int res = 0;
            sSearch = "";

            // This projection adds the company name through SkyDepartment.sSkyCID and the platform
            // type name through SkyCompany.sPlType. Because these are inner joins, a registration
            // whose department has no company, or whose company has no platform type, is left out.
            sSQL = @"select * from ( SELECT sSkyCID=SkySignupD.sSkyCID,sSkyDID=TB_ExtActive.sSkyDID,sSkyCName=SkyCompany.sSkyCName,[dRegDate]=TB_ExtStudentInfo.dRegDate,[sSkyDepartment]=SkyDepartment.sSkyDepartment,[sSkyCollage]=SkySignupD.sSkyCollage,[sSkyClass]=SkySignupD.sSkyClass,[sUserID]=TB_ExtStudentRegistration.sUserID,[sSNum]=SkySignupD.sSNum,[sUserName]=TB_ExtStudentRegistration.sUserName,[sSInd]=SkySignupD.sSInd,[sPlTypeName]=TB_ExtPlatformType.sPlTypeName,[sQinDate]=TB_ExtStudentRegistration.sQinDate,[sQoutDate]=TB_ExtStudentRegistration.sQoutDate,[iIsUpSW]=TB_ExtActive.iIsUpSW,[sExtRegState]=TB_ExtStudentRegistration.sExtRegState,[dCreateDate]=TB_ExtStudentRegistration.dCreateDate,[dAuditor]=TB_ExtStudentRegistration.dAuditor,[sSRSignTea]=TB_ExtStudentRegistration.sSRSignTea,[sSRJobTea]=TB_ExtStudentRegistration.sSRJobTea,[sRAJobDep]=TB_ExtStudentRegistration.sRAJobDep,TB_ExtStudentRegistration.iID  
                   FROM TB_ExtStudentRegistration  JOIN TB_ExtStudentInfo  ON TB_ExtStudentRegistration.iID=TB_ExtStudentInfo.iID   
                   JOIN SkySignupD  ON TB_ExtStudentRegistration.iID=SkySignupD.iID    
                   JOIN SkyStudentOtherBBS  ON TB_ExtStudentRegistration.iID=SkyStudentOtherBBS.iID    
                   JOIN TB_ExtActive  ON TB_ExtStudentRegistration.iID=TB_ExtActive.iID  
                   JOIN SkyDepartment  ON TB_ExtActive.sSkyDID=SkyDepartment.sSkyDID    
                   JOIN SkyCompany ON SkyDepartment.sSkyCID=SkyCompany.sSkyCID   
                   JOIN TB_ExtPlatformType  ON SkyCompany.sPlType=TB_ExtPlatformType.sPlType) t WHERE 1=1 ";


            if (!string.IsNullOrEmpty(entity.dCreateDate))
            {
                // This is a plain text replacement of each literal @dCreateDate token in the
                // statement text, not a bound parameter. The escaped value is written straight
                // into the SQL.
                sSQL = sSQL.Replace("@dCreateDate", SqlText(entity.dCreateDate));
            }
            if (!string.IsNullOrEmpty(entity.iID))
            {
                // Same text replacement, for any @iID token.
                sSQL = sSQL.Replace("@iID", SqlText(entity.iID));
            }           
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                // Here sSkyDID is a substring match. GetListSumfessional and GetListSumClass match
                // it exactly.
                sSearch += "and sSkyDID like '%" + SqlText(entity.sSkyDID) + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                // sIsDel is an exact text match; leaving it empty keeps rows of every deletion
                // state.
                sSearch += "and sIsDel='" + SqlText(entity.sIsDel) + "' ";
            }

            SkySortInit(ref pPage);
            // The sort is prepared and checked the same way as in the paged list methods, even
            // though this result is not paged.
            sSearch = this.sSearch + OrderClause(pPage);

            sSQL += sSearch;
            pPage.sSQL = sSQL;

            System.Data.DataTable dt = new System.Data.DataTable();
            // The whole ordered result is read in one call with no paging. pPage.dt receives every
            // matching row, and no other page field is set here apart from sSQL.
            this.res.ExecuteSQL(sSQL, ref dt);
            pPage.dt = dt;
            // The method returns 0 after the query; the result of ExecuteSQL is not consulted.
            res = 0;

            return res;
        }


        /// <summary>
        /// 根据iID查询学生注册信息
        /// </summary>
        public DataTable GetStudentRegistrationByID(string id)
        {
            // top 1 is SQL Server syntax. iID is compared with the escaped id as a quoted string.
            // At most one row comes back, and an unknown id gives an empty table.
            sSQL = @"select top 1 * from TB_ExtStudentRegistration where iID='" + SqlText(id) + "' ";

            DataTable dt = new DataTable();
            // The table is filled by reference through the data object and returned as is, with no
            // entity mapping.
            this.res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }


        /// <summary>
        /// 学生报名详细（按用户编号，导出报名表用）
        /// </summary>
        public DataTable GetStudentDetailByIDGY(string sUserID)
        {
            DataTable dt = new DataTable();
            // Unlike the other lookups, sUserID is sent as a bound SqlParameter through the
            // inherited ExecuteSQL instead of being placed in the text, so its value needs no
            // quote escaping.
            ExecuteSQL("select top 1 * from TB_ExtStudentRegistration where sUserID=@sUserID",
                new DbParameter[] { new System.Data.SqlClient.SqlParameter("@sUserID", sUserID) }, ref dt);
            return dt;
        }

        /// <summary>
        /// Reads profile fields from SkyStudentInfo for one user. Several columns pass through
        /// dbo.fun_GetDictionaryName before they are returned.
        /// </summary>
        public DataTable GetStudentDetailByID(string sUserID)
        {
            // Both joins are LEFT JOINs, so a student with no education or project rows still
            // yields one row. A student with two rows of each yields four rows, one per
            // combination.
            sSQL = @"SELECT UserName,Ind,dbo.fun_GetDictionaryName(UserSex,'','1')UserSex,MyPhoto,dbo.fun_GetDictionaryName(SchoolSys,'','1')SchoolSys,dbo.fun_GetDictionaryName(EnrolYear,'','1')EnrolYear,dbo.fun_GetDictionaryName(SchoolSys,'','1')SchoolSys,Phone,Mail FROM SkyStudentInfo
                     LEFT JOIN SkyStudentEduExp ON SkyStudentInfo.UserID = SkyStudentEduExp.UserID
                     LEFT JOIN SkyStudentProjExp ON SkyStudentInfo.UserID = SkyStudentProjExp.UserID
                     WHERE SkyStudentInfo.UserID='" + SqlText(sUserID) + "' ";

            DataTable dt = new DataTable();
            // This query goes through res.ExecuteSQL with the escaped id in the text, not through
            // the parameterised base call used just above.
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// 专业推荐分页
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListSumfessional(TB_ExtStudentRegistration entity, ref FrameWork.PaginationPage pPage)
        {
            int res = 0;
            sSearch = "";

            // Same joins as GetListSum, with sSkyPID also exposed so that it can be filtered
            // below. Registrations lacking a company or platform type row are left out in the same
            // way.
            sSQL = @"select* from (SELECT sSkyCID=SkySignupD.sSkyCID,sSkyDID = TB_ExtActive.sSkyDID,sSkyPID=SkySignupD.sSkyPID,sSkyCName=SkyCompany.sSkyCName,[dRegDate]=TB_ExtStudentInfo.dRegDate,[sSkyDepartment]=SkyDepartment.sSkyDepartment,[sSkyCollage]=SkySignupD.sSkyCollage,[sSkyClass]=SkySignupD.sSkyClass,[sUserID]=TB_ExtStudentRegistration.sUserID,[sSNum]=SkySignupD.sSNum,[sUserName]=TB_ExtStudentRegistration.sUserName,[sSInd]=SkySignupD.sSInd,[sPlTypeName]=TB_ExtPlatformType.sPlTypeName,[sQinDate]=TB_ExtStudentRegistration.sQinDate,[sQoutDate]=TB_ExtStudentRegistration.sQoutDate,[iIsUpSW]=TB_ExtActive.iIsUpSW,[sExtRegState]=TB_ExtStudentRegistration.sExtRegState,[dCreateDate]=TB_ExtStudentRegistration.dCreateDate,[dAuditor]=TB_ExtStudentRegistration.dAuditor,[sSRSignTea]=TB_ExtStudentRegistration.sSRSignTea,[sSRJobTea]=TB_ExtStudentRegistration.sSRJobTea,[sRAJobDep]=TB_ExtStudentRegistration.sRAJobDep,TB_ExtStudentRegistration.iID 
                   FROM TB_ExtStudentRegistration  JOIN TB_ExtStudentInfo  ON TB_ExtStudentRegistration.iID=TB_ExtStudentInfo.iID   
                   JOIN SkySignupD  ON TB_ExtStudentRegistration.iID=SkySignupD.iID    
                   JOIN SkyStudentOtherBBS  ON TB_ExtStudentRegistration.iID=SkyStudentOtherBBS.iID    
                   JOIN TB_ExtActive  ON TB_ExtStudentRegistration.iID=TB_ExtActive.iID  
                   JOIN SkyDepartment  ON TB_ExtActive.sSkyDID=SkyDepartment.sSkyDID    
                   JOIN SkyCompany ON SkyDepartment.sSkyCID=SkyCompany.sSkyCID   
                   JOIN TB_ExtPlatformType  ON SkyCompany.sPlType=TB_ExtPlatformType.sPlType) t WHERE 1=1 ";


            if (!string.IsNullOrEmpty(entity.dCreateDate))
            {
                // Text replacement of any @dCreateDate token, as in GetListSum; no parameter is
                // bound.
                sSQL = sSQL.Replace("@dCreateDate", SqlText(entity.dCreateDate));
            }
            if (!string.IsNullOrEmpty(entity.iID))
            {
                sSQL = sSQL.Replace("@iID", SqlText(entity.iID));
            }            
            // sSkyDID is an exact match in this method, while sSkyPID below is a substring match.
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += "and sSkyDID='" + SqlText(entity.sSkyDID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                sSearch += "and sSkyPID like '%" + SqlText(entity.sSkyPID) + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                sSearch += "and sIsDel='" + SqlText(entity.sIsDel) + "' ";
            }

            SkySortInit(ref pPage);
            // The order clause is appended after all filters. An unfit sort key throws before the
            // query runs.
            sSearch = this.sSearch + OrderClause(pPage);

            sSQL += sSearch;
            pPage.sSQL = sSQL;


            System.Data.DataTable dt = new System.Data.DataTable();
            // The full ordered result goes into pPage.dt in one read, with no paging.
            this.res.ExecuteSQL(sSQL, ref dt);
            pPage.dt = dt;
            // Returns 0 after the query, as GetListSum does.
            res = 0;

            return res;
        }

        /// <summary>
        /// 班级汇总分页
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListSumClass(TB_ExtStudentRegistration entity, ref FrameWork.PaginationPage pPage)
        {
            int res = 0;
            sSearch = "";

            // Same joins as the other summaries. Besides the aliased sSkyDID and sSkyCID, the
            // select list also names SkyDepartment.sSkyDID and SkySignupD.sSkyCID directly.
            sSQL = @"  select * from (SELECT sSkyCID=SkySignupD.sSkyCID,sSkyDID = TB_ExtActive.sSkyDID,sSkyCName=SkyCompany.sSkyCName,[dRegDate]=TB_ExtStudentInfo.dRegDate,[sSkyDepartment]=SkyDepartment.sSkyDepartment,[sUserID]=TB_ExtStudentRegistration.sUserID,[sSNum]=SkySignupD.sSNum,[sUserName]=TB_ExtStudentRegistration.sUserName,[sSInd]=SkySignupD.sSInd,[sPlTypeName]=TB_ExtPlatformType.sPlTypeName,[sQinDate]=TB_ExtStudentRegistration.sQinDate,[sQoutDate]=TB_ExtStudentRegistration.sQoutDate,[iIsUpSW]=TB_ExtActive.iIsUpSW,[sExtRegState]=TB_ExtStudentRegistration.sExtRegState,[dCreateDate]=TB_ExtStudentRegistration.dCreateDate,[dAuditor]=TB_ExtStudentRegistration.dAuditor,[sSRSignTea]=TB_ExtStudentRegistration.sSRSignTea,[sSRJobTea]=TB_ExtStudentRegistration.sSRJobTea,[sRAJobDep]=TB_ExtStudentRegistration.sRAJobDep,TB_ExtStudentRegistration.iID,SkyDepartment.sSkyDID,SkySignupD.sSkyCID
                   FROM TB_ExtStudentRegistration  JOIN TB_ExtStudentInfo  ON TB_ExtStudentRegistration.iID=TB_ExtStudentInfo.iID   
                   JOIN SkySignupD  ON TB_ExtStudentRegistration.iID=SkySignupD.iID    
                   JOIN SkyStudentOtherBBS  ON TB_ExtStudentRegistration.iID=SkyStudentOtherBBS.iID    
                   JOIN TB_ExtActive  ON TB_ExtStudentRegistration.iID=TB_ExtActive.iID  
                   JOIN SkyDepartment  ON TB_ExtActive.sSkyDID=SkyDepartment.sSkyDID    
                   JOIN SkyCompany ON SkyDepartment.sSkyCID=SkyCompany.sSkyCID   
                   JOIN TB_ExtPlatformType  ON SkyCompany.sPlType=TB_ExtPlatformType.sPlType) t WHERE 1=1 ";


            if (!string.IsNullOrEmpty(entity.dCreateDate))
            {
                sSQL = sSQL.Replace("@dCreateDate", SqlText(entity.dCreateDate));
            }
            if (!string.IsNullOrEmpty(entity.iID))
            {
                sSQL = sSQL.Replace("@iID", SqlText(entity.iID));
            }            
            // Exact department match, followed by a substring match on sSkyCID.
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += "and sSkyDID='" + SqlText(entity.sSkyDID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += "and sSkyCID like '%" + SqlText(entity.sSkyCID) + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                // sIsDel is an exact text match, as in the other summary methods.
                sSearch += "and sIsDel='" + SqlText(entity.sIsDel) + "'";
            }

            SkySortInit(ref pPage);
            // SkySortInit prepares the page before OrderClause reads its sort key and direction.
            sSearch = this.sSearch + OrderClause(pPage);

            sSQL += sSearch;
            pPage.sSQL = sSQL;

            System.Data.DataTable dt = new System.Data.DataTable();
            this.res.ExecuteSQL(sSQL, ref dt);
            // Every matching row is placed in pPage.dt, and the method then returns 0.
            pPage.dt = dt;
            res = 0;

            return res;
        }
    }



}
