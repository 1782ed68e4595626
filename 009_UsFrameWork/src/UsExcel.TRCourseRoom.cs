/*
 * Builds a legacy .xls workbook with one sheet per row of uExcel.dt, writes it to a server file,
 * and can then send that file to the client. Each sheet has optional title and subtitle rows, a
 * two-row header with eight fixed columns followed by configurable constraint columns, and one
 * body row for every dtCourse row whose PatternName equals the sheet row's PatternName. Empty
 * sheet name, save path and display name on uExcel are given defaults and written back through the
 * ref parameter, so the caller sees them. Requires a live HttpContext, because both the save path
 * and the template path go through Server.MapPath.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Us.FrameWork
{
    public partial class UsExcel
    {


        /// <summary>
        /// UsExcelDataTableTRCourseRoom 套表【教室】
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UsExcelDataTableTRCourseRoom(ref UsExcelSet uExcel, DataTable dtCourse, string[] sZDefault)
        {
            // i is returned at the end and no step changes it, so the method always returns 0.
            int i = 0;
            string s;
            // Row cursor: starting at -1 means the first pre-increment lands on row 0. It is reset
            // to -1 for every sheet in the loop below.
            int iRownum = -1;
            //sheet
            if (string.IsNullOrEmpty(uExcel.sSheet))
            {
                // This default only survives when uExcel.dt has no rows, because each loop pass
                // overwrites sSheet with the generated sheet name.
                uExcel.sSheet = "Sheet1";
            }
            //SavePath
            s = uExcel.sSavePath;
            if (string.IsNullOrEmpty(uExcel.sSavePath))
            {
                // App-relative default path with a millisecond timestamp, so separate calls get
                // distinct file names; it is stored back so the caller learns where the file went.
                s = @"Excel/TEMP/教室(" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + ").xls";
                uExcel.sSavePath = s;
            }
            // From here s is the physical disk path; every later File and Directory call and the
            // final export use this mapped value, not the relative one.
            s = System.Web.HttpContext.Current.Server.MapPath(s);
            //ShowName
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                // Download name handed to UsExportExcelOut; it is independent of the physical file
                // name.
                uExcel.sShowName = "教室(" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + ").xls";
            }

            String sZPatternName;
            String sZRoomName;

            int nCol;

            sZPatternName = "";
            sZRoomName = "";

            string sS01;

            //創建目錄
            string sDir;
            // The target folder is created ahead of time so File.Create further down does not fail
            // on a fresh deployment.
            sDir = Path.GetDirectoryName(s);
            if (!Directory.Exists(sDir))
            {
                Directory.CreateDirectory(sDir);
            }


            IWorkbook wb;
            ISheet sheet;
            bool SignSheetTemplate = false;

            // Optional template workbook. When it exists its first sheet is removed and generated
            // sheets are appended to what remains, and SignSheetTemplate stops the print-setup
            // block from overriding the template's settings.
            string StrPhyFile = HttpContext.Current.Server.MapPath(@"Excel/SampleExcel/SampleTeacher.xls");

            if (File.Exists(StrPhyFile))
            {
                FileStream file = new FileStream(StrPhyFile, FileMode.Open, FileAccess.ReadWrite);
                wb = new NPOI.HSSF.UserModel.HSSFWorkbook(file);
                wb.RemoveSheetAt(0);
                SignSheetTemplate = true;
            }
            else
            {
                wb = new NPOI.HSSF.UserModel.HSSFWorkbook();
            }

            DataRow dr;
            DataRow ddr;

            ICellStyle styleTitle;
            IFont fontTitle;
            ICellStyle styleSubTitle;
            IFont fontSubTitle;
            ICellStyle styleCellBody;
            ICellStyle styleCellLeft;
            ICellStyle styleCellBody2;
            IFont fontCellBody2;
            ICellStyle styleBlueSea;
            IFont fontBlueSea;

            ICellStyle stylecellBorderTitle;
            IFont stylefontBorderTitle;

            // n7A is the last column (12) that title, subtitle and remark rows are merged across;
            // n6A is the first constraint column, right after fixed columns 0 to 7.
            int n7A = 12;
            int n6A = 8;

            string[] SZExcelTitleKey;
            string[] SZExcelValueKey;

            // One sheet per dt row. The whole workbook is written to s at the end of every pass,
            // so the file is rewritten each time and the last write holds all sheets; with zero
            // rows no file is written here.
            for (int i1 = 0; i1 < uExcel.dt.Rows.Count; i1++)
            {
                dr = uExcel.dt.Rows[i1];
                sZPatternName = dr["PatternName"].ToString();
                sZRoomName = dr["RoomName"].ToString();

                // The 1-based index prefix keeps sheet names distinct when rooms repeat, e.g. two
                // rows for room A101 give "1_A101" and "2_A101".
                uExcel.sSheet = (i1 + 1).ToString() + "_" + sZRoomName;
                sheet = wb.CreateSheet(uExcel.sSheet);


                iRownum = -1;

                // Styles and fonts are created anew inside the loop, so the workbook gets a
                // separate set for every sheet.
                styleTitle = wb.CreateCellStyle();
                styleTitle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                styleTitle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;
                styleTitle.BorderBottom = BorderStyle.Thin;
                styleTitle.BorderLeft = BorderStyle.Thin;
                styleTitle.BorderRight = BorderStyle.Thin;
                styleTitle.BorderTop = BorderStyle.Thin;
                styleTitle.WrapText = true;
                fontTitle = wb.CreateFont();
                fontTitle.FontHeightInPoints = 10;
                fontTitle.FontName = "黑体";
                styleTitle.SetFont(fontTitle);

                styleSubTitle = wb.CreateCellStyle();
                styleSubTitle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                styleSubTitle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                styleSubTitle.BorderBottom = BorderStyle.Thin;
                styleSubTitle.BorderLeft = BorderStyle.Thin;
                styleSubTitle.BorderRight = BorderStyle.Thin;
                styleSubTitle.BorderTop = BorderStyle.Thin;
                styleSubTitle.WrapText = true;
                fontSubTitle = wb.CreateFont();
                fontSubTitle.FontHeightInPoints = 10;
                fontSubTitle.FontName = "黑体";
                styleSubTitle.SetFont(fontSubTitle);
 

                styleCellBody = wb.CreateCellStyle();
                styleCellLeft = wb.CreateCellStyle();
                styleCellLeft.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                styleCellLeft.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                styleCellLeft.WrapText = true;
                // Shares the subtitle font object rather than creating its own.
                styleCellLeft.SetFont(fontSubTitle);

                styleCellBody2 = wb.CreateCellStyle();
                styleCellBody2.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                styleCellBody2.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center; 
                styleCellBody2.BorderBottom = BorderStyle.Thin;
                styleCellBody2.BorderLeft = BorderStyle.Thin;
                styleCellBody2.BorderRight = BorderStyle.Thin;
                styleCellBody2.BorderTop = BorderStyle.Thin;
                styleCellBody2.WrapText = true;
                fontCellBody2 = wb.CreateFont();
                fontCellBody2.FontHeightInPoints = 10;
                fontCellBody2.Color = IndexedColors.Red.Index;
                fontCellBody2.FontName = "黑体";
                styleCellBody2.SetFont(fontCellBody2);


                styleBlueSea = wb.CreateCellStyle();
                styleBlueSea.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                styleBlueSea.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;
                styleBlueSea.BorderBottom = BorderStyle.Thin;
                styleBlueSea.BorderLeft = BorderStyle.Thin;
                styleBlueSea.BorderRight = BorderStyle.Thin;
                styleBlueSea.BorderTop = BorderStyle.Thin;
                styleBlueSea.WrapText = true;
                fontBlueSea = wb.CreateFont();
                fontBlueSea.FontHeightInPoints = 10;
                fontBlueSea.Color = IndexedColors.Black.Index;
                fontBlueSea.FontName = "黑体";
                fontBlueSea.Boldweight = 700;
                styleBlueSea.SetFont(fontBlueSea);



                //标题
                stylecellBorderTitle = wb.CreateCellStyle();
                stylecellBorderTitle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                stylecellBorderTitle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed; 
                stylecellBorderTitle.BorderBottom = BorderStyle.None;
                stylecellBorderTitle.BorderLeft = BorderStyle.None;
                stylecellBorderTitle.BorderRight = BorderStyle.None;
                stylecellBorderTitle.BorderTop = BorderStyle.None;
                stylecellBorderTitle.WrapText = true;
                stylefontBorderTitle = wb.CreateFont();
                stylefontBorderTitle.FontHeightInPoints = 20;
                stylefontBorderTitle.FontName = "黑体";
                stylecellBorderTitle.SetFont(stylefontBorderTitle);

                //副标题
                ICellStyle styleMatchTitle;
                IFont fontMatchTitle;
                styleMatchTitle = wb.CreateCellStyle();
                styleMatchTitle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                styleMatchTitle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;
                styleMatchTitle.BorderBottom = BorderStyle.None;
                styleMatchTitle.BorderLeft = BorderStyle.None;
                styleMatchTitle.BorderRight = BorderStyle.None;
                styleMatchTitle.BorderTop = BorderStyle.None;
                styleMatchTitle.WrapText = true;
                fontMatchTitle = wb.CreateFont();
                fontMatchTitle.FontHeightInPoints = 10;
                fontMatchTitle.FontName = "黑体";
                styleMatchTitle.SetFont(fontMatchTitle);


                //********页眉********************************
                if (!SignSheetTemplate)
                {
                    sheet.SetMargin(NPOI.SS.UserModel.MarginType.LeftMargin, 0.08);
                    sheet.SetMargin(NPOI.SS.UserModel.MarginType.RightMargin, 0.08);
                    sheet.SetMargin(NPOI.SS.UserModel.MarginType.TopMargin, 0.6);
                    sheet.SetMargin(NPOI.SS.UserModel.MarginType.BottomMargin, 0.6);
                    sheet.SetMargin(NPOI.SS.UserModel.MarginType.HeaderMargin, 1.14);
                    sheet.PrintSetup.Copies = 1;
                    sheet.PrintSetup.Landscape = uExcel.Landscape;
                    sheet.PrintSetup.PaperSize = 9;//A4纸
                    sheet.FitToPage = false;
                    ////设置一页宽高
                    sheet.PrintSetup.FitHeight = 1;
                    sheet.PrintSetup.FitWidth = 1;
                    sheet.PrintSetup.Scale = 100;
                    // HSSF header field codes render as the current page number and the total page
                    // count on the right of each printed page.
                    sheet.Header.Right = "Page " + HSSFHeader.Page + " of " + HSSFHeader.NumPages;
                    // Rows 0 to 3 repeat on every printed page; that matches title, subtitle and
                    // both header rows when both titles are present.
                    sheet.RepeatingRows = new CellRangeAddress(0, 3, 0, int.MaxValue);
                }


                //数据 表格加眉头
                SZExcelTitleKey = uExcel.sExcelTitleKey.Split(',');
                SZExcelValueKey = uExcel.sExcelValueKey.Split(',');
                //******* START ******************************* 表格 ***************
                if (true)
                {
                    n7A = 12;
                    n6A = 8;


                    if (!string.IsNullOrEmpty(uExcel.sTitle))
                    {
                        iRownum++;
                        sheet.CreateRow(iRownum);
                        // Row height is in twentieths of a point, so 700 gives a 35-point title
                        // row.
                        sheet.GetRow(iRownum).Height = 700 * 1;
                        sheet.GetRow(iRownum).CreateCell(0).SetCellValue(uExcel.sTitle);
                        sheet.GetRow(iRownum).GetCell(0).CellStyle = stylecellBorderTitle;
                        UsExcelSetCellMerge(sheet, iRownum, iRownum, 0, n7A);
                    }

                    if (!string.IsNullOrEmpty(uExcel.sTitleSub))
                    {
                        // sTitleSub is a composite format string: {0} is the sheet row's CText04,
                        // {1} its PatternName, {2} its RoomName. Literal braces in it must be
                        // doubled or string.Format throws.
                        sS01 = string.Format(uExcel.sTitleSub, dr["CText04"].ToString(), sZPatternName, sZRoomName);


                        iRownum++;
                        sheet.CreateRow(iRownum);
                        sheet.GetRow(iRownum).Height = 400 * 1;
                        sheet.GetRow(iRownum).CreateCell(0).SetCellValue(sS01);
                        sheet.GetRow(iRownum).GetCell(0).CellStyle = styleMatchTitle;
                        UsExcelSetCellMerge(sheet, iRownum, iRownum, 0, n7A);
                    }
                    // The header occupies rows iRownum and iRownum + 1; with both titles present
                    // these are rows 2 and 3.
                    iRownum++;

                    sheet.CreateRow(iRownum);
                    sheet.CreateRow(iRownum + 1);
                    sheet.GetRow(iRownum).Height = 400 * 1;
                    sheet.GetRow(iRownum + 1).Height = 400 * 1;

                    // Each fixed column writes its caption in the top header row and an empty
                    // styled cell below, then merges the two vertically so borders show on the
                    // merged block.
                    nCol = 0;
                    sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue("序号");
                    sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                    sheet.GetRow(iRownum + 1).CreateCell(nCol).SetCellValue("");
                    sheet.GetRow(iRownum + 1).GetCell(nCol).CellStyle = styleSubTitle;
                    UsExcelSetCellMerge(sheet, iRownum, iRownum + 1, nCol, nCol);
                    nCol = 1;
                    sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue("教室");
                    sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                    sheet.GetRow(iRownum + 1).CreateCell(nCol).SetCellValue("");
                    sheet.GetRow(iRownum + 1).GetCell(nCol).CellStyle = styleSubTitle;
                    UsExcelSetCellMerge(sheet, iRownum, iRownum + 1, nCol, nCol);
                    nCol = 2;
                    sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue("星期");
                    sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                    sheet.GetRow(iRownum + 1).CreateCell(nCol).SetCellValue("");
                    sheet.GetRow(iRownum + 1).GetCell(nCol).CellStyle = styleSubTitle;
                    UsExcelSetCellMerge(sheet, iRownum, iRownum + 1, nCol, nCol);
                    nCol = 3;
                    sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue("日期");
                    sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                    sheet.GetRow(iRownum + 1).CreateCell(nCol).SetCellValue("");
                    sheet.GetRow(iRownum + 1).GetCell(nCol).CellStyle = styleSubTitle;
                    UsExcelSetCellMerge(sheet, iRownum, iRownum + 1, nCol, nCol);
                    nCol = 4;
                    sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue("时间");
                    sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                    sheet.GetRow(iRownum + 1).CreateCell(nCol).SetCellValue("");
                    sheet.GetRow(iRownum + 1).GetCell(nCol).CellStyle = styleSubTitle;
                    UsExcelSetCellMerge(sheet, iRownum, iRownum + 1, nCol, nCol);
                    nCol = 5;
                    sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue("论次");
                    sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                    sheet.GetRow(iRownum + 1).CreateCell(nCol).SetCellValue("");
                    sheet.GetRow(iRownum + 1).GetCell(nCol).CellStyle = styleSubTitle;
                    UsExcelSetCellMerge(sheet, iRownum, iRownum + 1, nCol, nCol);
                    nCol = 6;
                    sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue("场次");
                    sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                    sheet.GetRow(iRownum + 1).CreateCell(nCol).SetCellValue("");
                    sheet.GetRow(iRownum + 1).GetCell(nCol).CellStyle = styleSubTitle;
                    UsExcelSetCellMerge(sheet, iRownum, iRownum + 1, nCol, nCol);
                    nCol = 7;
                    sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue("组");
                    sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                    sheet.GetRow(iRownum + 1).CreateCell(nCol).SetCellValue("");
                    sheet.GetRow(iRownum + 1).GetCell(nCol).CellStyle = styleSubTitle;
                    UsExcelSetCellMerge(sheet, iRownum, iRownum + 1, nCol, nCol);

                    // All fixed columns first get 1720 (in 1/256 of a character width, about 6.7
                    // characters); columns 1 to 5 are then widened or narrowed, so only columns 0,
                    // 6 and 7 keep 1720.
                    for (nCol = 0; nCol <= 7; nCol++)
                    {
                        sheet.SetColumnWidth(nCol, 172 * 10); 
                    }
                    sheet.SetColumnWidth(1, 4024);
                    sheet.SetColumnWidth(2, 3256);
                    sheet.SetColumnWidth(3, 2232);
                    sheet.SetColumnWidth(4, 3256);
                    sheet.SetColumnWidth(5, 2232);

                    //排赛约束条件设定
                    for (int i4 = 0; i4 < SZExcelTitleKey.Length; i4++)
                    {
                        nCol = n6A + i4; 
                        sheet.SetColumnWidth(nCol, 3256); 
                        sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue("排赛约束条件设定");
                        sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                        sheet.GetRow(iRownum + 1).CreateCell(nCol).SetCellValue(SZExcelTitleKey[i4]);
                        sheet.GetRow(iRownum + 1).GetCell(nCol).CellStyle = styleSubTitle;
                    }
                    // nCol still holds the last constraint column from the loop, so the top row is
                    // merged from n6A across that column, e.g. 8 to 10. String.Split always
                    // returns at least one element, so the loop runs and nCol is set.
                    UsExcelSetCellMerge(sheet, iRownum, iRownum, n6A, nCol);
                    // iRownum now points at the second header row; the body loop pre-increments,
                    // so the first data row follows it directly.
                    iRownum++;

                    // Single quotes are doubled so a pattern name containing an apostrophe stays a
                    // literal in the filter expression, e.g. O'Neil becomes 'O''Neil'.
                    DataRow[] dTmp = dtCourse.Select("PatternName='" + sZPatternName.Replace("'", "''") + "'");
                    for (int i2 = 0; i2 < dTmp.Length; i2++)
                    {
                        ddr = dTmp[i2];
                        iRownum++;

                        sheet.CreateRow(iRownum);
                        sheet.GetRow(iRownum).Height = 800 * 1;

                        nCol = 0;
                        // The serial number restarts at 1 on every sheet because it comes from the
                        // filtered array's index.
                        sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue((i2 + 1).ToString());
                        sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;

                        nCol = 1;
                        sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue(ddr["RoomName"].ToString());
                        sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                        nCol = 2;
                        sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue(ddr["PW"].ToString());
                        sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                        nCol = 3;
                        sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue(ddr["DateDM"].ToString());
                        sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                        nCol = 4;
                        sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue(ddr["ShowTimeMinute"].ToString());
                        sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                        nCol = 5;
                        sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue(ddr["Session"].ToString());
                        sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                        nCol = 6;
                        sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue(ddr["SessionIndex"].ToString());
                        sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                        nCol = 7;
                        sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue(ddr["groupCode"].ToString());
                        sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;

                        //排赛约束条件设定
                        for (int i3 = 0; i3 < SZExcelValueKey.Length; i3++)
                        {
                            nCol = n6A + i3;
                            sheet.GetRow(iRownum).CreateCell(nCol).SetCellValue(ddr[SZExcelValueKey[i3]].ToString());
                            sheet.GetRow(iRownum).GetCell(nCol).CellStyle = styleSubTitle;
                        }

                    }
                }
                //备注
                string dsZDefault = "";
                // Only the first element of sZDefault is used, so the array must contain at least
                // one entry; a null or empty value skips the remark block.
                dsZDefault = sZDefault[0];
                if (!string.IsNullOrEmpty(dsZDefault))
                {
                    // A blank spacer row comes first, then the remark row at four times the normal
                    // height (1600 twips, 80 points), merged across columns 0 to n7A.
                    iRownum++;
                    sheet.CreateRow(iRownum);
                    sheet.GetRow(iRownum).Height = 400 * 1;
                    iRownum++;
                    sheet.CreateRow(iRownum);
                    sheet.GetRow(iRownum).Height = 400 * 4;
                    sheet.GetRow(iRownum).CreateCell(0).SetCellValue(dsZDefault);
                    sheet.GetRow(iRownum).GetCell(0).CellStyle = styleMatchTitle;
                    UsExcelSetCellMerge(sheet, iRownum, iRownum, 0, n7A);
                }
                //******* END ******************************** 表格 ***************


                sheet.ForceFormulaRecalculation = true;

                FileStream fileFinal;
                // File.Create replaces the file from the previous pass; the stream is closed right
                // after writing so the next pass can recreate it.
                fileFinal = File.Create(s);
                wb.Write(fileFinal);
                fileFinal.Close();

            }
            // The export runs once after all sheets are written, using the physical path and the
            // display name settled at the start.
            if (uExcel.bExcelToClient)
            {
                UsExportExcelOut(s, uExcel.sShowName);
            }
            return i;
        }


 
    }
}
