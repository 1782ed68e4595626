/*
 * Fills a copy of an Excel template with a DataTable through Office interop and saves it under a
 * new name. ExportExcel starts Excel and opens the template. It can rename the first sheet and
 * write a merged title row, then calls DataTableToExcel for the cells, SaveAs for the file and
 * Close to shut Excel down. It returns 1 when the template file is missing and 0 after an interop
 * save that succeeds. If any exception is thrown, or the save fails, it hands the same entity to
 * ExcelExportNPOI.ExportExcel and returns that result.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;

namespace Us.BLL.export
{
    /// <summary>
    /// Excel导出类（Office组件处理，失败时改用NPOI导出）
    /// </summary>
    public class ExcelExport
    {
        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="Entity"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ExportExcel(ExcelExportEntity Entity)
        {
            // Declared outside the try so the catch block can still close whatever was opened
            // before the failure.
            Microsoft.Office.Interop.Excel.ApplicationClass excel = null;
            Microsoft.Office.Interop.Excel.Workbook workbook = null;//一个工作簿
            try
            {
                int i = 0;
                excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
                Workbooks wbs = excel.Workbooks;//所有工作簿
                Worksheet worksheet;//工作表

                string sFilePath = Entity.sFilePath;//导出的模板文件地址
                // A missing template quits Excel and returns 1 without trying the NPOI path.
                if (!File.Exists(sFilePath))
                {
                    excel.Quit();
                    excel = null;
                    i = 1;
                    return i;
                }
                string sPathTo = Entity.sPathTo;//导出的文件全名

                if (excel != null)
                {
                    excel.ScreenUpdating = false;//关闭屏幕刷新
                    excel.Visible = false;//导出的Excel不可见
                    excel.UserControl = true;//用户控制权

                    //打开工作簿
                    workbook = excel.Workbooks.Open(sFilePath, Type.Missing, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, true);
                    // Worksheets are indexed from 1, so this takes the template's first sheet.
                    worksheet = (Worksheet)workbook.Worksheets[1];//工作表
                    if (!string.IsNullOrEmpty(Entity.sPageFoot))//换工作表名称。
                    {
                        worksheet.Name = Entity.sPageFoot;
                    }
                    if (!string.IsNullOrEmpty(Entity.sTitle))//标题
                    {
                        // Merges row 1 across as many columns as the table has, e.g. 5 columns
                        // give A1:E1, and the title goes in A1.
                        worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[1, Entity.dtExcelExport.Columns.Count]).Merge(Type.Missing);
                        worksheet.Cells[1, 1] = Entity.sTitle;//填充数据到行
                    }
                    // The bool result is ignored, so an empty table still saves the template with
                    // its title.
                    DataTableToExcel(Entity.dtExcelExport, excel, workbook, worksheet, Entity.iStartRow, Entity.iWarpText);

                    excel.ScreenUpdating = true;

                    // SaveAs reports failure as false instead of throwing, which lets Excel be
                    // closed before the fallback runs.
                    bool bSaved = SaveAs(sPathTo, workbook);

                    Close(workbook, wbs, excel);
                    // Cleared so that later code in this method does not use the COM objects that
                    // Close has already shut.
                    workbook = null;
                    excel = null;
                    if (!bSaved)
                    {
                        // The NPOI export rebuilds the output from the same entity, so the result
                        // depends only on that path.
                        return ExcelExportNPOI.ExportExcel(Entity);
                    }
                }

                // Reached with 0 after an interop save that succeeded.
                return i;
            }
            catch (Exception)
            {
                // Cleanup errors are swallowed so that the NPOI fallback below is still reached.
                try
                {
                    if (workbook != null)
                    {
                        workbook.Close(false, Type.Missing, Type.Missing);
                    }
                    if (excel != null)
                    {
                        excel.Quit();
                    }
                }
                catch (Exception)
                {
                }
                return ExcelExportNPOI.ExportExcel(Entity);
            }
        }
        /// <summary>
        /// 将DataTable的数据填充到EXCEL中
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="excel"></param>
        /// <param name="workbook"></param>
        /// <param name="worksheet"></param>
        /// <param name="iRowStarIndex"></param>
        /// <param name="iWarpText"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DataTableToExcel(System.Data.DataTable dataTable, Microsoft.Office.Interop.Excel.Application excel, Microsoft.Office.Interop.Excel.Workbook workbook, Worksheet worksheet, int iRowStarIndex, int iWarpText)
        {
            //填充数据的范围
            Microsoft.Office.Interop.Excel.Range range;

            //行数和列数
            int iRowCount = dataTable.Rows.Count;
            int iColCount = dataTable.Columns.Count;

            // An empty table writes nothing, adds no borders and returns false.
            if (iRowCount == 0)
            {
                return false;
            }
            // Spans one row more than the data, e.g. start row 3 with 4 rows and 2 columns covers
            // A3:B7; range2 is A:C of the start row and serves as the format source.
            range = worksheet.get_Range(excel.Cells[iRowStarIndex, 1], excel.Cells[iRowCount + iRowStarIndex, iColCount]);
            Microsoft.Office.Interop.Excel.Range range2 = worksheet.get_Range("A" + iRowStarIndex, "C" + iRowStarIndex);

            // Reading FormulaR1C1 of a multi-cell range gives a 2-D array indexed from 1, hence
            // the i + 1, j + 1 indexing below; it is read before the format copies, so the
            // empty-cell test reflects the sheet as opened.
            var dataArry = (Array)(range.FormulaR1C1);

            for (var i = 0; i < iRowCount; i++)
            {
                //填充整行的格式
                Microsoft.Office.Interop.Excel.Range range_Line = worksheet.get_Range("A" + (i + iRowStarIndex), "Z" + (i + iRowStarIndex));
                //设置第一行的格式和模板一致。					
                range2.Copy(range_Line);
                // Copy applies range2 to columns A to Z of each data row, and the row height is
                // matched separately.
                range_Line.RowHeight = range2.RowHeight;
                // Only cells that are empty in the template receive data, so values already in the
                // template are kept.
                for (var j = 0; j < iColCount; j++)
                {
                    //只填充空单元格
                    if (string.IsNullOrEmpty(dataArry.GetValue(i + 1, j + 1).ToString()))
                    {
                        dataArry.SetValue(dataTable.Rows[i][j], i + 1, j + 1);
                        if (iWarpText == 1)//是否自动折行。
                        {
                            worksheet.get_Range(excel.Cells[i + iRowStarIndex, j + 1], excel.Cells[i + iRowStarIndex, j + 1]).Value2 = dataArry.GetValue(i + 1, j + 1);
                        }
                    }
                }
            }
            //加上边框
            worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[dataTable.Rows.Count + 1, dataTable.Columns.Count]).Borders.LineStyle = 1;
            // With wrapping off, the filled array goes back in one assignment; with wrapping on,
            // cells were already written one by one through Value2 in the loop.
            if (iWarpText == 0)//是否自动折行。
            {
                range.FormulaR1C1 = dataArry;
            }
            return true;
        }

        #region 其他
        /// <summary>
        /// 另为保存
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="wb"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SaveAs(object FileName, Microsoft.Office.Interop.Excel.Workbook wb)
        {
            try
            {
                // xlExclusive opens the saved file in exclusive access mode; any exception, such
                // as an unwritable target, becomes false.
                wb.SaveAs(FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 退出清理
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="wbs"></param>
        /// <param name="app"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Close(Microsoft.Office.Interop.Excel.Workbook wb, Microsoft.Office.Interop.Excel.Workbooks wbs, Microsoft.Office.Interop.Excel.Application app)
        {
            // The workbook is closed first, then the Workbooks collection, then the application.
            wb.Close(Type.Missing, Type.Missing, Type.Missing);
            wbs.Close();
            app.Quit();

            // Only this method's copies of the references are cleared; ExportExcel clears its own
            // variables after the call.
            wb = null;
            wbs = null;
            app = null;
            GC.Collect();//垃圾回收
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ExportExcelTitle(ExcelExportEntity Entity)
        {
            // Forwards unchanged; ExportExcel writes a title whenever sTitle is set.
            return ExportExcel(Entity);
        }

    }
}
