/*
 * Lists and edits teacher salary rows whose column list is stored per table and fetched through
 * sys_procAll. getTableStructure returns that field list, in a list variant or an edit variant
 * chosen by isList. getTableSQL turns the list's SKYSYS_TXT values into a select over the named
 * table. The GetList overloads and getDataTable append their filters to that SQL. Both GetList
 * overloads pass objType.iID as the table name. The three-argument overload also returns the field
 * structure and calls UsRemove after paging. Every method shares res, sSQL and sSearch and
 * overwrites them on each call.
 */
using System;
using System.Linq;
using Us.Entity;
using Us.FrameWork;
using System.Data;

namespace Us.BLL.salary
{
    public class SkySalaryTeacherService : BaseService, IService<SkySalaryTeacher>
    {
        public DbTools res = new DbTools();
        public string sSQL = "";
        public string sSearch = "";
        /// <summary>
        /// Two-argument list: exact filters on A.年, A.月, A.用户编号 and A.姓名. Unlike the three-argument
        /// overload, it does not set pPage.sSQL or call UsRemove.
        /// </summary>
        public int GetList(SkySalaryTeacher objType, ref PaginationPage pPage)
        {
            int count = 0;
            sSearch = "";
            sSQL = "select  ";
            sSQL += "* from " + objType.GetType().Name + " where 1=1 ";
            sSQL = "select A.姓名,A.年,A.月,A.年月,A.备注  ";
            sSQL = "select 姓名,基本工资,工资金额,备注 from t_SkyTmpCondition where 生成工号=" + objType.iID + " limit 0,1";
            // objType.iID serves as the table name, and the list variant of the structure supplies
            // the columns.
            sSQL = getTableSQL(objType.iID, true);

            if (!string.IsNullOrEmpty(objType.s年))
            {
                sSearch = sSearch + " and A.年 = '" + SafeSql(objType.s年) + "'";
            }
            if (!string.IsNullOrEmpty(objType.s月))
            {
                sSearch = sSearch + " and A.月 = '" + SafeSql(objType.s月) + "'";
            }

            if (!string.IsNullOrEmpty(objType.s用户编号))
            {
                sSearch = sSearch + " and A.用户编号 = '" + SafeSql(objType.s用户编号) + "'";
            }
            if (!string.IsNullOrEmpty(objType.s姓名))
            {
                sSearch = sSearch + " and A.姓名 = '" + SafeSql(objType.s姓名) + "'";
            }

            SkySortInit(ref pPage);
            sSearch = sSearch + " order by " + pPage.sKeyID + "  " + pPage.sOrder;
            sSQL += sSearch;
            count = res.PaginationPage(sSQL, ref pPage);
            return count;
        }
        public SkySalaryTeacher GetEntityByEntity(SkySalaryTeacher entity)
        {
            return (SkySalaryTeacher)res.GetEntityByEntity(entity);
        }
        public SkySalaryTeacher GetEntityByEntitySQL(SkySalaryTeacher entity) 
        {
            return (SkySalaryTeacher)res.GetEntityByEntity(entity);
        }
        public int AddByEntity(SkySalaryTeacher entity)
        {
            return res.AddByEntity(entity); ;
        }
        public int UpdateByEntity(SkySalaryTeacher entity)
        {
            return res.UpdateByEntity(entity);
        }
        /// <summary>
        /// 除得到查询SQL
        /// </summary>
        /// <param name="sTName"></param>
        /// <returns></returns>
        public string getTableSQL(string sTName, bool B)
        {
            string sResult = "";
            DataTable dt = getTableStructure(sTName, B);
            string sFileds = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sFileds += dt.Rows[i]["SKYSYS_TXT"].ToString()+",";
            }
            sFileds = sFileds.Trim(",".ToCharArray());
            sResult = "select " + sFileds + " from " + sTName + " where 1=1";
            return sResult;

        }
        /// <summary>
        /// 得到TABLE结构
        /// </summary>
        /// <param name="sTName"></param>
        /// <returns></returns>
        public DataTable getTableStructure(string sTName, bool isList)
        {
            DataTable dt = new DataTable();
            if (isList)
            {
                sSQL = "select * from sys_procAll('BLL/v9_salary/Teacher/a_getTableStructure.cs','" + SafeSql(sTName) + "','',@sCompIDes,@sSList) where 1 = 1 ";
            }
            else
            {
                sSQL = "select * from sys_procAll('BLL/v9_salary/Teacher/a_getTableStructure0.cs','" + SafeSql(sTName) + "','',@sCompIDes,@sSList) where 1=1 ";
            }

            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
        /// <summary>
        /// 得到编辑的数据
        /// </summary>
        /// <param name="sTName"></param>
        /// <param name="sID"></param>
        /// <returns></returns>
        public DataTable getDataTable(string sTName, string sID, ref DataTable dtFiled)
        {
            DataTable dt = new DataTable();
            sSQL = getTableSQL(sTName,false);
            sSQL = sSQL + " and a.UsId='" + SafeSql(sID) + "'";
            res.ExecuteSQL(sSQL, ref dt);
            //先得到编辑列表名
            dtFiled = getTableStructure(sTName, false);
            return dt;

        }

        /// <summary>
        /// Same as the two-argument GetList, plus an exact A.备注 filter. It returns the list-variant
        /// structure in dtFiled, queried here and again inside getTableSQL. It records the SQL in
        /// pPage.sSQL and calls UsRemove(count, ref pPage) after paging.
        /// </summary>
        public int GetList(SkySalaryTeacher objType, ref PaginationPage pPage, ref DataTable dtFiled)
        {
            dtFiled = getTableStructure(objType.iID, true);//获取字段结构
            int count = 0;
            sSearch = "";
            sSQL = "select  ";
            sSQL += "* from " + objType.GetType().Name + " where 1=1 ";
            sSQL = "select A.姓名,A.年,A.月,A.年月,A.备注  ";
            sSQL = "select 姓名,基本工资,工资金额,备注 from t_SkyTmpCondition where 生成工号=" + objType.iID + " limit 0,1";
            sSQL = getTableSQL(objType.iID, true);

            if (!string.IsNullOrEmpty(objType.s年))
            {
                sSearch = sSearch + " and A.年 = '" + SafeSql(objType.s年) + "'";
            }
            if (!string.IsNullOrEmpty(objType.s月))
            {
                sSearch = sSearch + " and A.月 = '" + SafeSql(objType.s月) + "'";
            }

            if (!string.IsNullOrEmpty(objType.s用户编号))
            {
                sSearch = sSearch + " and A.用户编号 = '" + SafeSql(objType.s用户编号) + "'";
            }
            if (!string.IsNullOrEmpty(objType.s姓名))
            {
                sSearch = sSearch + " and A.姓名 = '" + SafeSql(objType.s姓名) + "'";
            }
            if (!string.IsNullOrEmpty(objType.s备注))
            {
                sSearch = sSearch + " and A.备注 = '" + SafeSql(objType.s备注) + "'";
            }
            SkySortInit(ref pPage);
            sSearch = sSearch + " order by " + pPage.sKeyID + "  " + pPage.sOrder;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            count = res.PaginationPage(sSQL, ref pPage);
            UsRemove(count, ref pPage);

            return count;
        }

        /// <summary>
        /// Doubles backslashes and single quotes. Null or empty input is returned unchanged.
        /// </summary>
        private static string SafeSql(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
