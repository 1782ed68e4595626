/*
 * Reads .xls and .xlsx workbooks with NPOI into ADO.NET tables, choosing the HSSF or XSSF reader
 * from the file extension. UsReadExcelFile loads one named sheet into a DataTable, and
 * UsReadExcelFileDs loads every sheet into a DataSet with one table per sheet. Each reader opens
 * the file read-only, builds the workbook from the stream, closes the file, then takes the first
 * row as column names and copies each later cell as text. The four readers share the same steps
 * and differ only in workbook and row types and in how many sheets they read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Data;

using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;

namespace Us.FrameWork
{
    public class UsExcelNPOITools
    {
        #region 读取Excel文件
        /// <summary>
        /// Lowercases the extension (not the path, which is case-sensitive on Linux) before picking a reader, so ".XLSX" and ".xls" match too. Any other
        /// extension returns an empty table with no columns, and nothing is thrown.
        /// </summary>
        public static DataTable UsReadExcelFile(string filePath, string SheetName = "Sheet1")
        {
            string extension = Path.GetExtension(filePath).ToLower();

            DataTable dt = new DataTable();

            // Path.GetExtension returns only the final extension, so "report.xls.xlsx" goes to the
            // XLSX reader.
            if (".xlsx" == extension)
            {
                dt = ReadXLSX(filePath, SheetName);
            }
            else if (".xls" == extension)
            {
                dt = ReadXLS(filePath, SheetName);
            }
            return dt;
        }
        /// <summary>
        /// Reads every sheet instead of one; an unrecognised extension returns an empty DataSet
        /// with no tables, and nothing is thrown.
        /// </summary>
        public static DataSet UsReadExcelFileDs(string filePath)
        {
            string extension = Path.GetExtension(filePath).ToLower();

            DataSet ds = new DataSet();

            if (".xlsx" == extension)
            {
                ds = ReadXLSXDs(filePath);
            }
            else if (".xls" == extension)
            {
                ds = ReadXLSDs(filePath);
            }
            return ds;
        }

        /// <summary>
        /// 读取Excel文件的数据: xls Excel97-2003
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="SheetName">工作簿名称</param>
        static DataTable ReadXLS(string filePath, string SheetName = "Sheet1")
        {
            HSSFWorkbook xssfworkbook;
            // The workbook is built from the stream inside the using block, and the sheet is then
            // read from the workbook after the file is closed.
            using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    xssfworkbook = new HSSFWorkbook(file);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            // Only the requested sheet is read; any other sheets in the workbook are ignored.
            ISheet sheet = xssfworkbook.GetSheet(SheetName);//将xls文件作为一个表格
            System.Collections.IEnumerator rows = sheet.GetRowEnumerator();

            DataTable dt_Temp = new DataTable();
            // The table takes the requested name, which is also the name passed to GetSheet.
            dt_Temp.TableName = SheetName;
            //（首行为列名）
            rows.MoveNext();
            // The first row the enumerator returns becomes the header, and the text of each of its
            // cells becomes a string column name.
            HSSFRow headerRow = (HSSFRow)rows.Current;
            // LastCellNum is one past the last cell index, so a header with cells A to C gives 3
            // and creates columns 0, 1 and 2.
            for (int j = 0; j < sheet.GetRow(0).LastCellNum; j++)
            {
                dt_Temp.Columns.Add(headerRow.GetCell(j).ToString());
            }

            //得到数据的行
            while (rows.MoveNext())
            {
                HSSFRow row = (HSSFRow)rows.Current;
                DataRow dr = dt_Temp.NewRow();
                // Cells are copied by position, so a data row must have no more cells than the
                // header has columns; with a 3-column header, a row ending at column B fills
                // columns 0 and 1 and leaves column 2 unset.
                for (int i = 0; i < row.LastCellNum; i++)
                {
                    ICell cell = row.GetCell(i);
                    // A gap inside a row has no cell object, so a null is stored without calling
                    // ToString on it.
                    if (cell == null)
                    {
                        dr[i] = null;
                    }
                    else
                    {
                        // ToString gives the cell's text form, so every value is stored as a
                        // string, matching the string columns created from the header.
                        dr[i] = cell.ToString();
                    }

                }
                // The row is added even if none of its cells held a value.
                dt_Temp.Rows.Add(dr);

            }
            return dt_Temp;
        }
        /// <summary>
        /// 读取Excel文件的数据: xlsx Excel2007-2010
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="SheetName">工作簿名称</param>
        private static DataTable ReadXLSX(string filePath, string SheetName = "Sheet1")
        {
            // Same steps as ReadXLS, using the XSSF workbook and row types for the zipped XML
            // format.
            XSSFWorkbook xssfworkbook;
            using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    xssfworkbook = new XSSFWorkbook(file);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            ISheet sheet = xssfworkbook.GetSheet(SheetName);//将xlsx文件作为一个表格
            System.Collections.IEnumerator rows = sheet.GetRowEnumerator();

            DataTable dt_Temp = new DataTable();
            dt_Temp.TableName = SheetName;
            //（首行为列名）
            rows.MoveNext();
            XSSFRow headerRow = (XSSFRow)rows.Current;
            for (int j = 0; j < sheet.GetRow(0).LastCellNum; j++)
            {
                dt_Temp.Columns.Add(headerRow.GetCell(j).ToString());
            }

            //得到数据的行
            while (rows.MoveNext())
            {
                XSSFRow row = (XSSFRow)rows.Current;
                DataRow dr = dt_Temp.NewRow();
                for (int i = 0; i < row.LastCellNum; i++)
                {
                    ICell cell = row.GetCell(i);
                    if (cell == null)
                    {
                        dr[i] = null;
                    }
                    else
                    {
                        dr[i] = cell.ToString();
                    }

                }
                dt_Temp.Rows.Add(dr);

            }
            return dt_Temp;
        }
        /// <summary>
        /// 读取Excel文件的数据: xls Excel97-2003
        /// </summary>
        /// <param name="filePath">文件路径</param>
        static DataSet ReadXLSDs(string filePath)
        {
            // Same per-sheet parsing as ReadXLS, repeated for every sheet in workbook order.
            HSSFWorkbook xssfworkbook;
            using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    xssfworkbook = new HSSFWorkbook(file);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            DataSet ds = new DataSet();
            // A workbook with no sheets skips the loop and returns an empty DataSet.
            int icount = xssfworkbook.NumberOfSheets;
            for (int i = 0; i < icount; i++)
            {
                ISheet sheet = xssfworkbook.GetSheetAt(i);
                System.Collections.IEnumerator rows = sheet.GetRowEnumerator();
                DataTable dt_Temp = new DataTable();
                // Tables take the workbook's own sheet names, so callers can find each one by
                // sheet name in ds.Tables.
                dt_Temp.TableName = xssfworkbook.GetSheetName(i);

                //（首行为列名）
                rows.MoveNext();
                // Each sheet is read like a single sheet: its first enumerated row is the header,
                // and row 0 gives the column count.
                HSSFRow headerRow = (HSSFRow)rows.Current;
                for (int j = 0; j < sheet.GetRow(0).LastCellNum; j++)
                {
                    dt_Temp.Columns.Add(headerRow.GetCell(j).ToString());
                }
                while (rows.MoveNext())
                {
                    HSSFRow row = (HSSFRow)rows.Current;
                    DataRow dr = dt_Temp.NewRow();
                    // The cell index is k because i already holds the sheet index.
                    for (int k = 0; k < row.LastCellNum; k++)
                    {
                        ICell cell = row.GetCell(k);
                        if (cell == null)
                        {
                            dr[k] = null;
                        }
                        else
                        {
                            dr[k] = cell.ToString();
                        }

                    }
                    dt_Temp.Rows.Add(dr);

                }
                // Each sheet's table is added only after all its rows are filled, so tables end up
                // at the same index as GetSheetAt.
                ds.Tables.Add(dt_Temp);
            }
            return ds;
        }
        /// <summary>
        /// 读取Excel文件的数据: xlsx Excel2007-2010
        /// </summary>
        /// <param name="filePath">文件路径</param>
        private static DataSet ReadXLSXDs(string filePath)
        {
            // XLSX counterpart of ReadXLSDs, differing only in the XSSF workbook and row types.
            XSSFWorkbook xssfworkbook;
            using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    xssfworkbook = new XSSFWorkbook(file);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            DataSet ds = new DataSet();
            int icount = xssfworkbook.NumberOfSheets;
            for (int i = 0; i < icount; i++)
            {
                ISheet sheet = xssfworkbook.GetSheetAt(i);
                System.Collections.IEnumerator rows = sheet.GetRowEnumerator();
                DataTable dt_Temp = new DataTable();
                dt_Temp.TableName = xssfworkbook.GetSheetName(i);

                //（首行为列名）
                rows.MoveNext();
                XSSFRow headerRow = (XSSFRow)rows.Current;
                // As in the other readers, the header width comes from row 0 while the names come
                // from the first enumerated row.
                for (int j = 0; j < sheet.GetRow(0).LastCellNum; j++)
                {
                    dt_Temp.Columns.Add(headerRow.GetCell(j).ToString());
                }
                while (rows.MoveNext())
                {
                    XSSFRow row = (XSSFRow)rows.Current;
                    DataRow dr = dt_Temp.NewRow();
                    for (int k = 0; k < row.LastCellNum; k++)
                    {
                        ICell cell = row.GetCell(k);
                        if (cell == null)
                        {
                            dr[k] = null;
                        }
                        else
                        {
                            dr[k] = cell.ToString();
                        }

                    }
                    dt_Temp.Rows.Add(dr);

                }
                ds.Tables.Add(dt_Temp);
            }
            // The returned DataSet holds one table per sheet, in the workbook's sheet order.
            return ds;
        }
        #endregion
    }
}
