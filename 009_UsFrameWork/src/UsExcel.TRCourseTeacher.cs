/*
 * Exports course data to an .xls workbook through NPOI, with one sheet for each row of uExcel.dt.
 * Each sheet has an optional title, a subtitle built from a format string, a two-row column
 * header, one line for each matching row of dtCourse, and an optional remark taken from
 * sZDefault[0]. Paths and names come from uExcel; any defaults are filled in and written back
 * through the ref parameter. The save path is resolved with the current HTTP request's MapPath, so
 * a web request must be in progress. If a template workbook exists it replaces the blank one and
 * the print setup is skipped; the file is rewritten after every sheet and is sent to the client
 * only after the loop.
 */
using System;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using System.Web;
using System.Drawing;
using System.Runtime.CompilerServices;

using ResourceContainer;
namespace Us.FrameWork
{
    public partial class UsExcel
    {
        #region ---Excel输出--------------------------------------------------------
        /// <summary>
        /// Builds the workbook from uExcel.dt (one sheet per row) and dtCourse (detail lines
        /// filtered by course name), saves it under uExcel.sSavePath and optionally streams it to
        /// the client; sZDefault must hold at least one element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UsExcelDataTableTRCourseTeacher(ref UsExcelSet uExcel, DataTable dtCourse, string[] sZDefault)
        {
            // Nothing in the method changes this value, so every call that returns normally
            // returns 0.
            int iRessult = 0;
            string sPath = "";
            DataTable dt = uExcel.dt;
            int iRowIndex = -1;

            if (string.IsNullOrEmpty(uExcel.sSheet))
            {
                //默认sheet名称
                uExcel.sSheet = StringLookup.GetString(14926);
            }
            // sPath holds the virtual path until MapPath turns it into a physical one a few lines
            // below.
            sPath = uExcel.sSavePath;
            if (string.IsNullOrEmpty(uExcel.sSavePath))
            {
                //默认保存路径
                sPath = StringLookup.GetString(14942) + DateTime.Now.ToString(StringLookup.GetString(15002)) + StringLookup.GetString(15044);
                // The default is stored back into uExcel before mapping, so the caller sees the
                // virtual form of the path and not the physical one.
                uExcel.sSavePath = sPath;
            }
            // HttpContext.Current is null outside a request, so this line fails when the method
            // runs without an active web request.
            sPath = System.Web.HttpContext.Current.Server.MapPath(sPath);
            // The default download name uses the same date format and suffix lookups as the
            // default save path and differs only in its prefix.
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                //默认下载文件名称
                uExcel.sShowName = StringLookup.GetString(15056) + DateTime.Now.ToString(StringLookup.GetString(15002)) + StringLookup.GetString(15044);
            }


            #region --------------

            // The target folder is created up front because File.Create further down fails when
            // the directory does not exist.
            string sRe = Path.GetDirectoryName(sPath);
            if (!Directory.Exists(sRe))
            {
                Directory.CreateDirectory(sRe);
            }
            string sCourseName = "";
            string sPeopleName = "";
            string[] sValue;

