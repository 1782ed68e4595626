/*
 * Builds SQL Server query text for records in the TB_ExtChangeState table and hands it to the
 * shared res object, which runs it and maps rows to entities or result pages. The list methods
 * follow one pattern: start sSQL with a ROW_NUMBER projection, add optional filters to sSearch for
 * each non-empty entity property, append an order by, store the final text on pPage.sSQL and pass
 * both to res.PaginationPage. String values go into quoted literals after SqlEscape doubles their
 * quotes, while numeric IDs are concatenated directly. sSQL and sSearch are instance fields that
 * every call overwrites, so one instance should not build two queries at the same time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Us.Entity;
using Us.Entity.Extend.GX;
using Us.FrameWork;

namespace Us.BLL.Extend.extgx
{
    /// <summary>
    /// 接口服务实现
    /// </summary>
	public class TB_ExtChangeStateService : BaseService, IService<TB_ExtChangeState>
    {

    
        #region IService<TB_ExtChangeState>  成员

        /// <summary>
        /// 分页设置
        /// </summary> 
        /// <param name="entity">实体</param>
        /// <param name="pPage">分页</param>
        public int GetList(TB_ExtChangeState entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            // Row numbers follow ascending iID, but the final clause sorts by iID descending, so
            // the newest rows come first while each keeps its ascending row number.
            sSQL = "SELECT ROW_NUMBER() OVER(ORDER BY iID) AS SkylineRow,";
            sSQL += SkyField.TB_ExtChangeState_Array;
            // The appended text opens with a closing parenthesis and the alias cc, so the field
            // list placed before it must leave one parenthesis open or the statement will not
            // parse.
            sSQL += ")cc from " + SkyTable.TB_ExtChangeState + " where 1=1 ";
            // sSearch is cleared here because the field keeps its value from the previous call.
            sSearch = "";

            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += " and sUserID like '%" + SqlEscape(entity.sUserID) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += " and sUserName like '%" + SqlEscape(entity.sUserName) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCAType))
            {
                sSearch += " and sCAType like '%" + SqlEscape(entity.sCAType) + "%'";
            }
            // Workflow state is an exact match, unlike the partial matches on user and type above.
            if (!string.IsNullOrEmpty(entity.sWFState))
            {
                sSearch += " and sWFState='" + SqlEscape(entity.sWFState) + "'";
            }

            // The column holds a comma-separated list, and wrapping it in commas matches whole
            // items only: for a column value "3,12,5" and input 12, ",3,12,5," is like "%,12,%"
            // and matches, while input 1 does not. Any input that contains "-" adds no filter at
            // all.
            if (!string.IsNullOrEmpty(entity.sSkyDID) && entity.sSkyDID.IndexOf("-") < 0)
            {
                sSearch += " and (','+sSkyDID+',' like '%," + SqlEscape(entity.sSkyDID) + ",%' or ','+sSkyDID+',' like '" + SqlEscape(entity.sSkyDID) + ",%')";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID) && entity.sSkyPID.IndexOf("-") < 0)
            {
                sSearch += " and (','+sSkyPID+',' like '%," + SqlEscape(entity.sSkyPID) + ",%' or ','+sSkyPID+',' like '" + SqlEscape(entity.sSkyPID) + ",%')";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID) && entity.sSkyCID.IndexOf("-") < 0)
            {
                sSearch += " and (','+sSkyCID+',' like '%," + SqlEscape(entity.sSkyCID) + ",%' or ','+sSkyCID+',' like '" + SqlEscape(entity.sSkyCID) + ",%')";
            }
            if (!string.IsNullOrEmpty(entity.sSkyAID) && entity.sSkyAID.IndexOf("-") < 0)
            {
                sSearch += " and (','+sSkyAID+',' like '%," + SqlEscape(entity.sSkyAID) + ",%' or ','+sSkyAID+',' like '" + SqlEscape(entity.sSkyAID) + ",%')";
            }

            if (!string.IsNullOrEmpty(entity.sBnumber))
            {
                sSearch += " and sBnumber like '%" + SqlEscape(entity.sBnumber) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sSState))
            {
                sSearch += " and sSState='" + SqlEscape(entity.sSState) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += " and sCreateBy='" + SqlEscape(entity.sCreateBy) + "'";
            }
            // The order by is added only after every filter, so it always closes the statement.
            sSearch += " order by iID desc";
            sSQL += sSearch;

            // The page object carries the exact SQL it was built from, and res.PaginationPage
            // fills pPage through the ref and returns the value this method passes back.
            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);

            return iReturn;

        }

        public TB_ExtChangeState GetEntityByEntity(TB_ExtChangeState entity)
        {
            return (TB_ExtChangeState)res.GetEntityByEntity(entity);
        }

        public TB_ExtChangeState GetEntityByEntitySQL(TB_ExtChangeState entity)
        {
            // Looks up one row by iID. The value is concatenated without quotes, so it must be
            // numeric text.
            sSQL = "SELECT " + SkyField.TB_ExtChangeState + " FROM " + SkyTable.TB_ExtChangeState + " where iID=" + entity.iID;
            return (TB_ExtChangeState)res.GetEntityByEntity(entity, sSQL);
        }
        /// <summary>
        /// 个人查询
        /// </summary>
        public TB_ExtChangeState GetEntityByEntitySQL(TB_ExtChangeState entity, ref DataTable dt)
        {
            // Dates are returned as text through SQL Server convert styles: 23 gives yyyy-mm-dd,
            // 24 gives hh:mi:ss and 20 gives yyyy-mm-dd hh:mi:ss, each once for the create date
            // and once for the update date.
            sSQL = "SELECT a.iID,a.sUserID,a.sUserIP,a.sUserName,a.sNation,a.sSex,a.sUserBirth,a.sCID,a.sUserTitle,a.sUserTitleBirth,a.sUserTitleLevel,a.sUserImg,a.sUserOrg,a.sUserDepartment,a.sUserMobile,a.sUserTel,a.sUserFax,a.sUserEmail,a.sUserHome,a.sUserHomeCode,a.sUserHomeAddress,a.sUserPostAdd,a.sUserPostCode,a.sUserHightSchool,a.sUserHightSchoolCode,a.sUserHightSchoolAddress,a.sUserHightSType,a.sUserCollege,a.sUserCollegeCode,a.sUserCollegeAddress,a.sUserCollegeIType,a.sUserUniversity,a.sUserUniversityCode,a.sUserUniversityAddress,a.sDegree,a.sSpeciality,a.sCAType,a.iCAID,a.sNotes,a.sMsg,a.sInterval,a.sWFInstance,a.sWFName,a.sWFState,a.sSkyDID,a.sSkyPID,a.sSkyCID,a.sSkyAID,a.sBnumber,a.sSNumber,a.sSState,a.sSType,a.sSgType,a.sSPType,a.dtBirthCompany,a.dtBaccalaureate,a.dtMaster,a.dtDoctor,a.sCreateBy,convert(varchar(10),a.dCreateDate,23) as dCreateDate,convert(varchar(20),a.dCreateDate,24) as dCreateTime,convert(varchar(19),a.dCreateDate,20) as dCreateDateTime,a.sUpdateBy,convert(varchar(10),a.dUpdateDate,23) as dUpdateDate, convert(varchar(20),a.dUpdateDate,24) as dUpdateTime,convert(varchar(19),a.dUpdateDate,20) as dUpdateDateTime,a.sField1,a.sField2,a.sField3,a.sField4,a.sField5,a.sField6,a.sField7,a.sField8,a.sField9,a.sField10";
            sSQL += " FROM " + SkyTable.TB_ExtChangeState + " a where a.sUserID='" + SqlEscape(entity.sUserID) + "'";
            // The same query runs twice: here it fills the caller's table with every row for the
            // user, and on the next line it maps one entity from it.
            res.ExecuteSQL(sSQL, ref dt);
            return (TB_ExtChangeState)res.GetEntityByEntity(entity, sSQL);
        }

        public int AddByEntity(TB_ExtChangeState entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(TB_ExtChangeState entity)
        {
            return res.UpdateByEntity(entity);
        }

        #endregion



        /// <summary>
        /// 分页设置
        /// </summary> 
        /// <param name="entity">实体</param>
        /// <param name="pPage">分页</param>
        public int GetList(Us.Entity.Extend.GX.SkyStudent entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSQL = "SELECT ROW_NUMBER() OVER(ORDER BY a.iID) AS SkylineRow,";
            sSQL += SkyField.SkyStudent;
            // Only rows whose sCAType equals one of the two literal values are listed, and no
            // other filter is added before the order by.
            sSQL += " FROM " + SkyTable.TB_ExtChangeState + " a where (a.sCAType='学生证' or a.sCAType='毕业证')";
            sSearch = "";


            sSearch += " order by iID desc";
            sSQL += sSearch;

            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);

            return iReturn;

        }



        /// <summary>
        /// 分页设置
        /// </summary> 
        /// <param name="entity">实体</param>
        /// <param name="pPage">分页</param>
        public int GetListWorkFlow(TB_ExtChangeState entity, ref PaginationPage pPage)
        {
            int iReturn = 0;
            // Unlike GetList, columns carry the alias a because the query joins other tables.
            sSQL = "SELECT ROW_NUMBER() OVER(ORDER BY a.iID) AS SkylineRow,";
            sSQL += SkyField.TB_ExtChangeState_Array_wf;
            // Inner joins keep only change-state rows whose sUserID exists in both SkyUser and
            // TB_Student.
            sSQL += ")cc from " + SkyTable.TB_ExtChangeState + " a inner join " + SkyTable.SkyUser + " b on a.sUserID=b.sUserID inner join " + SkyTable.TB_Student + " c on c.sUserID=b.sUserID where 1=1 ";
            sSearch = "";


            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += " and a.sUserID like '%" + SqlEscape(entity.sUserID) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += " and a.sUserName like '%" + SqlEscape(entity.sUserName) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sCAType))
            {
                sSearch += " and a.sCAType like '%" + SqlEscape(entity.sCAType) + "%'";
            }

            if (!string.IsNullOrEmpty(entity.sBnumber))
            {
                sSearch += " and sBnumber like '%" + SqlEscape(entity.sBnumber) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sSkyDID) && entity.sSkyDID.IndexOf("-") < 0)
            {
                sSearch += " and (','+a.sSkyDID+',' like '%," + SqlEscape(entity.sSkyDID) + ",%' or ','+a.sSkyDID+',' like '" + SqlEscape(entity.sSkyDID) + ",%')";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID) && entity.sSkyPID.IndexOf("-") < 0)
            {
                sSearch += " and (','+a.sSkyPID+',' like '%," + SqlEscape(entity.sSkyPID) + ",%' or ','+a.sSkyPID+',' like '" + SqlEscape(entity.sSkyPID) + ",%')";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID) && entity.sSkyCID.IndexOf("-") < 0)
            {
                sSearch += " and (','+a.sSkyCID+',' like '%," + SqlEscape(entity.sSkyCID) + ",%' or ','+a.sSkyCID+',' like '" + SqlEscape(entity.sSkyCID) + ",%')";
            }
            if (!string.IsNullOrEmpty(entity.sSkyAID) && entity.sSkyAID.IndexOf("-") < 0)
            {
                sSearch += " and (','+sSkyAID+',' like '%," + SqlEscape(entity.sSkyAID) + ",%' or ','+sSkyAID+',' like '" + SqlEscape(entity.sSkyAID) + ",%')";
            }

            // Workflow instance, creator and updater are exact matches against the a-table
            // columns.
            if (!string.IsNullOrEmpty(entity.sWFInstance))
            {
                sSearch += " and a.sWFInstance='" + SqlEscape(entity.sWFInstance) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += " and a.sCreateBy='" + SqlEscape(entity.sCreateBy) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sUpdateBy))
            {
                sSearch += " and a.sUpdateBy='" + SqlEscape(entity.sUpdateBy) + "'";
            }

            sSearch += " order by iID desc";
            sSQL += sSearch;

            pPage.sSQL = sSQL;
            iReturn = res.PaginationPage(sSQL, ref pPage);

            return iReturn;

        }

        public DataTable GetDataList(string sID)
        {
            DataTable dt = new DataTable();
            long lID;
            // If sID does not parse, lID stays 0 and the query looks for iID 0. Because a long is
            // concatenated, the text contains only digits and an optional sign.
            long.TryParse(sID, out lID);
            sSQL = "select iID,sUserID,sUserName,sCAType,sCASkyName,sMsg,sCADate,sNumber from TB_ExtChangeState where  iID=" + lID;
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }

        private static string SqlEscape(string sValue)
        {
            // Doubling single quotes lets the value sit inside a single-quoted SQL literal, for
            // example O'Neil becomes O''Neil. A null input returns null.
            return sValue == null ? null : sValue.Replace("'", "''");
        }
            
    }
}
