/*
 * Page base class for the daily-work pages that reads personal summaries, a user's profile and the
 * user's rankings through res.ExecuteSQL. Queries are built by replacing #name# placeholders in
 * SQL text with values escaped by UsSqlEscape. Calls that go through an outer execute('...') need
 * the nested escape. UsGetSort fills one WorkDailySort by running the group ranking and then the
 * post ranking. UsToolsInitEvaluationDetailChart turns a stored value list into an integer IN list
 * for the evaluation-option query.
 */
using System;
using System.Data;
using Us.Entity;


namespace LanviRen.admin.workdaily
{
    public class PageWorkdaily : BasePageV5
    {
        /// <summary>
        /// 获取个人工作总结
        /// </summary>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        public DataTable UsGetUserPJDetail(String sUserID, string sDateID)
        {
            // The procedure call is wrapped in execute('...'), so quotes are escaped twice. A user
            // ID O'Neil becomes O''''Neil, the outer literal yields O''Neil, and the inner exec
            // receives O'Neil.
            sSQL = @"execute ('exec UsPA_LessonSumByDate ''#sUserID#'',''#sDateID#''')";
            sSQL = sSQL.Replace("#sUserID#", UsSqlEscape(sUserID, true)).Replace("#sDateID#", UsSqlEscape(sDateID, true));
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
        public DataTable UsGetUserPJDetailV2(String sUserIDList, string sDateID)
        {
            // Plain exec without the wrapper, so single quote-doubling suffices. The whole ID list
            // is passed as one string argument.
            sSQL = @"exec UsPA_LessonSumByDate '#sUserID#','#sDateID#'";
            sSQL = sSQL.Replace("#sUserID#", UsSqlEscape(sUserIDList, false)).Replace("#sDateID#", UsSqlEscape(sDateID, false));
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// 用户信息
        /// </summary>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        public TB_UserInfo UsGetUserInfo(String sUserID)
        {
            // This method cleans input with UsToolsBadChar2015 rather than UsSqlEscape.
            sUserID = res.UsToolsBadChar2015(sUserID);
            sSQL = @" select   a.sUserID,a.sUserName,a.sUserGroup as sUserDepartmentID,'' as sUserPost,'' as sUserPostID,a.dUserBirth,a.sUserToday,a.sUserTell,a.sUserMobile,a.sUserKH
                        ,a.sUserWeiXin,a.sUserQQ,a.iMemberSex,a.iMemberRect,a.iUserEmail,b.sName as sPMemberRect,a.sUserSfz,a.iOut,a.sRoleID,a.iUserView,a.iCloudSaveSize,a.iCloudUpload,a.sUserMac,a.iStatus 
                        ,c.sPUserName,d.name as sPUserDepartmentID,d.name as sPUserDepartment,getdate() as dCreateDate
                        from   TB_UserInfo a
                        left join View_TokenMemberClass5 b on b.iMemberClass5=a.iMemberRect
                        left join TB_UserInfoP c on c.sPUserID=a.sDeptNoID
                        left join View_TokenStudentClass1 d on d.id=a.sUserGroup
                        where a.sUserID='#sUserID#'";
            sSQL = sSQL.Replace("#sUserID#", sUserID);
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);

            TB_UserInfo mTB_UserInfo = new TB_UserInfo();
            // With no matching row, the returned entity is a fresh empty TB_UserInfo, not null.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                mTB_UserInfo = (TB_UserInfo)res.DataRowToEntity(dr, mTB_UserInfo);

                // These joined columns are copied by hand after DataRowToEntity maps the rest of
                // the row.
                mTB_UserInfo.sPUserName = Us.BLL.tools.UsExten.UsIsDBNull(dr["sPUserName"]);
                mTB_UserInfo.sPUserDepartmentID = Us.BLL.tools.UsExten.UsIsDBNull(dr["sPUserDepartmentID"]);
                mTB_UserInfo.sPUserDepartment = Us.BLL.tools.UsExten.UsIsDBNull(dr["sPUserDepartment"]);
                // The query's getdate() value is replaced by the current server time, written as
                // year/month/day with Chinese unit characters and no leading zeros.
                mTB_UserInfo.dCreateDate = DateTime.Now.ToString("yyyy年M月d日");
            }
            return mTB_UserInfo;

        }


