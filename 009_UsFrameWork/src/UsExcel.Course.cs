/*
 * Builds a timetable sheet with one row per distinct class or room and one column per day and
 * period; each cell lists the course, teacher and room of the matching course rows. The three
 * public methods only choose which columns key, name and match the rows, and all share
 * UsExcelDataTableCourseXJ. Layout comes from sExcelTypeKey. The file path, sheet name and
 * download name get defaults like UsExcelDataTable's, written back to uExcel, and the file can be
 * sent through UsExportExcelOut. An optional .xls template supplies only sheet-level settings,
 * since all its rows are removed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Us.FrameWork
{
    /// <summary>
    /// 课程表导出：行为班级（或教室），列为 星期 × 节次，单元格为该节的课程/教师/教室
    /// 课程表数据的节次列 sValue 为 (星期-1)*每天节数+节次（从 1 开始）
    /// </summary>
    public partial class UsExcel
    {
        /// <summary>
        /// 课程表导出（按班级）
        /// </summary>
        /// <param name="uExcel">Excel属性类，sExcelTypeKey 为 "天数-每天节数的一半"</param>
        /// <param name="dtCourse">课程表数据</param>
        /// <param name="sDemoPath">模版文件（存在时使用其第一个工作表的打印设置）</param>
        public int UsExcelDataTableCourse_XJDZ(ref UsExcelSet uExcel, DataTable dtCourse, string sDemoPath)
        {
            // Rows are keyed and named by sCouID and sCouName, and each row's cells take the
            // course rows whose sSkyCID equals that key. XJZZ passes the same three columns.
            return UsExcelDataTableCourseXJ(ref uExcel, dtCourse, sDemoPath, "sCouID", "sCouName", "sSkyCID");
        }

        /// <summary>
        /// 课程表导出（按班级，走班）
        /// </summary>
        public int UsExcelDataTableCourse_XJZZ(ref UsExcelSet uExcel, DataTable dtCourse, string sDemoPath)
        {
            return UsExcelDataTableCourseXJ(ref uExcel, dtCourse, sDemoPath, "sCouID", "sCouName", "sSkyCID");
        }

        /// <summary>
        /// 课程表导出（按教室）
        /// </summary>
        public int UsExcelDataTableCourse_XJRoom(ref UsExcelSet uExcel, DataTable dtCourse, string sDemoPath)
        {
            // Rooms are keyed and matched on sSkyRmsn and labelled with sRoom.
            return UsExcelDataTableCourseXJ(ref uExcel, dtCourse, sDemoPath, "sSkyRmsn", "sRoom", "sSkyRmsn");
        }

        /// <summary>
        /// 课程表导出：sKeyColumn 的每个值一行（名称取 sNameColumn），
        /// 单元格为 sFilterColumn=该值 且 sValue=节次 的各行
        /// </summary>
        int UsExcelDataTableCourseXJ(ref UsExcelSet uExcel, DataTable dtCourse, string sDemoPath, string sKeyColumn, string sNameColumn, string sFilterColumn)
        {
            string[] vDays = new string[] { "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };
            // Defaults are 5 days and 4 half-day units, and the second number is doubled into
            // periods. Example: '6-5' gives 6 days of 10 periods, while an unparsable or
            // non-positive part, as in '' or '0-x', keeps its default.
            int iDays = 5, iPairs = 4;
            string[] vType = (uExcel.sExcelTypeKey ?? "").Split('-');
            int iValue;
            if (vType.Length > 0 && int.TryParse(vType[0], out iValue) && iValue > 0) iDays = iValue;
            if (vType.Length > 1 && int.TryParse(vType[1], out iValue) && iValue > 0) iPairs = iValue;
            int iNumber = iPairs * 2;

            if (string.IsNullOrEmpty(uExcel.sSheet))
            {
                uExcel.sSheet = "Sheet1";
            }
            if (string.IsNullOrEmpty(uExcel.sSavePath))
            {
                uExcel.sSavePath = "/Temp/Export/" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xls";
            }
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                uExcel.sShowName = "课程表_" + DateTime.Now.ToString("yyyyMMddHHmmss");
            }
            string sPath = UsExcelPhysicalPath(uExcel.sSavePath);
            Directory.CreateDirectory(Path.GetDirectoryName(sPath));

            HSSFWorkbook oWb;
            // A template is opened as HSSF, so it must be an .xls file; if the file is missing, a
            // new workbook is used instead.
            string sTemplate = string.IsNullOrEmpty(sDemoPath) ? "" : UsExcelPhysicalPath(sDemoPath);
            ISheet oSheet;
            if (sTemplate != "" && File.Exists(sTemplate))
            {
                using (FileStream file = new FileStream(sTemplate, FileMode.Open, FileAccess.Read))
                {
                    oWb = new HSSFWorkbook(file);
                }
                oSheet = oWb.GetSheetAt(0);
                oWb.SetSheetName(0, uExcel.sSheet);
                // Every row is removed, last to first, so the cell content goes while the sheet's
                // print setup, margins and column widths stay; Landscape is then set from uExcel.
                for (int r = oSheet.LastRowNum; r >= 0; r--)
                {
                    IRow row = oSheet.GetRow(r);
                    if (row != null) oSheet.RemoveRow(row);
                }
            }
            else
            {
                oWb = new HSSFWorkbook();
                oSheet = oWb.CreateSheet(uExcel.sSheet);
            }
            oSheet.PrintSetup.Landscape = uExcel.Landscape;

            // One bordered, centred, wrapping style is shared by all header and timetable cells;
            // wrapping is what lets the \n breaks in cells show as separate lines.
            ICellStyle style = oWb.CreateCellStyle();
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            style.Alignment = HorizontalAlignment.Center;
            style.VerticalAlignment = VerticalAlignment.Center;
            style.WrapText = true;
            ICellStyle styleTitle = oWb.CreateCellStyle();
            styleTitle.Alignment = HorizontalAlignment.Center;
            IFont fontTitle = oWb.CreateFont();
            fontTitle.FontHeightInPoints = 16;
            styleTitle.SetFont(fontTitle);

            // Column 0 holds the names, so the grid spans columns 1 to days × periods; 5 days of 8
            // periods end at column 40.
            int iLastCol = iDays * iNumber;
            int iRow = -1;
            if (!string.IsNullOrEmpty(uExcel.sTitle))
            {
                iRow++;
                oSheet.CreateRow(iRow).CreateCell(0).SetCellValue(uExcel.sTitle);
                oSheet.GetRow(iRow).GetCell(0).CellStyle = styleTitle;
                UsExcelSetCellMerge(oSheet, iRow, iRow, 0, iLastCol);
            }
            if (!string.IsNullOrEmpty(uExcel.sTitleSub))
            {
                iRow++;
                oSheet.CreateRow(iRow).CreateCell(0).SetCellValue(uExcel.sTitleSub);
                UsExcelSetCellMerge(oSheet, iRow, iRow, 0, iLastCol);
            }
            //表头：星期、节次
            IRow rowDay = oSheet.CreateRow(++iRow);
            IRow rowNumber = oSheet.CreateRow(++iRow);
            rowDay.CreateCell(0).SetCellValue("名称");
            rowNumber.CreateCell(0);
            UsExcelSetCellMerge(oSheet, iRow - 1, iRow, 0, 0);
            for (int d = 0; d < iDays; d++)
            {
                for (int n = 0; n < iNumber; n++)
                {
                    // The column index equals the slot number stored in sValue: day d (from 0) and
                    // period n give d * iNumber + n + 1, so Tuesday period 3 with 8 periods is
                    // column 11.
                    int iCol = d * iNumber + n + 1;
                    rowDay.CreateCell(iCol).SetCellValue(n == 0 ? (d < vDays.Length ? vDays[d] : "第" + (d + 1).ToString() + "天") : "");
                    rowNumber.CreateCell(iCol).SetCellValue((n + 1).ToString());
                    rowDay.GetCell(iCol).CellStyle = style;
                    rowNumber.GetCell(iCol).CellStyle = style;
                }
                UsExcelSetCellMerge(oSheet, iRow - 1, iRow - 1, d * iNumber + 1, d * iNumber + iNumber);
            }
            rowDay.GetCell(0).CellStyle = style;
            rowNumber.GetCell(0).CellStyle = style;
            oSheet.SetColumnWidth(0, 16 * 256);

            //每个班级（教室）一行
            List<string> lKeys = new List<string>();
            Dictionary<string, string> dNames = new Dictionary<string, string>();
            foreach (DataRow dr in dtCourse.Rows)
            {
                string sKey = UsExcelColumnText(dr, sKeyColumn);
                if (sKey != "" && !dNames.ContainsKey(sKey))
                {
                    lKeys.Add(sKey);
                    dNames.Add(sKey, UsExcelColumnText(dr, sNameColumn));
                }
            }
            foreach (string sKey in lKeys)
            {
                IRow row = oSheet.CreateRow(++iRow);
                row.CreateCell(0).SetCellValue(dNames[sKey] == "" ? sKey : dNames[sKey]);
                row.GetCell(0).CellStyle = style;
                for (int d = 0; d < iDays; d++)
                {
                    for (int n = 0; n < iNumber; n++)
                    {
                        // Each cell rescans every course row, so the work is keys × slots × rows:
                        // 30 classes, 40 slots and 1000 rows mean 1.2 million checks.
                        string sSlot = (d * iNumber + n + 1).ToString();
                        List<string> lText = new List<string>();
                        foreach (DataRow dr in dtCourse.Rows)
                        {
                            if (UsExcelColumnText(dr, sFilterColumn) == sKey && UsExcelColumnText(dr, "sValue") == sSlot)
                            {
                                string sName = UsExcelColumnText(dr, "sShortName");
                                // Each match adds the short name (or the full course name),
                                // teacher and room on three lines, and several matches in one slot
                                // are stacked.
                                lText.Add((sName == "" ? UsExcelColumnText(dr, "sCouName") : sName) + "\n" + UsExcelColumnText(dr, "sTeacher") + "\n" + UsExcelColumnText(dr, "sRoom"));
                            }
                        }
                        ICell cell = row.CreateCell(d * iNumber + n + 1);
                        // Trim('\n') drops newlines only at the two ends, so a lone match with no
                        // teacher or room, '数学\n\n', shows as 数学.
                        cell.SetCellValue(string.Join("\n", lText.ToArray()).Trim('\n'));
                        cell.CellStyle = style;
                    }
                }
            }
            using (FileStream file = File.Create(sPath))
            {
                oWb.Write(file);
            }
            if (uExcel.bExcelToClient)
            {
                UsExportExcelOut(sPath, uExcel.sShowName);
            }
            // The return value is the number of class or room rows, not the number of course
            // records.
            return lKeys.Count;
        }

        /// <summary>
        /// 列的文字（没有该列或为 DBNull 时为空）
        /// </summary>
        static string UsExcelColumnText(DataRow dr, string sColumn)
        {
            // Missing columns and DBNull read as empty, so tables without sShortName, sTeacher or
            // sRoom still export.
            return dr.Table.Columns.Contains(sColumn) && !(dr[sColumn] is DBNull) ? dr[sColumn].ToString().Trim() : "";
        }
    }
}