            IWorkbook book;
            ISheet sheet;
            bool bTpl = false;
            // The template path is also virtual and is resolved the same way; its existence alone
            // decides between a loaded workbook and a blank one.
            string sFileNameTpl = System.Web.HttpContext.Current.Server.MapPath(StringLookup.GetString(15068));
            if (File.Exists(sFileNameTpl))
            {
                FileStream fileTpl = new FileStream(sFileNameTpl, FileMode.Open, FileAccess.ReadWrite);
                book = new HSSFWorkbook(fileTpl);
                // The template's first sheet is dropped, so the workbook keeps only the template's
                // other sheets and the ones added below.
                book.RemoveSheetAt(0);
                // This flag later suppresses the whole print setup block for every generated
                // sheet.
                bTpl = true;
            }
            else
            {
                book = new HSSFWorkbook();
            }
            for (int k = 0; k < uExcel.dt.Rows.Count; k++)
            {
                DataRow rowCouse = uExcel.dt.Rows[k];
                sCourseName = rowCouse[StringLookup.GetString(15268)].ToString();
                sPeopleName = rowCouse[StringLookup.GetString(15510)].ToString();
                // The 1-based row number in front of the person name keeps sheet names distinct
                // when two rows share a person, e.g. the third row gives a name starting with 3.
                uExcel.sSheet = (k + 1).ToString() + StringLookup.GetString(15156) + sPeopleName;
                sheet = book.CreateSheet(uExcel.sSheet);
                #region 打印和美化

                // Resetting to -1 makes the first pre-incremented row on every sheet row 0.
                iRowIndex = -1;

                // These styles and fonts are created inside the loop, so each sheet adds eight
                // styles and six fonts to the same workbook.
                ICellStyle csLeftTop = book.CreateCellStyle();
                //设置  
                csLeftTop.Alignment = HorizontalAlignment.Center;
                csLeftTop.VerticalAlignment = VerticalAlignment.Distributed;
                csLeftTop.BorderBottom = BorderStyle.Thin;
                csLeftTop.BorderLeft = BorderStyle.Thin;
                csLeftTop.BorderRight = BorderStyle.Thin;
                csLeftTop.BorderTop = BorderStyle.Thin;
                csLeftTop.WrapText = true;
                IFont fLeftTop = book.CreateFont();
                fLeftTop.FontHeightInPoints = 10;
                fLeftTop.FontName = StringLookup.GetString(15162);
                csLeftTop.SetFont(fLeftTop);

                ICellStyle csLeftCenter = book.CreateCellStyle();
                //设置  
                csLeftCenter.Alignment = HorizontalAlignment.Center;
                csLeftCenter.VerticalAlignment = VerticalAlignment.Center;
                csLeftCenter.BorderBottom = BorderStyle.Thin;
                csLeftCenter.BorderLeft = BorderStyle.Thin;
                csLeftCenter.BorderRight = BorderStyle.Thin;
                csLeftCenter.BorderTop = BorderStyle.Thin;
                csLeftCenter.WrapText = true;
                IFont fLeftCenter = book.CreateFont();
                fLeftCenter.FontHeightInPoints = 10;
                fLeftCenter.FontName = StringLookup.GetString(15162);
                csLeftCenter.SetFont(fLeftCenter);

                ICellStyle csLeftTopWrap = book.CreateCellStyle();

                ICellStyle csRight = book.CreateCellStyle();
                //设置  
                csRight.Alignment = HorizontalAlignment.Left;
                csRight.VerticalAlignment = VerticalAlignment.Center;
                csRight.WrapText = true;
                csRight.SetFont(fLeftCenter);


                ICellStyle csRightAll = book.CreateCellStyle();
                //设置  
                csRightAll.Alignment = HorizontalAlignment.Center;
                csRightAll.VerticalAlignment = VerticalAlignment.Center;
                csRightAll.BorderBottom = BorderStyle.Thin;
                csRightAll.BorderLeft = BorderStyle.Thin;
                csRightAll.BorderRight = BorderStyle.Thin;
                csRightAll.BorderTop = BorderStyle.Thin;
                csRightAll.WrapText = true;
                IFont fRightAll = book.CreateFont();
                fRightAll.FontHeightInPoints = 10;
                fRightAll.Color = HSSFColor.Red.Index;
                fRightAll.FontName = StringLookup.GetString(15162);
                csRightAll.SetFont(fRightAll);
                Color cr = Color.FromArgb(242, 242, 242);

                ICellStyle csLTitSmall = book.CreateCellStyle();
                //设置  
                csLTitSmall.Alignment = HorizontalAlignment.Center;
                csLTitSmall.VerticalAlignment = VerticalAlignment.Distributed;
                csLTitSmall.BorderBottom = BorderStyle.Thin;
                csLTitSmall.BorderLeft = BorderStyle.Thin;
                csLTitSmall.BorderRight = BorderStyle.Thin;
                csLTitSmall.BorderTop = BorderStyle.Thin;
                csLTitSmall.WrapText = true;
                IFont fLTitSmall = book.CreateFont();
                fLTitSmall.FontHeightInPoints = 10;
                fLTitSmall.Color = HSSFColor.Black.Index;
                fLTitSmall.FontName = StringLookup.GetString(15162);
                // Weight 700 is the bold value of the BIFF font record.
                fLTitSmall.Boldweight = 700; // 粗体
                csLTitSmall.SetFont(fLTitSmall);


                ICellStyle csTit = book.CreateCellStyle();
                //设置  
                csTit.Alignment = HorizontalAlignment.Center;
                csTit.VerticalAlignment = VerticalAlignment.Distributed;
                csTit.BorderBottom = BorderStyle.None;
                csTit.BorderLeft = BorderStyle.None;
                csTit.BorderRight = BorderStyle.None;
                csTit.BorderTop = BorderStyle.None;
                csTit.WrapText = true;
                IFont fTit = book.CreateFont();
                fTit.FontHeightInPoints = 20;
                fTit.FontName = StringLookup.GetString(15162);
                csTit.SetFont(fTit);

                ICellStyle csTitSub = book.CreateCellStyle();
                //设置  
                csTitSub.Alignment = HorizontalAlignment.Left;
                csTitSub.VerticalAlignment = VerticalAlignment.Distributed;
                csTitSub.BorderBottom = BorderStyle.None;
                csTitSub.BorderLeft = BorderStyle.None;
                csTitSub.BorderRight = BorderStyle.None;
                csTitSub.BorderTop = BorderStyle.None;
                csTitSub.WrapText = true;
                IFont fTitSub = book.CreateFont();
                fTitSub.FontHeightInPoints = 10;
                fTitSub.FontName = StringLookup.GetString(15162);
                csTitSub.SetFont(fTitSub);

                //设置打印模式
                if (!bTpl) 
                {
                    // NPOI margins are given in inches.
                    sheet.SetMargin(MarginType.LeftMargin, 0.08); //页边距（左）
                    sheet.SetMargin(MarginType.RightMargin, 0.08); //页边距（右）
                    sheet.SetMargin(MarginType.TopMargin, 0.6); //页边距（上）
                    sheet.SetMargin(MarginType.BottomMargin, 0.6); //页边距（下）
                    sheet.SetMargin(MarginType.HeaderMargin, 1.14);
                    sheet.PrintSetup.Copies = 1;//设置打印份数
                    sheet.PrintSetup.Landscape = uExcel.Landscape;//true为横向，false为纵向
                    sheet.PrintSetup.PaperSize = 9;//9代表A4纸
                    // With FitToPage off, printing follows the 100 percent scale, and the fit
                    // counts below take no effect.
                    sheet.FitToPage = false;
                    sheet.PrintSetup.FitHeight = 1;
                    sheet.PrintSetup.FitWidth = 1;
                    sheet.PrintSetup.Scale = 100;
                    sheet.Header.Right = StringLookup.GetString(15170);
                    //此处表头随页表头
                    sheet.RepeatingRows = new CellRangeAddress(0, 3, 0, int.MaxValue);
                }
                #endregion
                // Create a header row
                sValue = uExcel.sExcelTitleKey.Split(StringLookup.GetString(5410).ToCharArray());
                // Both keys are split on the same lookup separator; the detail columns from 8
                // onward are read through the sValue entries.
                string[] sValues = uExcel.sExcelValueKey.Split(StringLookup.GetString(5410).ToCharArray());
                // Title, subtitle and remark rows are merged over columns 0 to 12, a fixed span of
                // 13 columns that does not depend on how many value columns follow.
                int cellTCount = 8 + 4;
                // Columns 0 to 7 are the fixed columns, so value columns start at index 8.
                int iColumnIndex = 8;
                if (!string.IsNullOrEmpty(uExcel.sTitle))
                {
                    iRowIndex++;
                    sheet.CreateRow(iRowIndex);
                    // NPOI row height is in twips, so 700 is 35 points.
                    sheet.GetRow(iRowIndex).Height = 700;
                    sheet.GetRow(iRowIndex).CreateCell(0).SetCellValue(uExcel.sTitle);
                    sheet.GetRow(iRowIndex).GetCell(0).CellStyle = csTit;
                    // The merge is applied after the cell is created; only cell 0 carries text and
                    // style.
                    UsExcelSetCellMerge(sheet, iRowIndex, iRowIndex, 0, cellTCount);
                }
                if (!string.IsNullOrEmpty(uExcel.sTitleSub))
                {
                    //表名称
                    string sOne = string.Format(uExcel.sTitleSub,rowCouse[StringLookup.GetString(15530)].ToString(),sCourseName,sPeopleName);
                    iRowIndex++;
                    sheet.CreateRow(iRowIndex);
                    sheet.GetRow(iRowIndex).Height = 400;
                    sheet.GetRow(iRowIndex).CreateCell(0).SetCellValue(sOne);
                    sheet.GetRow(iRowIndex).GetCell(0).CellStyle = csTitSub;
                    UsExcelSetCellMerge(sheet, iRowIndex, iRowIndex, 0, cellTCount);
                }
                iRowIndex++;
                sheet.CreateRow(iRowIndex);
                // The header uses two rows: fixed columns span both, while value columns share a
                // group label above their individual titles.
                sheet.CreateRow(iRowIndex+1);
                sheet.GetRow(iRowIndex).Height = 400;
                sheet.GetRow(iRowIndex + 1).Height = 400;
                int TempIndex = 0;
                #region -------------
                TempIndex = 0;
                sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(StringLookup.GetString(15188));
                sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;
                // An empty styled cell in the lower header row keeps the border drawn across the
                // vertical merge.
                sheet.GetRow(iRowIndex + 1).CreateCell(TempIndex).SetCellValue("");
                sheet.GetRow(iRowIndex + 1).GetCell(TempIndex).CellStyle = csLeftCenter;
                UsExcelSetCellMerge(sheet, iRowIndex, iRowIndex + 1, TempIndex, TempIndex);
                TempIndex = 1;
                sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(StringLookup.GetString(15550));
                sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;
                sheet.GetRow(iRowIndex + 1).CreateCell(TempIndex).SetCellValue("");
                sheet.GetRow(iRowIndex + 1).GetCell(TempIndex).CellStyle = csLeftCenter;
                UsExcelSetCellMerge(sheet, iRowIndex, iRowIndex + 1, TempIndex, TempIndex);

                TempIndex = 2;
                sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(StringLookup.GetString(15586));
                sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;
                sheet.GetRow(iRowIndex + 1).CreateCell(TempIndex).SetCellValue("");
                sheet.GetRow(iRowIndex + 1).GetCell(TempIndex).CellStyle = csLeftCenter;
                UsExcelSetCellMerge(sheet, iRowIndex, iRowIndex + 1, TempIndex, TempIndex);

                TempIndex = 3;
                sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(StringLookup.GetString(15598));
                sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;
                sheet.GetRow(iRowIndex + 1).CreateCell(TempIndex).SetCellValue("");
                sheet.GetRow(iRowIndex + 1).GetCell(TempIndex).CellStyle = csLeftCenter;
                UsExcelSetCellMerge(sheet, iRowIndex, iRowIndex + 1, TempIndex, TempIndex);

                TempIndex = 4;
                sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(StringLookup.GetString(15610));
                sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;
                sheet.GetRow(iRowIndex + 1).CreateCell(TempIndex).SetCellValue("");
                sheet.GetRow(iRowIndex + 1).GetCell(TempIndex).CellStyle = csLeftCenter;
                UsExcelSetCellMerge(sheet, iRowIndex, iRowIndex + 1, TempIndex, TempIndex);

                TempIndex = 5;
                sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(StringLookup.GetString(15786));
                sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;
                sheet.GetRow(iRowIndex + 1).CreateCell(TempIndex).SetCellValue("");
                sheet.GetRow(iRowIndex + 1).GetCell(TempIndex).CellStyle = csLeftCenter;
                UsExcelSetCellMerge(sheet, iRowIndex, iRowIndex + 1, TempIndex, TempIndex);

                TempIndex = 6;
                sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(StringLookup.GetString(15798));
                sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;
                sheet.GetRow(iRowIndex + 1).CreateCell(TempIndex).SetCellValue("");
                sheet.GetRow(iRowIndex + 1).GetCell(TempIndex).CellStyle = csLeftCenter;
                UsExcelSetCellMerge(sheet, iRowIndex, iRowIndex + 1, TempIndex, TempIndex);

                TempIndex = 7;
                sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(StringLookup.GetString(15622));
                sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;
                sheet.GetRow(iRowIndex + 1).CreateCell(TempIndex).SetCellValue("");
                sheet.GetRow(iRowIndex + 1).GetCell(TempIndex).CellStyle = csLeftCenter;
                UsExcelSetCellMerge(sheet, iRowIndex, iRowIndex + 1, TempIndex, TempIndex);

                for (TempIndex = 0; TempIndex <= 7; TempIndex++)
                {
                    // Width is in 1/256 of a character, so 20 * 86 = 1720 is about 6.7 characters;
                    // columns 1 to 5 are widened again just below, while 0, 6 and 7 keep this
                    // width.
                    sheet.SetColumnWidth(TempIndex, 20 * 86);
                }
                sheet.SetColumnWidth(1, 4024);
                sheet.SetColumnWidth(2, 3256);
                sheet.SetColumnWidth(3, 2232);
                sheet.SetColumnWidth(4, 2232);
                sheet.SetColumnWidth(5, 3256);

                // Split always returns at least one entry, so this loop runs at least once and
                // TempIndex ends at the last value column.
                for (int i = 0; i < sValue.Length; i++)
                {
                    TempIndex = iColumnIndex + i;
                    sheet.SetColumnWidth(TempIndex, 3256);
                    sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(StringLookup.GetString(15630));
                    sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;
                    sheet.GetRow(iRowIndex + 1).CreateCell(TempIndex).SetCellValue(sValue[i]);
                    sheet.GetRow(iRowIndex + 1).GetCell(TempIndex).CellStyle = csLeftCenter;
                }
                // Merges the group label across the value columns, e.g. three keys fill columns 8,
                // 9 and 10, so the merge covers 8 to 10; a single key merges one cell.
                UsExcelSetCellMerge(sheet, iRowIndex, iRowIndex, iColumnIndex, TempIndex);

                #endregion
                // This step moves to the lower header row, and the loop below increments again
                // before each write, so with title and subtitle the header sits in rows 2 and 3
                // and data starts at row 4.
                iRowIndex++;

                // Matching rows are chosen by a filter expression built from two lookup strings
                // around the course name and come in the order Select returns them.
                DataRow[] dtPeoples = dtCourse.Select(StringLookup.GetString(15806) + sCourseName + StringLookup.GetString(14006));
                for (int i = 0; i < dtPeoples.Length; i++)
                {
                    DataRow dr = dtPeoples[i];
                    iRowIndex++;
                    sheet.CreateRow(iRowIndex);
                    sheet.GetRow(iRowIndex).Height = 800;
                    TempIndex = 0;
                    // Column 0 numbers the lines from 1 within each sheet, not by row position in
                    // dtCourse.
                    sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue((i + 1).ToString());
                    sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;
                    TempIndex = 1;
                    sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(dr[StringLookup.GetString(15642)].ToString());
                    sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;
                    TempIndex = 2;
                    sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(dr[StringLookup.GetString(15680)].ToString());
                    sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;

                    TempIndex = 3;
                    sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(dr[StringLookup.GetString(15700)].ToString());
                    sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;

                    TempIndex = 4;
                    sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(dr[StringLookup.GetString(15720)].ToString());
                    sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;

                    TempIndex = 5;
                    sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(dr[StringLookup.GetString(15826)].ToString());
                    sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;

                    TempIndex = 6;
                    sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(dr[StringLookup.GetString(15846)].ToString());
                    sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;

                    TempIndex = 7;
                    sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(dr[StringLookup.GetString(15754)].ToString());
                    sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;
                    for (int j = 0; j < sValue.Length; j++)
                    {
                        TempIndex = iColumnIndex + j;
                        // Each title key is used directly as a dtCourse column name, and the
                        // DataRow indexer throws if a key names no column.
                        sheet.GetRow(iRowIndex).CreateCell(TempIndex).SetCellValue(dr[sValue[j]].ToString());
                        sheet.GetRow(iRowIndex).GetCell(TempIndex).CellStyle = csLeftCenter;
                    }
                }
                string sDA = "";
                //备注说明
                sDA = sZDefault[0];
                if (!string.IsNullOrEmpty(sDA))
                {
                    iRowIndex++;
                    sheet.CreateRow(iRowIndex);
                    // A blank 20-point spacer row sits between the data and the 80-point remark
                    // row.
                    sheet.GetRow(iRowIndex).Height = 400;
                    iRowIndex++;
                    sheet.CreateRow(iRowIndex);
                    sheet.GetRow(iRowIndex).Height = 1600;
                    sheet.GetRow(iRowIndex).CreateCell(0).SetCellValue(sDA);
                    sheet.GetRow(iRowIndex).GetCell(0).CellStyle = csTitSub;
                    UsExcelSetCellMerge(sheet, iRowIndex, iRowIndex, 0, cellTCount);
                }

                // Forces Excel to recalculate formulas when the file is opened.
                sheet.ForceFormulaRecalculation = true;
                // File.Create truncates an existing file, so each pass overwrites it with the
                // workbook built so far and the last pass leaves all sheets in place.
                FileStream file = File.Create(sPath);
                book.Write(file);
                file.Close();
            }
            if (uExcel.bExcelToClient)
            {
                // The physical path and the download name are handed on only after every sheet has
                // been written.
                UsExportExcelOut(sPath, uExcel.sShowName);
            }
            #endregion

            return iRessult;
        }
        #endregion
    }
}
