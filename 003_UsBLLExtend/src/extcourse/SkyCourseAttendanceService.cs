/*
 * Builds and runs the SQL behind course attendance pages: paged searches over class-course,
 * student and attendance-detail views, plain entity reads and writes, and the initialize, save and
 * synchronize steps of taking attendance. Each search method writes a base select into the
 * inherited sSQL, collects filters in sSearch with quotes escaped by SqlSafe, stores the final
 * text in pPage.sSQL and passes it with pPage by ref to res.PaginationPage, whose int result it
 * returns. Initialization and synchronization first look up the class's SkyCourse row in
 * SkyDepartCourse and stop with a message when none exists; only then do they call stored
 * procedures or updates through res. Synchronization compares the class roster with existing
 * detail rows, adds or re-flags rows, then reruns the recalculation procedure, while saving writes
 * back what each Repeater row holds.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Us.FrameWork;
using Us.Entity.Extend;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.CompilerServices;

namespace Us.BLL.Extend.extcourse
{
    /// <summary>
    /// Passes entity reads and writes for IService&lt;SkyCourseAttendance&gt; straight to res and
    /// adds the course-attendance queries and actions; every method resets the shared sSQL and,
    /// where used, sSearch before building its own query, so their values after a call reflect only
    /// that call.
    /// </summary>
    public class SkyCourseAttendanceService : BaseService, IService<SkyCourseAttendance>
    {
        /// <summary>
        /// 分页单位列表值信息接口
        /// </summary>
        /// <param name="entity">实例化实体</param>
        /// <param name="keyID">PK编号</param>
        /// <param name="pageSize">pagesize</param>
        /// <param name="pageCurrent">pagecurrent</param>
        /// <param name="orderField">orderfield</param>
        /// <param name="orderField">orderdirection</param>
        /// <returns>sRetrunValue</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(SkyCourseAttendance entity, ref Us.FrameWork.PaginationPage pPage)
        {
            // Filters are added only for a non-empty title, type or department-course ID, and the
            // base query's "where 1=1" lets each filter start with " and ". For title "math" and
            // type "A" the text becomes "select * from view_SkyCourseAttendance where 1=1 and
            // SA_Tile like '%math%'  and SA_Type = 'A'  order by " followed by pPage.sKeyID and
            // pPage.sOrder.
            int nums = 0;
            sSQL = "";
            sSQL += "exec usp_Ext_Get" + entity.GetType().Name + "PageList";
            sSQL += "";
            // 搜索创建
            sSQL = "select * from view_SkyCourseAttendance where 1=1";
            sSearch = "";
            if (!string.IsNullOrEmpty(entity.sSATtile))
            {
                // The title matches anywhere in SA_Tile because the value is wrapped in % on both
                // sides.
                sSearch = sSearch + " and SA_Tile like '%" + SqlSafe(entity.sSATtile) + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sSAType))
            {
                sSearch = sSearch + " and SA_Type = '" + SqlSafe(entity.sSAType) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyDepartCourseID))
            {
                sSearch = sSearch + " and SA_SkyDepartCourseID = '" + SqlSafe(entity.sSkyDepartCourseID) + "' ";
            }
            // 索引初始化及排序
            SkySortInit(ref pPage);
            // 排序条件
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            // 组合搜索条件
            sSQL += sSearch;
            // The finished text is kept on pPage as well as executed, so the caller can read the
            // exact query after the call.
            pPage.sSQL = sSQL;
            // 返回执行结果
            nums = res.PaginationPage(sSQL, ref pPage);
            
            return nums;
        }

        /// <summary>
        /// 简单表单基本对象实体接口
        /// </summary>
        /// <param name="entity">实例化实体</param>
        /// <returns>sRetrunValue</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SkyCourseAttendance GetEntityByEntity(SkyCourseAttendance entity)
        {
            // Delegates to res and casts its result to SkyCourseAttendance; a returned object of
            // any other type makes the cast throw InvalidCastException, while null passes through.
            return (SkyCourseAttendance)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 简单表单基本对象实体接口
        /// </summary>
        /// <param name="entity">实例化实体</param>
        /// <returns>sRetrunValue</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SkyCourseAttendance GetEntityByEntitySQL(SkyCourseAttendance entity)
        {
            // Makes the same res call as GetEntityByEntity, so both methods give the same result
            // for the same entity.
            return (SkyCourseAttendance)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 简单表单基本添加信息接口
        /// </summary>
        /// <param name="entity">实例化实体</param>
        /// <returns>sRetrunValue</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddByEntity(SkyCourseAttendance entity)
        {
            // Returns res.AddByEntity's int unchanged; its meaning is decided by res.
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 简单表单基本更改信息接口
        /// </summary>
        /// <param name="entity">实例化实体</param>
        /// <returns>sRetrunValue</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateByEntity(SkyCourseAttendance entity)
        {
            // Returns res.UpdateByEntity's int unchanged, as AddByEntity does.
            return res.UpdateByEntity(entity);
        }

        /// <summary>
        /// 分页单位列表值信息接口
        /// </summary>
        /// <param name="entity">实例化实体</param>
        /// <param name="keyID">PK编号</param>
        /// <param name="pageSize">pagesize</param>
        /// <param name="pageCurrent">pagecurrent</param>
        /// <param name="orderField">orderfield</param>
        /// <param name="orderField">orderdirection</param>
        /// <returns>sRetrunValue</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetCourseList(SkyClassCourse entity, ref Us.FrameWork.PaginationPage pPage)
        {
            // Only class courses whose sC_DID has at least one SkyAttendance row whose
            // SA_StartDate to SA_EndDate range contains the database server's current date
            // (getdate()) are listed; every filter below narrows that set further.
            int nums = 0;
            sSQL = "";
            sSQL += "exec usp_Ext_Get" + entity.GetType().Name + "PageList";
            sSQL += "";
            // 搜索创建
            sSQL = "select * from view_SkyClassCourse where sC_DID in (select sC_DID from SkyAttendance where getdate() between SA_StartDate and SA_EndDate)";
            sSearch = "";
            if (!string.IsNullOrEmpty(entity.sSkyTID))
            {
                sSearch = sSearch + " and sT_ID = '" + SqlSafe(entity.sSkyTID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch = sSearch + " and sD_ID = '" + SqlSafe(entity.sSkyDID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                sSearch = sSearch + " and sP_ID = '" + SqlSafe(entity.sSkyPID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                // For a class ID, drops courses that class already has in SkySelect or in
                // SkyConcentration for the same sCC_ID, leaving only courses the class has neither
                // selected nor been assigned.
                sSearch = sSearch + " and not exists (select sS_ID from SkySelect where SkySelect.sC_ID = '" + SqlSafe(entity.sSkyCID) +
                    "' and SkySelect.sCC_ID = view_SkyClassCourse.sCC_ID)" +
                    " and not exists (select sCC_ID from SkyConcentration where SkyConcentration.sC_ID = '" + SqlSafe(entity.sSkyCID) +
                    "' and SkyConcentration.sCC_ID = view_SkyClassCourse.sCC_ID) ";
            }
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                // For a user ID, drops courses the user has a SkySelect row for with sSelectState
                // '34', or any SkyConcentration row for; a SkySelect row in another state does not
                // exclude the course.
                sSearch = sSearch + " and not exists (select sU_ID from SkySelect where SkySelect.sU_ID = '" + SqlSafe(entity.sUserID) +
                    "' and SkySelect.sCC_ID = view_SkyClassCourse.sCC_ID and SkySelect.sSelectState = '34') " +
                    " and not exists (select sCC_ID from SkyConcentration where SkyConcentration.sU_ID = '" + SqlSafe(entity.sUserID) +
                    "' and SkyConcentration.sCC_ID = view_SkyClassCourse.sCC_ID) ";
            }
            if (!string.IsNullOrEmpty(entity.sCourseName))
            {
                sSearch = sSearch + " and CC_Name like '%" + SqlSafe(entity.sCourseName) + "%' ";
            }
            // 索引初始化及排序
            SkySortInit(ref pPage);
            // 排序条件
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            // 组合搜索条件
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            // 返回执行结果
            nums = res.PaginationPage(sSQL, ref pPage);
            
            return nums;
        }

        /// <summary>
        /// 获取学生列表
        /// </summary>
        /// <param name="sSkyDepartCourseID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable getSkyStudent(string sSkyDepartCourseID)
        {
            // Lists every view_SkyStudent row whose class appears in SkyDepartCourse under the
            // given sC_DID with source type SkyCourse; the escaped ID fills {0}, and dt starts as
            // a new empty table that res.ExecuteSQL fills by reference.
            sSQL = @"select view_SkyStudent.*  from view_SkyStudent 
                    where sC_ID in (select SkyDepartCourse.sC_ID from SkyDepartCourse where SkyDepartCourse.sC_DID = '{0}' and SkyDepartCourse.sDC_SourceType='SkyCourse') ";
            sSQL = string.Format(sSQL, SqlSafe(sSkyDepartCourseID));
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// 分页单位列表值信息接口
        /// </summary>
        /// <param name="objType">大对象&实体</param>
        /// <param name="objKeyID">关键字ID</param>
        /// <param name="pPageSize">Page Size</param>
        /// <param name="pPageCurrent">Page Index</param>
        /// <param name="pOrderField">Order Field</param>
        /// <param name="pOrderDirection">Order Direction</param>
        /// <returns>sRetrunValue</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetList(SkyStudent objType, ref  Us.FrameWork.PaginationPage pPage)
        {
            // This overload tests fields with != "" instead of IsNullOrEmpty, so only an exact
            // empty string turns a filter off; here sSAdd1 to sSAdd4 carry the student ID, class
            // name, major and concentration course ID.
            int nums = 0;
            sSQL = "";
            sSQL += "exec usp_Ext_Get" + objType.GetType().Name + "PageList";
            sSQL += "";
            // 搜索创建
            sSQL = "select SkyStudent.* from view_SkyStudent SkyStudent where 1=1";
            sSearch = "";
            if (objType.sSkyDID != "")
            {
                sSearch = sSearch + " and SkyStudent.sD_ID = '" + SqlSafe(objType.sSkyDID) + "' ";
            }
            if (objType.sSkyPID != "")
            {
                sSearch = sSearch + " and SkyStudent.sP_ID = '" + SqlSafe(objType.sSkyPID) + "' ";
            }
            if (objType.sSkyCID != "")
            {
                sSearch = sSearch + " and SkyStudent.sC_ID = '" + SqlSafe(objType.sSkyCID) + "' ";
            }
            if (objType.sSAdd1 != "")
            {
                // Keeps a student only when SkyStudentInfo holds at least one row with exactly
                // this sS_ID.
                sSearch = sSearch + " and sS_ID in ( select sS_ID from SkyStudentInfo where sS_ID = '" + SqlSafe(objType.sSAdd1) + "' ) ";
            }
            if (objType.sUserID != "")
            {
                sSearch = sSearch + " and sU_ID in( select sU_ID  from SkyStudentInfo where sU_ID = '" + SqlSafe(objType.sUserID) + "' ) ";
            }
            if (objType.sSAdd2 != "")
            {
                sSearch = sSearch + " and ClassName like '%" + SqlSafe(objType.sSAdd2) + "%' ";
            }
            if (objType.sSAdd3 != "")
            {
                sSearch = sSearch + " and Major like '%" + SqlSafe(objType.sSAdd3) + "%' ";
            }
            if (objType.sSAdd4 != "")
            {
                sSearch = sSearch + " and SkyConcentration.sCC_ID = '" + SqlSafe(objType.sSAdd4) + "' ";
            }
            // Appended on every call: only students whose sU_ID has a view_SkyStudent row with
            // sS_ST other than 33 and sS_STATE other than 17 are listed, and no order clause is
            // built in this method.
            sSearch += @" and sU_ID  in (select sU_ID from view_SkyStudent WHERE sS_ST!=33 and sS_STATE!=17 ) ";
            // 组合搜索条件
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            // 返回执行结果
            nums = res.PaginationPage(sSQL, ref pPage);
            
            return nums;
        }

        /// <summary>
        /// 分页单位列表值信息接口
        /// </summary>
        /// <param name="objType">大对象&实体</param>
        /// <param name="objKeyID">关键字ID</param>
        /// <param name="pPageSize">Page Size</param>
        /// <param name="pPageCurrent">Page Index</param>
        /// <param name="pOrderField">Order Field</param>
        /// <param name="pOrderDirection">Order Direction</param>
        /// <returns>sRetrunValue</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetListAttendanceDetail(SkyCourseAttendance entity, ref  Us.FrameWork.PaginationPage pPage)
        {
            // The inner query left joins each detail row to SkyStudent by the student's iID cast
            // to text, exposing the student's class as SC_ID and the detail's department course as
            // SA_SkyDepartCourseID, so the outer filters can use those names; only classes with a
            // SkyCourse row in SkyDepartCourse remain.
            int nums = 0;
            sSQL = "";
            sSQL += "exec usp_Ext_Get" + entity.GetType().Name + "PageList";
            sSQL += "";
            // 搜索创建
            sSQL = @"select * from (select d.*, s.sUserName, s.sSkyCID as SC_ID, d.sSAD_SkyDepartCourseID as SA_SkyDepartCourseID from SkyCourseAttendanceDetail d left join SkyStudent s on s.iID::text = d.sS_ID) t where SC_ID in (select SkyDepartCourse.SC_ID from  SkyDepartCourse where SkyDepartCourse.sDC_SourceType='SkyCourse' )";
            sSearch = "";
            if (!string.IsNullOrEmpty(entity.sSkyDepartCourseID))
            {
                sSearch = sSearch + " and SA_SkyDepartCourseID = '" + SqlSafe(entity.sSkyDepartCourseID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sAttID))
            {
                sSearch = sSearch + " and sSAD_AttID = '" + SqlSafe(entity.sAttID) + "' ";
            }
            // Appended on every call, so only detail rows whose sSAD_Delete is '34' are listed,
            // the same value BasicSyncStudentAttendance writes when it re-flags a row; no sort
            // clause is built here.
            sSearch += "and sSAD_Delete = '34' ";
            // 组合搜索条件
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            // 返回执行结果
            nums = res.PaginationPage(sSQL, ref pPage);
            
            return nums;
        }

        /// <summary>
        /// 考勤初始化
        /// </summary>
        /// <param name="sSkyDepartCourseID"></param>
        /// <param name="sClassID"></param>
        /// <param name="sAttID"></param>
        /// <param name="sReturnMsg"></param>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool BasicInitStudentAttendance(string sSkyDepartCourseID, string sClassID, string sAttID, ref string sReturnMsg, string sUserID)
        {
            // The class must have a SkyCourse row in SkyDepartCourse with a non-empty CC_ID;
            // otherwise the method returns false with the not-found text in sReturnMsg and runs no
            // procedure.
            Boolean bReturn = false;
            string sExecuteResult = "";
            sSQL = @"select CC_ID from SkyDepartCourse where SkyDepartCourse.sC_DID = '" + SqlSafe(sClassID) + "' and SkyDepartCourse.sDC_SourceType='SkyCourse' ";
            sExecuteResult = res.ExecuteSQLScalar(sSQL);
            if (string.IsNullOrEmpty(sExecuteResult))
            {
                sExecuteResult = "课程信息不存在";
                bReturn = false;
            }
            else
            {
                // Procedure arguments go in this order: department course ID, class ID, attendance
                // ID, each escaped and quoted; after the call the method returns true with the
                // success text.
                sSQL = "exec usp_Ext_SkyCourseAttendanceInit '{0}','{1}','{2}'";
                sSQL = string.Format(sSQL, SqlSafe(sSkyDepartCourseID), SqlSafe(sClassID), SqlSafe(sAttID));
                sExecuteResult = res.ExecuteSQLScalar(sSQL);
                bReturn = true;
                sExecuteResult = "初始化成功";
            }
            sReturnMsg = sExecuteResult;
            return bReturn;
        }

        /// <summary>
        /// 考勤应用
        /// </summary>
        /// <param name="rptInfo"></param>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string BasicSaveAttendance(Repeater rptInfo, string sUserID)
        {
            // Every Repeater item must hold controls with IDs hfID, hfIndex, ddlAtten and
            // tbRemark, and the drop-down must have a selected item; otherwise FindControl or
            // SelectedItem yields null and reading it throws NullReferenceException.
            string sResultMsg = "";
            int leavenum = 0;
            foreach (RepeaterItem ri in rptInfo.Items)
            {
                HiddenField hfID = (HiddenField)(ri.FindControl("hfID"));
                HiddenField hfIndex = (HiddenField)(ri.FindControl("hfIndex"));
                DropDownList ddlAttend = (DropDownList)(ri.FindControl("ddlAtten"));
                TextBox tbRemark = (TextBox)(ri.FindControl("tbRemark"));
                string Att = ddlAttend.SelectedItem.Value;
                string message1 = hfIndex.Value.ToString();
                if (Att == "901")
                {
                    leavenum++;
                }
                // Each item writes its selected attendance value and trimmed remark to the detail
                // row named by hfID; any non-zero return from res.ExecuteSQL counts as a failure
                // reported with hfIndex, so items 2 and 5 failing give "第2行更新失败！ 第5行更新失败！ ".
                sSQL = "update SkyCourseAttendanceDetail set sSAD_Attend = '{0}', sSAD_Remark = '{1}' where sSAD_ID = '{2}'";
                sSQL = string.Format(sSQL, SqlSafe(Att), SqlSafe(tbRemark.Text.Trim()), SqlSafe(hfID.Value));
                if (res.ExecuteSQL(sSQL) != 0)
                    sResultMsg = sResultMsg + "第" + message1.ToString() + "行更新失败！ ";
            }
            // The success text is used only when no item failed; otherwise only the list of failed
            // rows is returned.
            if (sResultMsg == "")
            {
                sResultMsg = "数据保存成功！";
            }

            return sResultMsg;

        }

        /// <summary>
        /// 考勤同步
        /// </summary>
        /// <param name="sSkyDepartCourseID"></param>
        /// <param name="sClassID"></param>
        /// <param name="sPUserID"></param>
        /// <param name="AttID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string BasicSyncStudentAttendance(string sSkyDepartCourseID, string sClassID, string sPUserID, string AttID)
        {
            // Runs the same class-course check as BasicInitStudentAttendance, but reports through
            // the returned string instead of a bool and a ref message.
            string Sresult = "";
            string ret = "";
            string strRet = "";
            sSQL = @"select CC_ID from SkyDepartCourse where SkyDepartCourse.sC_DID = '" + SqlSafe(sClassID) + "' and SkyDepartCourse.sDC_SourceType='SkyCourse' ";
            ret = res.ExecuteSQLScalar(sSQL);
            if (string.IsNullOrEmpty(ret))
            {
                strRet = "课程信息不存在！";
            }
            else
            {
                sSQL = @"select max(sSA_ID) from SkyCourseAttendance where
                        sSA_SkyDepartCourseID = '" + SqlSafe(sSkyDepartCourseID) + "' and sAtt_ID = '" + SqlSafe(AttID) + "'";
                Sresult = res.ExecuteSQLScalar(sSQL);
                // When the largest sSA_ID for this department course and attendance ID equals the
                // CC_ID found for the class, nothing is synchronized and only the
                // ask-the-administrator message is returned.
                if (Sresult == ret)
                {
                    strRet = "请联系管理员更新课程考勤关系！";
                }
                else
                {
                    //同步
                    //查找学生表并存入出勤表
                    sSQL = @"select view_SkyStudent.sS_ID from view_SkyStudent 
                    where sC_ID in (select SkyDepartCourse.sC_ID from SkyDepartCourse where SkyDepartCourse.sC_DID = '" + SqlSafe(sClassID) + "' and SkyDepartCourse.sDC_SourceType='SkyCourse') ";
                    // dt holds the sS_ID of every student in the class, and dt2 the sS_ID of every
                    // detail row already present for this department course and attendance ID,
                    // whatever its sSAD_Delete value.
                    DataTable dt = new DataTable();
                    res.ExecuteSQL(sSQL, ref dt);

                    sSQL = @"select sS_ID from SkyCourseAttendanceDetail where sSAD_SkyDepartCourseID = '" + SqlSafe(sSkyDepartCourseID) + "' and sSAD_AttID = '" + SqlSafe(AttID) + "'";
                    DataTable dt2 = new DataTable();
                    res.ExecuteSQL(sSQL, ref dt2);

                    string s_ID = "";
                    string strSQL = "";
                    strRet = "";
                    // Adds a detail row through usp_Ext_SkyCourseAttendanceAdd for each class
                    // student that has none and appends one HTML line per student; with class
                    // students 1, 2, 3 and detail rows 2, 3, 4, only student 1 is added.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        s_ID = res.UsToolsIsDBNull(dt.Rows[i]["sS_ID"]);
                        // The DataTable.Select filter puts the ID unquoted after "sS_ID="; any
                        // matching row means the student already has a detail row.
                        DataRow[] rows = dt2.Select("sS_ID=" + s_ID + "");
                        if (rows.Length == 0)
                        {
                            sSQL = @"exec usp_Ext_SkyCourseAttendanceAdd '{0}','{1}','{2}'";
                            sSQL = string.Format(sSQL, SqlSafe(sSkyDepartCourseID), SqlSafe(s_ID), SqlSafe(AttID));
                            res.ExecuteSQLScalar(sSQL);
                            strSQL = "sS_ID为：<font color=red>" + res.UsToolsIsDBNull(dt.Rows[i]["sS_ID"]) + "</font>的学生成功同步！<br>";
                            strRet = strRet + strSQL;
                        }
                    }


                    //把出勤表删除的恢复
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        s_ID = res.UsToolsIsDBNull(dt2.Rows[i]["sS_ID"]);
                        DataRow[] rows = dt.Select("sS_ID=" + s_ID + "");
                        if (rows.Length == 0)
                        {
                            sSQL = @"Update SkyCourseAttendanceDetail set sSAD_Delete = '34' where sSAD_SkyDepartCourseID = '{0}' and sS_ID = '{1}' and sSAD_AttID = '{2}'";
                            sSQL = string.Format(sSQL, SqlSafe(sSkyDepartCourseID), SqlSafe(s_ID), SqlSafe(AttID));
                            res.ExecuteSQLScalar(sSQL);
                            strSQL = "学生数据恢复成功！<br>";
                            strRet = strRet + strSQL;
                        }
                    }



                    //重新计算出勤信息 统计


                    sSQL = @"exec usp_Ext_SkyCourseAttendanceUpdate '{0}','{1}'";
                    // The placeholders are filled by Replace instead of string.Format, with both
                    // values escaped first; recalculation runs once, after both passes.
                    sSQL = sSQL.Replace("{0}", SqlSafe(sSkyDepartCourseID)).Replace("{1}", SqlSafe(AttID));
                    res.ExecuteSQLScalar(sSQL);
                }
            }
            // An empty string comes back when the checks pass and no row needed adding or
            // re-flagging; otherwise the result is HTML fragments joined by <br>.
            return strRet;
        }

        /// <summary>
        /// 分页单位列表值信息接口
        /// </summary>
        /// <param name="entity">实例化实体</param>
        /// <param name="keyID">PK编号</param>
        /// <param name="pageSize">pagesize</param>
        /// <param name="pageCurrent">pagecurrent</param>
        /// <param name="orderField">orderfield</param>
        /// <param name="orderField">orderdirection</param>
        /// <returns>sRetrunValue</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetAttendanceDetailSearchList(SkyClassCourse entity, ref Us.FrameWork.PaginationPage pPage)
        {
            // The join keeps class courses that have SkyCourse rows in SkyDepartCourse, so a class
            // course with several such rows appears once per row; any sC_DID that already has a
            // view_SkyCourseAttendance row with the fixed sSA_Type value is left out.
            int nums = 0;
            sSQL = "";
            sSQL += "exec usp_Ext_Get" + entity.GetType().Name + "PageList";
            sSQL += "";
            // 搜索创建
            sSQL = @"select view_SkyClassCourse.* from view_SkyClassCourse join SkyDepartCourse on SkyDepartCourse.sC_DID = view_SkyClassCourse.sC_DID where SkyDepartCourse.sC_DID not in (select sC_DID from view_SkyCourseAttendance where sSA_Type = '申请考勤'  ) and SkyDepartCourse.sDC_SourceType='SkyCourse' ";
            sSearch = "";
            if (!string.IsNullOrEmpty(entity.sSkyTID))
            {
                sSearch = sSearch + " and sT_ID = '" + SqlSafe(entity.sSkyTID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch = sSearch + " and sD_ID = '" + SqlSafe(entity.sSkyDID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sCourseZQ))
            {
                // CC_Cycle must equal sCourseZQ exactly, not as a substring.
                sSearch = sSearch + " and CC_Cycle = '" + SqlSafe(entity.sCourseZQ) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch = sSearch + " and not exists (select sS_ID from SkySelect where SkySelect.sC_ID = '" + SqlSafe(entity.sSkyCID) +
                    "' and SkySelect.sCC_ID = view_SkyClassCourse.sCC_ID)" +
                    " and not exists (select sCC_ID from SkyConcentration where SkyConcentration.sC_ID = '" + SqlSafe(entity.sSkyCID) +
                    "' and SkyConcentration.sCC_ID = view_SkyClassCourse.sCC_ID) ";
            }
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                // The user ID is compared with sC_ID, and matching rows must also have
                // sSelectState '20'.
                sSearch = sSearch + " and sC_ID = '" + SqlSafe(entity.sUserID) + "' " +
                    " and sSelectState = '20' ";
            }
            if (!string.IsNullOrEmpty(entity.sStartDate))
            {
                // Keeps courses named in a student's most recent skyStudentInfo row, the one with
                // the largest sSI_ID for that sS_ID, when sStartDate falls between its sSAdd1 and
                // sSAdd2 cast to date; that student's older info rows are ignored, and sStartDate
                // must be text the database can compare with a date.
                sSearch += @" and view_SkyClassCourse.sCC_ID in 
                            ( select skyStudentInfo.sCC_ID from skyStudentInfo 
                            where skyStudentInfo.sSI_ID = (select max(s.sSI_ID) from skyStudentInfo s where s.sS_ID = skyStudentInfo.sS_ID  ) 
                            and  '" + SqlSafe(entity.sStartDate) + "' between ( cast(skyStudentInfo.sSAdd1 as date)) and (cast(skyStudentInfo.sSAdd2 as date) ) )";
            }


            if (!string.IsNullOrEmpty(entity.sCourseName))
            {
                sSearch = sSearch + " and CC_Name like '%" + SqlSafe(entity.sCourseName) + "%' ";
            }
            // 索引初始化及排序
            SkySortInit(ref pPage);
            // 排序条件
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            // 组合搜索条件
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            // 返回执行结果
            nums = res.PaginationPage(sSQL, ref pPage);
            return nums;
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubles each single quote so a value stays inside a quoted SQL literal, turning
            // "it's" into "it''s"; null returns null, which string concatenation then treats as
            // empty.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
