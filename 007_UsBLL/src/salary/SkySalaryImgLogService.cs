/*
 * Serves import-log records for salary tables and the Excel import step. GetList and GetListKpi
 * build filtered SQL strings and page them through DbTools.PaginationPage. getCheckDataExcel gets
 * the target table's field list from getTableStructure and reads Sheet1 of the workbook through
 * getExcelData. It then copies each Excel row into a new table whose string columns are named from
 * the field list's SKYSYS_TXT values. Every method shares res, sSQL and sSearch and overwrites
 * them on each call.
 */
using System;
using System.Linq;
using Us.FrameWork;
using Us.Entity;
using System.Data;
using Us.BLL.tools;
using System.Data.SqlClient;


namespace Us.BLL.salary
{
    public class SkySalaryImgLogService : BaseService, IService<SkySalaryImgLog>
    {
        public DbTools res = new DbTools();
        public string sSQL = "";
        public string sSearch = "";

        /// <summary>
        /// Returns the row count from PaginationPage. sImpInfo is a contains match, while
        /// sSTableName and sOprType must match exactly. Sorting comes from pPage after SkySortInit.
        /// </summary>
        public int GetList(SkySalaryImgLog objType, ref PaginationPage pPage)
        {
            int count = 0;
            sSearch = "";
            sSQL = "select  ";
            sSQL += "* from " + objType.GetType().Name + " where 1=1 ";
            sSQL = "SELECT * from t_SkySalaryImgLog where 1=1";
            if (objType.sImpInfo != "") 
            {
                sSearch = sSearch + " and sImpInfo like " + "'%" + SafeSql(objType.sImpInfo) + "%'";
            }
            if (!string.IsNullOrEmpty(objType.sSTableName)) if (!string.IsNullOrEmpty(objType.sSTableName)) 
            {
                sSearch = sSearch + " and sSTableName = '" + SafeSql(objType.sSTableName) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sOprType))
            {
                sSearch = sSearch + " and sOprType = '" + SafeSql(objType.sOprType) + "'";
            }
            SkySortInit(ref pPage);
            sSearch = sSearch + " order by " + pPage.sKeyID + "  " + pPage.sOrder;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            count = res.PaginationPage(sSQL, ref pPage);
            return count;
        }
        public SkySalaryImgLog GetEntityByEntity(SkySalaryImgLog entity)
        {
            return (SkySalaryImgLog)res.GetEntityByEntity(entity);
        }
        public SkySalaryImgLog GetEntityByEntitySQL(SkySalaryImgLog entity) 
        {
            return (SkySalaryImgLog)res.GetEntityByEntity(entity);
        }
        public int AddByEntity(SkySalaryImgLog entity)
        {
            int addState = 0;
            addState = res.AddByEntity(entity);
            return addState;
        }
        public int UpdateByEntity(SkySalaryImgLog entity)
        {
            return res.UpdateByEntity(entity);
        }

        public DataTable getTableStructure(string sTName)
        {
            DataTable dt = new DataTable();
            sSQL = "select * from sys_procAll('BLL/v9_salary/ImgLog/a_getTableStructure.cs','" + SafeSql(sTName) + "','',@sCompIDes,@sSList)  where 1=1 ";
            
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
        /// <summary>
        /// Reads only the sheet named "Sheet1". dt is replaced by the created table. Returns 0 when
        /// it has at least one row and 1 when it is empty.
        /// </summary>
        public int getExcelData(string sExcelPath, ref DataTable dt)
        {

            SkyTools st = new SkyTools();

            string sSheetName = "Sheet1";

            dt = st.DataSkyDataCreateExcelDT(sSheetName, sExcelPath);
            if (dt.Rows.Count > 0)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        /// <summary>
        /// 获取excel表中的列，格式转为表单的xx表单结构一样
        /// 先excel转dt，dt再对列转成string再返回
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <returns></returns>
        public int getCheckDataExcel(string sTName, string sExcelPath, ref DataTable dt, ref DataTable dtFiled)
        {
            // dtFiled is filled even when the Excel read fails. In that case dt becomes an empty
            // table with no columns, and iRt (1) is returned.
            dtFiled = getTableStructure(sTName);

            DataTable dttmp = new DataTable();
            DataTable newdt = new DataTable();
            int iRt = getExcelData(sExcelPath, ref dttmp);
            if (iRt == 0)
            {
                string sFieldsName = "";
                 DataRow dr2, mDr;
                 // One string column per field row, named from SKYSYS_TXT after UsToolsIsDBNull.
                 // Two field rows with the same text make Columns.Add throw
                 // DuplicateNameException, which is not caught here.
                 for (int i = 0; i < dtFiled.Rows.Count; i++)
                 {
                     sFieldsName = res.UsToolsIsDBNull(dtFiled.Rows[i]["SKYSYS_TXT"]);
                     DataColumn aCol = new DataColumn(sFieldsName, typeof(string));
                     newdt.Columns.Add(aCol);
                 }
                for (int i = 0; i < dttmp.Rows.Count; i++)
                {
                     mDr = dttmp.Rows[i];
                     dr2 = newdt.NewRow();
                    
                     // Columns are matched by name. An Excel column with no same-named column in
                     // newdt throws inside the try and is skipped. Example: Excel columns A,B,C
                     // and fields B,C,D copy B and C, and D stays DBNull.
                     for (int j = 0; j < dttmp.Columns.Count; j++)
                    {
                        sFieldsName = dttmp.Columns[j].ColumnName;
                        try
                        {
                            dr2[sFieldsName] = mDr[sFieldsName];
                        }
                        catch (Exception e) { }
                    }
                    // Each Excel row adds one row, even when none of its columns matched.
                    newdt.Rows.Add(dr2);
                }
            }
            dt=newdt;
            return iRt;
        }

        /// <summary>
        /// Fills the placeholders with dCreateDate and dUpdateDate as the date range, iIsDel as an
        /// excluded prefix and sCreateBy as a required prefix. sUpdateBy, when given, must match
        /// exactly. Unlike GetList, it does not call SkySortInit and orders by "1=1". Returns the
        /// PaginationPage count.
        /// </summary>
        public int GetListKpi(SkySalaryImgLog objType,ref PaginationPage pPage)
        {
            int count = 0;
            sSearch = "";
            sSQL = "select  ";
            sSQL += "* from " + objType.GetType().Name + " where 1=1 ";
            sSQL = "SELECT * from dual ";
            sSQL = "Select 'dfdfd' AS CreateName from dual  where dCreateDate between   '{0}' and '{1}' and iIsDel not like '{2}%' and sCreateBy like '{3}%'  ";
            sSQL = string.Format(sSQL, objType.dCreateDate, objType.dUpdateDate, objType.iIsDel, SafeSql(objType.sCreateBy));
            if (!string.IsNullOrEmpty(objType.sUpdateBy))
            {
                sSearch = sSearch + " and sUpdateBy = '" + SafeSql(objType.sUpdateBy) + "'";
            }
            sSearch = sSearch + " order by 1=1  ";
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            count = res.PaginationPage(sSQL, ref pPage);
            return count;
        }

        /// <summary>
        /// Same escaping as elsewhere: null or empty unchanged, backslashes and quotes doubled.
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