        public WorkDailySort UsGetSort(TB_UserInfo entity, string sDateID) //获取研究所排名、获取部门排名
        {
            WorkDailySort sort = new WorkDailySort();
            // The group ranking runs first, and the post ranking then adds its fields to the same
            // sort object.
            UsGerRankUserGroup(entity, sDateID, ref sort);
            UsGerRankUserPost(entity, sDateID, ref sort);
            return sort;
        }
        public void UsGerRankUserGroup(TB_UserInfo entity, string sDateID, ref WorkDailySort sort)
        {
            //所内排名

            sSQL = @" execute ('exec UsP_TeacherJudgeSort ''#sDate#'',''#sDateDepart#'',''#sDepart#'',''#sPostID#'',1')";
            sSQL = sSQL.Replace("#sDate#", UsSqlEscape(sDateID, true)).Replace("#sDateDepart#", UsSqlEscape(entity.sUserGroup, true));
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);

            //需要获取这个人，在排名中的数据
            if (dt.Rows.Count > 0)
            {
                // The total for the ranking is the number of rows the procedure returns.
                sort.departsortall = dt.Rows.Count;
                DataRow[] drrRows = dt.Select("sUserID = '" + entity.sUserID + "'");
                if (drrRows.Length > 0)
                {
                    sort.departsort = Convert.ToInt32(Us.BLL.tools.UsExten.UsIsDBNull(drrRows[0]["sSort"]));
                    sort.pjf = (float)Convert.ToDecimal(Us.BLL.tools.UsExten.UsIsDBNull(drrRows[0]["decTotal"]));
                    // zzf adds the pjf just read to jcf, which this class never sets.
                    sort.zzf = sort.jcf + sort.pjf;
                }
            }


        }
        public void UsGerRankUserPost(TB_UserInfo entity, string sDateID, ref WorkDailySort sort)
        {
            //岗位内排名
            sSQL = @" execute ('exec UsP_TeacherJudgeSort ''#sDate#'',''#sDateDepart#'',''#sDepart#'',''#sPostID#'',3')";
            // Mode 3 also narrows the ranking by the user's sPostID.
            sSQL = sSQL.Replace("#sDate#", UsSqlEscape(sDateID, true)).Replace("#sDateDepart#", UsSqlEscape(entity.sUserGroup, true)).Replace("#sPostID#", UsSqlEscape(entity.sPostID, true));
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);

            if (dt.Rows.Count > 0)
            {
                sort.postsortall = dt.Rows.Count;
                DataRow[] drrRows = dt.Select("sUserID = '" + entity.sUserID + "'");
                if (drrRows.Length > 0)
                {
                    sort.postsort = Convert.ToInt32(Us.BLL.tools.UsExten.UsIsDBNull(drrRows[0]["sSort"]));
                }
            }
        }

        public DataTable UsToolsInitEvaluationDetailChart(String sPostID)
        {
            //数据源取 评价选项id，但结果需要得到评价选项值，在评语中查找，然后根据评语树形集合显示
            // 以统计图的方式，在选项中排列，通过显示2级数据得到结果，有占比信息

            string strsql = " select sValues from TB_InfoSetGroup where iStatus=1 and iPId=0  and iID<> -2  and sPostID like '%,#sPostID#,%' ";
            strsql = strsql.Replace("#sPostID#", UsSqlEscape(sPostID, false));
            string sValues = res.ExecuteSQLScalar(strsql);
            sValues = Us.BLL.tools.UsExten.UsSplitIn(sValues);

            strsql = " select iID,sName,iPID,sPostID from TB_InfoSetGroup where iStatus=1  and "
                      + " iPID in (0" + UsIdList(sValues) + ") ";
            DataTable dtResult = new DataTable();
            res.ExecuteSQL(strsql, ref dtResult);
            return dtResult;
        }

        /// <summary>
        /// Keeps only tokens that parse as integers and returns them with a leading comma. For
        /// example, "'3', '7',x" gives ",3,7", while null or no valid token gives "".
        /// </summary>
        private static string UsIdList(string sValues)
        {
            System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
            foreach (string s in (sValues ?? "").Split(','))
            {
                int id;
                // Whitespace, then quotes, then whitespace again are trimmed, so " '12' " parses.
                // Re-formatting the parsed value normalizes "007" to "7".
                if (int.TryParse(s.Trim().Trim('\'').Trim(), out id))
                    ids.Add(id.ToString());
            }
            return ids.Count > 0 ? "," + string.Join(",", ids.ToArray()) : "";
        }

        private static string UsSqlEscape(string sValue, bool bNested)
        {
            // Null becomes an empty string. bNested quadruples each quote for SQL run inside
            // execute('...'); otherwise quotes are doubled.
            return (sValue ?? "").Replace("'", bNested ? "''''" : "''");
        }
    }
}
