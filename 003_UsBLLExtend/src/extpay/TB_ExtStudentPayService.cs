/*
 * Builds and runs the queries for student pay records, their saved per-student pay settings, and
 * department and class summaries, returning paged results through a PaginationPage. Every list
 * method follows the same path. It puts a base SELECT in sSQL and appends an AND filter to sSearch
 * for each non-empty entity field, with quotes doubled by SafeSql. It then calls SkySortInit,
 * appends ORDER BY from pPage, and hands the text to res.PaginationPage, which fills pPage and
 * gives the count that is returned. sSQL and sSearch come from BaseService and are shared by all
 * methods of one instance, so each method overwrites them and calls on one instance must not
 * overlap.
 */
using System;
using System.Linq;
using System.Data;
using Us.FrameWork;
using Us.Entity.Extend;


namespace Us.BLL.Extend.extpay
{
    /// <summary>
    /// 公共查询程序集
    /// </summary>
    public class TB_ExtStudentPayService : BaseService, IService<TB_ExtStudentPay>
    {

        /// <summary>
        /// 分页查询功能模块
        /// </summary>
        public int GetList(TB_ExtStudentPay entity, ref PaginationPage pPage)
        {
            // i holds the count returned by res.PaginationPage. Every filter below is an exact
            // string match except the iID prefix match and the creation-date range.
            int i = 0;
            sSQL = "select *,ObjType = '" + entity.GetType().Name + "' from ";
            sSQL = @"select * from TB_ExtStudentPay  with(nolock) where 1=1 ";
            // sSearch is a shared field that still holds the previous call's filters and ORDER BY,
            // so it must be cleared here or those conditions would be appended to this query.
            sSearch = "";

            // Each filter begins with "and " after the base "where 1=1", so any subset of fields,
            // including none, still yields valid SQL; null or empty fields add no condition.
            if (!string.IsNullOrEmpty(entity.sSPID))
            {
                sSearch += "and sSPID = '" + SafeSql(entity.sSPID) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyTID))
            {
                sSearch += "and sSkyTID = '" + SafeSql(entity.sSkyTID) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += "and sSkyCID = '" + SafeSql(entity.sSkyCID) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sSPState))
            {
                sSearch += "and sSPState = '" + SafeSql(entity.sSPState) + "'  ";
            }
            // the lists put the department in iID: a class code starts with its department's
            if (!string.IsNullOrEmpty(entity.iID))
            {
                // For example, iID "D01" becomes "sSkyCID like 'D01%'", which matches "D0105" but
                // not "X01D01".
                sSearch += "and sSkyCID like '" + SafeSql(entity.iID) + "%'  ";
            }
            if (!string.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += "and sCreateBy = '" + SafeSql(entity.sCreateBy) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                sSearch += "and sIsDel = '" + SafeSql(entity.sIsDel) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sSPName))
            {
                sSearch += "and sSPName = '" + SafeSql(entity.sSPName) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.iSPTime))
            {
                sSearch += "and iSPTime = '" + SafeSql(entity.iSPTime) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sUpdateBy))
            {
                sSearch += "and sUpdateBy = '" + SafeSql(entity.sUpdateBy) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.dUpdateDate))
            {
                sSearch += "and dUpdateDate = '" + SafeSql(entity.dUpdateDate) + "'  ";
            }
            
            // The range compares the creation date as yyyy-MM-dd text (style 23 on SQL Server,
            // DATE_FORMAT otherwise). dCreateDate is the inclusive start and sSkyYID the inclusive
            // end, so both must be zero-padded yyyy-MM-dd for the string comparison to order
            // correctly.
            if (DbTools.DbType == DbTools.Db_SqlServer)
            {
                if (!string.IsNullOrEmpty(entity.dCreateDate))
                {
                    sSearch += "and convert(varchar,dCreateDate,23) >= '" + SafeSql(entity.dCreateDate) + "'  ";
                }
                if (!string.IsNullOrEmpty(entity.sSkyYID))
                {
                    sSearch += "and convert(varchar,dCreateDate,23) <= '" + SafeSql(entity.sSkyYID) + "'  ";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(entity.dCreateDate))
                {
                    sSearch += "and DATE_FORMAT(dCreateDate,'%Y-%m-%d') >= '" + SafeSql(entity.dCreateDate) + "'  ";
                }
                if (!string.IsNullOrEmpty(entity.sSkyYID))
                {
                    sSearch += "and DATE_FORMAT(dCreateDate,'%Y-%m-%d') <= '" + SafeSql(entity.sSkyYID) + "'  ";
                }
            }


            // SkySortInit must run before pPage.sKeyID and pPage.sOrder are read, because they are
            // appended directly as the ORDER BY column and direction.
            SkySortInit(ref pPage);
            sSearch += "order by " + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;

            // pPage.sSQL keeps the query text with the page. res.PaginationPage then runs the
            // query, fills pPage with the current page and its counts, and returns the value
            // passed back to the caller.
            pPage.sSQL = sSQL;
            i = res.PaginationPage(sSQL, ref pPage);

            return i;
        }



        /// <summary>
        /// 查询单个实体类
        /// </summary>
        /// <param name="entity">传入带条件的实体类。</param>
        /// <returns>返回的实体类</returns>
        public TB_ExtStudentPay GetEntityByEntity(TB_ExtStudentPay entity)
        {
            return (TB_ExtStudentPay)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 查询单个实体类使用自定义SQL
        /// </summary>
        /// <param name="entity">传入带条件的实体类。</param>
        /// <returns>返回的实体类</returns>
        public TB_ExtStudentPay GetEntityByEntitySQL(TB_ExtStudentPay entity)
        {
            return (TB_ExtStudentPay)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 使用实体类新增
        /// </summary>
        /// <param name="entity">传入的实体类</param>
        /// <returns>返回受影响条数</returns>
        public int AddByEntity(TB_ExtStudentPay entity)
        {
            return res.AddByEntity(entity);
        }
        /// <summary>
        /// 使用实体类编辑
        /// </summary>
        /// <param name="entity">传入的实体类</param>
        /// <returns>返回受影响条数</returns>
        public int UpdateByEntity(TB_ExtStudentPay entity)
        {
            return res.UpdateByEntity(entity);
        }



        /// <summary>
        ///   查询财务统计学员详细
        /// </summary>
        public int GetListStudent(TB_ExtStudentPay entity, ref PaginationPage pPage)
        {
            // Two queries run here. The first loads into sdt the saved pay settings for class
            // sSkyCID, teacher sSkyTID and period sSPID. The second pages the class's students,
            // whose rows are then merged with those settings in memory.
            int i = 0;
            sSearch = "";
            sSQL = "select *,ObjType = '" + entity.GetType().Name + "' from ";
            sSQL = @"select TB_ExtStudentPayConfig.*,[field] = stuming ,[iH5Pay] =  ''
                    from TB_ExtStudentPayConfig
				        left join TB_ExtStudent on TB_ExtStudent.sStuID = TB_ExtStudentPayConfig.sStuID and TB_ExtStudent.sIsDel ='N'
                        left join TB_ExtStudentSKTeacher on TB_ExtStudentSKTeacher.sStuID = TB_ExtStudent.sStuID
                        left join TB_ExtStudentClass on TB_ExtStudentClass.sClassID = TB_ExtStudentSKTeacher.sClassID
                    where isnull(TB_ExtStudentPayConfig.sIsDel,'N') = 'N' and sSPID = '{2}'  and TB_ExtStudentClass.sSkyCID ='{0}' and TB_ExtStudentClass.sSkyTID='{1}' order by TB_ExtStudentClass.sSkyCID,TB_ExtStudentClass.sSkyTID,stuming ";
            // When sSPID is empty, the literal text "yyyyMM" is used as the sSPID filter, so only
            // settings stored under exactly that value can match.
            string cid = entity.sSPID;
            if (string.IsNullOrEmpty(cid))
            {
                cid = "yyyyMM";
            }
            // Placeholders {0}, {1} and {2} receive class, teacher and sSPID in that order.
            // string.Format inserts them into the SQL text as-is, so each value has its quotes
            // doubled first.
            sSQL = string.Format(sSQL, SafeSql(entity.sSkyCID), SafeSql(entity.sSkyTID), SafeSql(cid));

            DataTable sdt = new DataTable();
            res.ExecuteSQL(sSQL, ref sdt);


     
            // The student page is filtered by class only, not by teacher; with an empty sSkyCID
            // every student is paged. sSearch is still empty from the reset above, because the
            // first query did not use it.
            sSQL = @" select sSkyYID,TB_ExtStudent.* from TB_ExtStudent   
                    left join TB_ExtStudentSKTeacher on TB_ExtStudentSKTeacher.sStuID = TB_ExtStudent.sStuID
                    left join TB_ExtStudentClass on TB_ExtStudentClass.sClassID = TB_ExtStudentSKTeacher.sClassID where 1=1 ";
          
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += "and sSkyCID = '" + SafeSql(entity.sSkyCID) + "'  ";
            }


            SkySortInit(ref pPage);
            sSearch += "order by " + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;

            pPage.sSQL = sSQL;
            i = res.PaginationPage(sSQL, ref pPage);

            // The loop rewrites pPage.dt in place, so the caller receives the merged values. The
            // page must contain the sSalary columns, iSum, iH5Pay, iPayState and sRemark, because
            // the assignments below write to them without checking.
            if (pPage.dt.Rows.Count > 0)
            {
                for (int li = 0; li < pPage.dt.Rows.Count; li++)
                {
                    DataRow dr = pPage.dt.Rows[li];
                    string stuid = dr["sStuID"].ToString();
                 

                    // DataTable.Select expressions also escape a quote by doubling it, so SafeSql
                    // keeps the student ID inside its literal. If several settings rows match,
                    // only the first is used.
                    DataRow[] drs = sdt.Select("sStuID='" + SafeSql(stuid) + "'");

                    if (drs.Length > 0)
                    {
                        // When a saved setting exists, the page row takes its eight amounts, iSum,
                        // iH5Pay (always '' from the first query) and sSalaryRemark as sRemark,
                        // and iPayState "1" marks it as saved.
                        DataRow drnew = drs[0];
                            dr["sSalaryM"]= drnew["sSalaryM"];
                            dr["sSalaryBC"]= drnew["sSalaryBC"];
                            dr["sSalaryJFF"]= drnew["sSalaryJFF"];
                            dr["sSalaryHK"]= drnew["sSalaryHK"];
                            dr["sSalaryLP"]= drnew["sSalaryLP"];
                            dr["sSalaryWGBC"]= drnew["sSalaryWGBC"];
                            dr["sSalaryKH"]= drnew["sSalaryKH"];
                            dr["sSalaryWD"]= drnew["sSalaryWD"];
                            dr["iSum"]= drnew["iSum"];
                            dr["iH5Pay"]= drnew["iH5Pay"];
                            dr["sRemark"]= drnew["sSalaryRemark"];

                            dr["iPayState"] = "1";
                    }
                    else {

                        // With no saved setting, defaults come from the row's sSalaryRule text:
                        // comma-separated key:value items with every '#' removed. For example,
                        // "#sSalaryM:300#, #sSalaryBC:50#" sets sSalaryM to "300" and sSalaryBC to
                        // "50". An item whose key is not a page column is skipped, but one whose
                        // key is a column must contain a colon. iH5Pay "-1" marks the row as
                        // defaulted.
                        string sRule = dr["sSalaryRule"].ToString();
                        string[] sRules = sRule.Split(",".ToCharArray());
                        for (int j = 0; j < sRules.Length; j++)
                        {
                            string zzs = sRules[j].ToString().Replace("#", "").Trim();
                            string[] zzss = zzs.Split(":".ToCharArray());
                            if (pPage.dt.Columns.Contains(zzss[0]))
                            {
                                dr[zzss[0]] = zzss[1];
                            }
                        }

                        dr["iH5Pay"] = "-1";
                    }

                    // The total is recomputed for both branches, replacing any copied iSum, by
                    // converting the eight amounts to float and formatting the sum with two
                    // decimals. With the rule above and the other six at 0, iSum becomes "350.00".
                    // Each amount must be a value Convert.ToSingle accepts.
                    dr["iSum"] = (Convert.ToSingle(dr["sSalaryM"]) + Convert.ToSingle(dr["sSalaryBC"]) + Convert.ToSingle(dr["sSalaryJFF"]) + Convert.ToSingle(dr["sSalaryHK"]) + Convert.ToSingle(dr["sSalaryLP"]) + Convert.ToSingle(dr["sSalaryWGBC"]) + Convert.ToSingle(dr["sSalaryKH"]) + Convert.ToSingle(dr["sSalaryWD"])).ToString("0.00");
                }

            }

            return i;
        }


    
        /// <summary>
        ///   查询工资列表
        /// </summary>
        public int GetListStudentSalary(TB_ExtStudentPay entity, ref PaginationPage pPage)
        {
            // Returns pay rows for one period. sF is computed by the database as the sum of the
            // eight amount columns of each row and returned alongside all TB_ExtStudentPay
            // columns.
            int i = 0;

            sSQL = "select *,ObjType = '" + entity.GetType().Name + "' from ";
 
            sSQL = @" Select
						TB_ExtStudentPay.*,
				        sF = sSalaryM +sSalaryBC+sSalaryJFF+sSalaryHK+sSalaryLP+sSalaryWGBC+sSalaryKH+sSalaryWD
                    From TB_ExtStudentPay where 1=1 ";
            sSearch = "";
            if (!string.IsNullOrEmpty(entity.sSPID))
            {
                sSearch += "and sSPID = '" + SafeSql(entity.sSPID) + "'    ";
            }
            else
            {
                // Without sSPID, "1=2" makes the query match no rows, so an empty page comes back
                // instead of every period.
                sSearch += "and 1=2    ";
            }
            if (!string.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += "and sCreateBy = '" + SafeSql(entity.sCreateBy) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sUpdateBy))
            {
                sSearch += "and sUpdateBy = '" + SafeSql(entity.sUpdateBy) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sISExempt))
            {
                sSearch += "and sISExempt = '" + SafeSql(entity.sISExempt) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sSPState))
            {
                sSearch += "and sSPState = '" + SafeSql(entity.sSPState) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sSPName))
            {
                sSearch += "and sSPName = '" + SafeSql(entity.sSPName) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyTID))
            {
                sSearch += "and sSkyTID = '" + SafeSql(entity.sSkyTID) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += "and sSkyCID = '" + SafeSql(entity.sSkyCID) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyYID))
            {
                sSearch += "and sSkyYID = '" + SafeSql(entity.sSkyYID) + "'  ";
            }
            // Unlike GetList, dCreateDate here matches one exact day, and sSkyYID is an ordinary
            // equality filter. The iID filter is the same in both branches.
            if (DbTools.DbType == DbTools.Db_SqlServer)
            {
                if (!string.IsNullOrEmpty(entity.dCreateDate))
                {
                    sSearch += "and convert(varchar,dCreateDate,23) = '" + SafeSql(entity.dCreateDate) + "'  ";
                }
                if (!string.IsNullOrEmpty(entity.iID))
                {
                    sSearch += "and iID = '" + SafeSql(entity.iID) + "'  ";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(entity.dCreateDate))
                {
                    sSearch += "and DATE_FORMAT(dCreateDate,'%Y-%m-%d') = '" + SafeSql(entity.dCreateDate) + "'  ";
                }
                if (!string.IsNullOrEmpty(entity.iID))
                {
                    sSearch += "and iID = '" + SafeSql(entity.iID) + "'  ";
                }
            }


            SkySortInit(ref pPage);

            sSearch += "order by " + pPage.sKeyID + " " + pPage.sOrder;


            sSQL += sSearch;

            pPage.sSQL = sSQL;
            i = res.PaginationPage(sSQL, ref pPage);




            return i;
        }


        /// <summary>
        ///   查询工资列表汇总部门
        /// </summary>
        public int GetListStudentSumDepartment(TB_ExtStudentPay entity, ref PaginationPage pPage)
        {
            // Department summary rows from TB_ExtStudentPayDeparment gain sStuIDs and sStuNames,
            // computed for each row by the database functions dbo.GetSkyTeacherStu and
            // dbo.GetSkyTeacherStuName from that row's sSPID and sSkyTID. This query has no DbType
            // branch.
            int i = 0;

            sSQL = "select *,ObjType = '" + entity.GetType().Name + "' from ";

            sSQL = " select sStuIDs = dbo.GetSkyTeacherStu(sSPID,sSkyTID),sStuNames = dbo.GetSkyTeacherStuName(sSPID,sSkyTID),* from TB_ExtStudentPayDeparment where 1=1 ";
            sSearch = "";
          
            if (!string.IsNullOrEmpty(entity.sSkyTID))
            {
                sSearch += "and sSkyTID = '" + SafeSql(entity.sSkyTID) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyYID))
            {
                sSearch += "and sSkyYID = '" + SafeSql(entity.sSkyYID) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sSPName))
            {
                sSearch += "and sSPName = '" + SafeSql(entity.sSPName) + "'  ";
            }


            SkySortInit(ref pPage);

            sSearch += "order by " + pPage.sKeyID + " " + pPage.sOrder;


            sSQL += sSearch;

            pPage.sSQL = sSQL;
            i = res.PaginationPage(sSQL, ref pPage);




            return i;
        }


        /// <summary>
        ///   查询工资列表汇总老师及班级
        /// </summary>
        public int GetListStudentSumClass(TB_ExtStudentPay entity, ref PaginationPage pPage)
        {
            // Same shape as the department summary, read from TB_ExtStudentPayDeparmentClass, with
            // an extra class filter on sSkyCID.
            int i = 0;

            sSQL = "select *,ObjType = '" + entity.GetType().Name + "' from ";

            sSQL = " select sStuIDs = dbo.GetSkyTeacherStu(sSPID,sSkyTID),sStuNames = dbo.GetSkyTeacherStuName(sSPID,sSkyTID),* from TB_ExtStudentPayDeparmentClass where 1=1 ";
            sSearch = "";

            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += "and sSkyCID = '" + SafeSql(entity.sSkyCID) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyTID))
            {
                sSearch += "and sSkyTID = '" + SafeSql(entity.sSkyTID) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyYID))
            {
                sSearch += "and sSkyYID = '" + SafeSql(entity.sSkyYID) + "'  ";
            }
            if (!string.IsNullOrEmpty(entity.sSPName))
            {
                sSearch += "and sSPName = '" + SafeSql(entity.sSPName) + "'  ";
            }


            SkySortInit(ref pPage);

            sSearch += "order by " + pPage.sKeyID + " " + pPage.sOrder;


            sSQL += sSearch;

            pPage.sSQL = sSQL;
            i = res.PaginationPage(sSQL, ref pPage);




            return i;
        }



   

        /// <summary>
        ///   查询财务统计学员详细
        /// </summary>
        public int GetListStudentRule(TB_ExtStudentPay entity, ref PaginationPage pPage)
        {
            // Runs the same settings query as GetListStudent, then pages the class's students. The
            // page is returned as the database gives it, with no per-row merge or total.
            int i = 0;

            sSQL = "select *,ObjType = '" + entity.GetType().Name + "' from ";
            sSQL = @"select TB_ExtStudentPayConfig.*,[field] = stuming ,[iH5Pay] =  ''
                    from TB_ExtStudentPayConfig
				        left join TB_ExtStudent on TB_ExtStudent.sStuID = TB_ExtStudentPayConfig.sStuID and TB_ExtStudent.sIsDel ='N'
                        left join TB_ExtStudentSKTeacher on TB_ExtStudentSKTeacher.sStuID = TB_ExtStudent.sStuID
                        left join TB_ExtStudentClass on TB_ExtStudentClass.sClassID = TB_ExtStudentSKTeacher.sClassID
                    where isnull(TB_ExtStudentPayConfig.sIsDel,'N') = 'N' and sSPID = '{2}'  and TB_ExtStudentClass.sSkyCID ='{0}' and TB_ExtStudentClass.sSkyTID='{1}' order by TB_ExtStudentClass.sSkyCID,TB_ExtStudentClass.sSkyTID,stuming ";
            string cid = entity.sSPID;
            if (string.IsNullOrEmpty(cid))
            {
                cid = "yyyyMM";
            }
            sSQL = string.Format(sSQL, SafeSql(entity.sSkyCID), SafeSql(entity.sSkyTID), SafeSql(cid));

            DataTable sdt = new DataTable();
            res.ExecuteSQL(sSQL, ref sdt);



            sSQL = @" 
            select sSkyYID,TB_ExtStudent.* 
            from TB_ExtStudent   
            left join TB_ExtStudentSKTeacher on TB_ExtStudentSKTeacher.sStuID = TB_ExtStudent.sStuID
            left join TB_ExtStudentClass on TB_ExtStudentClass.sClassID = TB_ExtStudentSKTeacher.sClassID where 1=1 ";
            // In this method sSearch has not been cleared yet, so this reset keeps the previous
            // call's filters and ORDER BY out of the student query.
            sSearch = "";

            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += "and sSkyCID = '" + SafeSql(entity.sSkyCID) + "'  ";
            }

            SkySortInit(ref pPage);
            sSearch += "order by " + pPage.sKeyID + " " + pPage.sOrder;

            sSQL += sSearch;

            pPage.sSQL = sSQL;
            i = res.PaginationPage(sSQL, ref pPage);

        

    

            return i;
        }

        /// <summary>
        /// Doubles every single quote so a value stays inside its '...' literal; for example, a'b
        /// becomes a''b. A null input returns null, which string concatenation and string.Format
        /// both treat as empty text.
        /// </summary>
        private static string SafeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
