/*
 * Supports leaving-school review: lists students joined to their review record, lists score rows
 * from two score tables, and updates review and enrolment state. The per-student update methods
 * read the ticked rows of a Repeater through CheckedIDs and run one statement batch per student
 * via res.ExecuteSQL. They then report how many calls returned 0. UpdateSRegistrationZS works on a
 * whole class at once instead, and moves only students whose review state is '1' to enrolment
 * state '2'.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.FrameWork;

namespace Us.BLL.Extend.extxjty
{
    /// <summary>
    /// 学生离校（毕业）审核服务：SkyStudent 与离校审核记录 SkyStudentUndergraduate、成绩 S_SkyStudentResults / SkySubjectScore
    /// </summary>
    public class SkyStudentUndergraduateService : BaseService
    {
        /// <summary>
        /// 离校审核学生列表：sSAdd1 姓名/学号，sSAdd2 审核状态，sSAdd3 审核日期（至），sUserID 学号
        /// </summary>
        public int GetListStudent(S_SkyStudent entity, ref PaginationPage pPage)
        {
            List<DbParameter> para = new List<DbParameter>();
            // The review record is left joined, so students without one still appear, with
            // sSCheckType shown as '0'.
            sSQL = @"select s.iID,s.sUserID,s.sUserName,s.sSkyDID,s.sSkyPID,s.sSkyCID,s.sSState,
                        d.sSkyDName,c.sSkyCName,u.iSCorse,u.iSEnglishCorse,u.iSWCorse,u.iSMakeUpNumber,u.iSAddCorse,
                        u.sSaward,isnull(u.sSCheckType,'0') as sSCheckType,u.sSOprType,u.sSInfo,u.dUpdateDate
                     from SkyStudent s
                     left join SkyStudentUndergraduate u on u.sUserID=s.sUserID
                     left join SkyDepartment d on d.sSkyDID=s.sSkyDID
                     left join SkyClass c on c.sSkyCID=s.sSkyCID
                     where 1=1 ";
            sSearch = "";
            SearchAdd(para, "s.sSkyDID", "=", entity.sSkyDID);
            SearchAdd(para, "s.sSkyPID", "=", entity.sSkyPID);
            SearchAdd(para, "s.sSkyCID", "=", entity.sSkyCID);
            SearchAdd(para, "s.sUserID", "=", entity.sUserID);
            // One parameter checks both name and student number. Input "12" becomes "%12%" and
            // matches either column that contains it.
            if (!string.IsNullOrEmpty(entity.sSAdd1))
            {
                sSearch += " and (s.sUserName like @sName or s.sUserID like @sName)";
                para.Add(new SqlParameter("@sName", "%" + entity.sSAdd1 + "%"));
            }
            // Filtering on the same isnull expression lets a '0' filter also find students who
            // have no review record.
            SearchAdd(para, "isnull(u.sSCheckType,'0')", "=", entity.sSAdd2);
            // A student without a review record has a null dUpdateDate, so this filter, when
            // applied, leaves them out.
            SearchAdd(para, "convert(varchar(10),u.dUpdateDate,120)", "<=", entity.sSAdd3);
            SkySortInit(ref pPage);
            // The sort key is prefixed with s., so pPage.sKeyID must name a SkyStudent column.
            sSearch += " order by s." + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            return PaginationPage(sSQL, para.ToArray(), ref pPage);
        }

        /// <summary>
        /// 学生成绩列表（S_SkyStudentResults）：sIP 为学生状态
        /// </summary>
        public int GetListStudentScore(S_SkyStudentResults entity, ref PaginationPage pPage)
        {
            List<DbParameter> para = new List<DbParameter>();
            sSQL = @"select r.*,s.sUserName,s.sSState from S_SkyStudentResults r
                     left join SkyStudent s on s.sUserID=r.sUserID where 1=1 ";
            sSearch = "";
            // sUserID is matched against both the score row's student number and the student's
            // name from the join.
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += " and (r.sUserID like @sName or s.sUserName like @sName)";
                para.Add(new SqlParameter("@sName", "%" + entity.sUserID + "%"));
            }
            SearchAdd(para, "r.iResultsIsMakeup", "=", entity.iResultsIsMakeup);
            SearchAdd(para, "r.sResultsPS", "like", entity.sResultsPS);
            SearchAdd(para, "r.sResultsZY", "like", entity.sResultsZY);
            SearchAdd(para, "r.sResultsType", "=", entity.sResultsType);
            // sIP carries the student-state filter and is compared with SkyStudent.sSState from
            // the join.
            SearchAdd(para, "s.sSState", "=", entity.sIP);
            SearchAdd(para, "r.sResultsMakeup", "like", entity.sResultsMakeup);
            SkySortInit(ref pPage);
            sSearch += " order by r." + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            return PaginationPage(sSQL, para.ToArray(), ref pPage);
        }

        /// <summary>
        /// 学科成绩查询（SkySubjectScore）：sSkyTeacherDID 是否补考，sSkyTeacherPID 成绩类型，sCLeader 学号，
        /// sSGrade 姓名，sSkyCName 课程名，sSkyPID 学期，iID 记录号，sIP 任课教师
        /// </summary>
        public int GetListStudentScoreList(Us.Entity.Add.SkyClass entity, ref PaginationPage pPage)
        {
            List<DbParameter> para = new List<DbParameter>();
            sSQL = "select SkySubjectScore.* from SkySubjectScore where 1=1 ";
            sSearch = "";
            SearchAdd(para, "iIsMakeUp", "=", entity.sSkyTeacherDID);
            SearchAdd(para, "sResultsType", "=", entity.sSkyTeacherPID);
            SearchAdd(para, "sUserID", "like", entity.sCLeader);
            SearchAdd(para, "sUserName", "like", entity.sSGrade);
            SearchAdd(para, "sCourseName", "like", entity.sSkyCName);
            SearchAdd(para, "sSkyDID", "=", entity.sSkyDID);
            SearchAdd(para, "sSkyCID", "=", entity.sSkyCID);
            SearchAdd(para, "sSkyTID", "=", entity.sSkyPID);
            // iID is cast to text so that it is compared with the string value as text; for
            // example, '42' matches the row whose iID is 42.
            SearchAdd(para, "cast(iID as varchar(20))", "=", entity.iID);
            SearchAdd(para, "sTeacherID", "=", entity.sIP);
            SkySortInit(ref pPage);
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            return PaginationPage(sSQL, para.ToArray(), ref pPage);
        }

        /// <summary>
        /// 选中学生（列表勾选框 chkSkyChoose，ToolTip 为学号）的离校审核状态设为 sCheckType
        /// </summary>
        public string UpdateStateStudent(string sCheckType, Repeater rptInfo)
        {
            int iCount = 0;
            foreach (string sUserID in CheckedIDs(rptInfo))
            {
                // This is update-then-insert in one batch. An existing record gets the new state
                // and date. A student without one gets a new record with iIsDel 0 and both dates
                // set to now. Run twice for the same student, the second run only updates.
                sSQL = @"update SkyStudentUndergraduate set sSCheckType=@sCheckType,dUpdateDate=getdate() where sUserID=@sUserID;
                         insert into SkyStudentUndergraduate (sUserID,sSCheckType,dCreateDate,dUpdateDate,iIsDel)
                         select @sUserID,@sCheckType,getdate(),getdate(),0 where not exists (select 1 from SkyStudentUndergraduate where sUserID=@sUserID)";
                // A null state is stored as ''. Only calls returning 0, the value
                // UpdateSRegistrationZS also reports as success, are counted.
                if (res.ExecuteSQL(sSQL, new DbParameter[] { new SqlParameter("@sCheckType", sCheckType ?? ""), new SqlParameter("@sUserID", sUserID) }) == 0)
                {
                    iCount++;
                }
            }
            return "离校审核：更新 " + iCount + " 名学生";
        }

        /// <summary>
        /// 选中学生（列表勾选框 chkSkyChoose，ToolTip 为学号）的学籍状态设为离校（2）
        /// </summary>
        public string UpdateSRegistrationtudent(Repeater rptInfo)
        {
            int iCount = 0;
            foreach (string sUserID in CheckedIDs(rptInfo))
            {
                // This sets state '2' for every ticked student whatever their review state, unlike
                // UpdateSRegistrationZS.
                sSQL = "update SkyStudent set sSState='2' where sUserID=@sUserID";
                if (res.ExecuteSQL(sSQL, new DbParameter[] { new SqlParameter("@sUserID", sUserID) }) == 0)
                {
                    iCount++;
                }
            }
            return "学籍离校：更新 " + iCount + " 名学生";
        }

        /// <summary>
        /// 班级中离校审核已通过（1）的学生，学籍状态设为离校（2），审核记录日期设为 sDate
        /// </summary>
        public string UpdateSRegistrationZS(string sSkyCID, string sDate)
        {
            DbParameter[] para = new DbParameter[] { new SqlParameter("@sSkyCID", sSkyCID ?? ""), new SqlParameter("@sDate", sDate ?? "") };
            // Both statements run in one call. The first moves the class's passed students to
            // state '2', and the second stamps their review records with sDate. The second selects
            // by class rather than by the new state, so the order of the two does not change which
            // rows it touches.
            sSQL = @"update SkyStudent set sSState='2' where sSkyCID=@sSkyCID
                        and sUserID in (select sUserID from SkyStudentUndergraduate where sSCheckType='1');
                     update SkyStudentUndergraduate set dUpdateDate=@sDate
                        where sSCheckType='1' and sUserID in (select sUserID from SkyStudent where sSkyCID=@sSkyCID)";
            return res.ExecuteSQL(sSQL, para) == 0 ? "班级学生离校办理完成" : "班级学生离校办理失败";
        }

        /// <summary>
        /// 列表中勾选的行（勾选框 chkSkyChoose 的 ToolTip）
        /// </summary>
        private static List<string> CheckedIDs(Repeater rptInfo)
        {
            // Rows are kept in Repeater order. A row is skipped if it lacks the chkSkyChoose
            // control, is unticked, or has an empty ToolTip. Repeated student numbers are not
            // removed.
            List<string> lst = new List<string>();
            foreach (RepeaterItem item in rptInfo.Items)
            {
                CheckBox chk = item.FindControl("chkSkyChoose") as CheckBox;
                if (chk != null && chk.Checked && !string.IsNullOrEmpty(chk.ToolTip))
                {
                    lst.Add(chk.ToolTip);
                }
            }
            return lst;
        }
    }
}
