/*
 * Builds an .xls course timetable workbook with one worksheet per row of uExcel.dt and saves it
 * under a web-mapped path. It can also send the file to the client. Each worksheet gets its title
 * rows and an 11-column weekday header. It then lists the dtCourse rows whose iTYPE matches that
 * sheet's iCODE and pads the list with blank rows to at least seven. A note row may follow. The
 * caller's uExcel is passed by ref, and the method writes back sSavePath, sShowName, sSheet and
 * sTitleSub. sZDefault must hold at least three entries, and its first entry is overwritten on
 * every sheet.
 */
using System;
using System.Linq;
using System.Data;
using System.IO;
using System.Web;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.Util;

namespace Us.FrameWork
{
    public partial class UsExcel
    {
        public int UsExcelDataTableTRCourseTeacherTaskCS(ref UsExcelSet uExcel, DataTable dtCourse, string[] sZDefault)
        {
            // iMsg is never changed below, so the method returns 0 whenever it finishes without an
            // exception.
            int iMsg = 0;
            string sHVV = "";

            DataTable dtExcel = uExcel.dt;
            int iR = -1;

            // Any default sheet name set here is replaced inside the loop by "N. name" for each
            // data row. It only survives when uExcel.dt has no rows, and in that case no sheet is
            // created and no file is written.
            if (string.IsNullOrEmpty(uExcel.sSheet))
            {
                uExcel.sSheet = "Crop";
            }
            sHVV = uExcel.sSavePath;
            // With no save path given, a timestamped relative web path is built and stored back on
            // uExcel, so the caller can see where the file went. Two calls within the same second
            // produce the same name, and the second overwrites the first.
            if (string.IsNullOrEmpty(uExcel.sSavePath))
            {
                sHVV = @"/Upload/Analyse/" + DateTime.Now.ToString("yyyyMMddHHmmss") + "背景課程表.xls";
                uExcel.sSavePath = sHVV;
            }
            // MapPath turns the web-relative path into a physical disk path; all later file writes
            // use this physical form.
            sHVV = HttpContext.Current.Server.MapPath(sHVV);

            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                uExcel.sShowName = "背景課程表" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            }
            // The target folder is created on demand so that File.Create further down does not
            // fail on a missing directory.
            string sPath = Path.GetDirectoryName(sHVV);
            if (!Directory.Exists(sPath))
            {
                Directory.CreateDirectory(sPath);
            }
            string sCode = "";
            string sCodeText = "";

            IWorkbook uWB;
            ISheet sheet;
            bool bWB = false;
            // The template is resolved relative to the current request path. If the template file
            // exists, its styles and page setup come with the workbook, but its first sheet is
            // removed so that only generated sheets remain.
            string sPathWB = HttpContext.Current.Server.MapPath(@"../../Asset/tp/UsForm/xls/課程表模板.xls");
            if (System.IO.File.Exists(sPathWB))
            {
                FileStream uFS = new FileStream(sPathWB, FileMode.Open, FileAccess.ReadWrite);
                uWB = new HSSFWorkbook(uFS);
                uWB.RemoveSheetAt(0);
                // bWB records whether the template was loaded; when it is true, the manual page
                // setup further down is skipped and the template's settings are kept.
                bWB = true;
            }
            else {
                uWB = new HSSFWorkbook();
            }

            int iSheet = 0;
            DataRow dRow;
            ICellStyle styleContext;
            IFont fontContext;

            ICellStyle styleData;//內容
            IFont fontData;

            ICellStyle styleBlock;
            ICellStyle styleBetween;
            ICellStyle styleBlockLast;

            IFont fontBetween;

            System.Drawing.Color blockGray;

            ICellStyle styleBlockGray;
            IFont fontBlockGray;


            ICellStyle styleRow1;//列1
            ICellStyle styleRow2;
            IFont fontRow2;

            ICellStyle styleRow0;//標題1
            IFont fontRow0;

            ICellStyle styleRow100;
            IFont fontRow100;

            ICellStyle styleRow300;
            IFont fontRow300;

            string[] iKey;
            string[] iKeyS;

            int iE;
            int iM;

            HSSFRichTextString uHTR;
            // The original sTitleSub is kept as a format pattern because uExcel.sTitleSub is
            // overwritten with the formatted text for each sheet. Without this copy, the second
            // sheet would be formatted from the first sheet's result instead of the pattern.
            string sTitleSubFormat = uExcel.sTitleSub;

            // Each row of uExcel.dt becomes one worksheet. iCODE is the key that selects its
            // courses, and sCODE is the display text.
            for (iSheet = 0; iSheet < uExcel.dt.Rows.Count; iSheet++)
            {
                dRow = uExcel.dt.Rows[iSheet];
                sCode = dRow["iCODE"].ToString();
                sCodeText = dRow["sCODE"].ToString();
                // Sheet names are numbered from 1, so a second row with sCODE "Math" gives the
                // sheet "2. Math"; the number prefix keeps names distinct when two rows share the
                // same text.
                uExcel.sSheet = (iSheet + 1).ToString() + ". " + sCodeText;
                sheet = uWB.CreateSheet(uExcel.sSheet);

                // iR is the zero-based index of the last written row; it is reset per sheet and
                // incremented before each new row is created.
                iR = -1;
                //Section block
                {
                    // New cell styles and fonts are created on every pass of the loop. Each sheet
                    // therefore adds its own set to the shared workbook rather than reusing the
                    // previous sheet's objects.
                    styleContext = uWB.CreateCellStyle();
                    styleContext.Alignment = HorizontalAlignment.Center;
                    styleContext.VerticalAlignment = VerticalAlignment.Distributed;
                    styleContext.BorderBottom = BorderStyle.Thin;// 設置單元格的樣式：水平對齊居中
                    styleContext.BorderLeft = BorderStyle.Thin;
                    styleContext.BorderRight = BorderStyle.Thin;
                    styleContext.BorderTop = BorderStyle.Thin;
                    styleContext.WrapText = true;
                    fontContext = uWB.CreateFont();
                    fontContext.FontHeightInPoints = 10;
                    fontContext.FontName = "標楷體";
                    styleContext.SetFont(fontContext);

                    styleData = uWB.CreateCellStyle();
                    styleData.Alignment = HorizontalAlignment.Center;
                    styleData.VerticalAlignment = VerticalAlignment.Center;
                    styleData.BorderBottom = BorderStyle.Thin;// 設置單元格的樣式：水平對齊居中
                    styleData.BorderLeft = BorderStyle.Thin;
                    styleData.BorderRight = BorderStyle.Thin;
                    styleData.BorderTop = BorderStyle.Thin;
                    styleData.WrapText = true;
                    fontData = uWB.CreateFont();
                    fontData.FontHeightInPoints = 10;
                    fontData.FontName = "標楷體";
                    styleData.SetFont(fontData);

                    styleBlock = uWB.CreateCellStyle();
                    styleBetween = uWB.CreateCellStyle();
                    {
                        styleBetween.Alignment = HorizontalAlignment.Left;
                        styleBetween.VerticalAlignment = VerticalAlignment.Center;
                        styleBetween.WrapText = true;
                        styleBetween.SetFont(fontData);
                    }

                    styleBlockLast = uWB.CreateCellStyle();
                    {
                        styleBlockLast.Alignment = HorizontalAlignment.Center;
                        styleBlockLast.VerticalAlignment = VerticalAlignment.Center;
                        styleBlockLast.BorderBottom = BorderStyle.Thin;// 設置單元格的樣式：水平對齊居中
                        styleBlockLast.BorderLeft = BorderStyle.Thin;
                        styleBlockLast.BorderRight = BorderStyle.Thin;
                        styleBlockLast.BorderTop = BorderStyle.Thin;
                        styleBlockLast.WrapText = true;
                        fontBetween = uWB.CreateFont();
                        fontBetween.FontHeightInPoints = 10;
                        fontBetween.Color = HSSFColor.Red.Index;
                        fontBetween.FontName = "標楷體";
                        styleBlockLast.SetFont(fontBetween);
                    }

                    blockGray = System.Drawing.Color.FromArgb(242, 242, 242);
                    styleBlockGray = uWB.CreateCellStyle();
                    styleBlockGray.Alignment = HorizontalAlignment.Center;
                    styleBlockGray.VerticalAlignment = VerticalAlignment.Distributed;
                    styleBlockGray.BorderBottom = BorderStyle.Thin;
                    styleBlockGray.BorderLeft = BorderStyle.Thin;
                    styleBlockGray.BorderRight = BorderStyle.Thin;
                    styleBlockGray.BorderTop = BorderStyle.Thin;
                    styleBlockGray.WrapText = true;
                    fontBlockGray = uWB.CreateFont();
                    fontBlockGray.FontHeightInPoints = 10;
                    fontBlockGray.Color = HSSFColor.Black.Index;
                    fontBlockGray.FontName = "標楷體";
                    fontBlockGray.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;
                    styleBlockGray.SetFont(fontBlockGray);

                    styleRow1 = uWB.CreateCellStyle();
                    styleRow1.Alignment = HorizontalAlignment.Center;
                    styleRow1.VerticalAlignment = VerticalAlignment.Distributed;
                    styleRow1.BorderBottom = BorderStyle.None;
                    styleRow1.BorderLeft = BorderStyle.None;
                    styleRow1.BorderRight = BorderStyle.None;
                    styleRow1.BorderTop = BorderStyle.None;
                    styleRow1.WrapText = true;
                    fontRow2 = uWB.CreateFont();
                    fontRow2.FontHeightInPoints = 18;
                    fontRow2.FontName = "標楷體";
                    // styleRow1 is bound to the 18-point font here. fontRow2 is then reassigned to
                    // a new 11-point font for styleRow2, and styleRow1 keeps the 18-point one.
                    styleRow1.SetFont(fontRow2);

                    styleRow0 = uWB.CreateCellStyle();
                    styleRow0.Alignment = HorizontalAlignment.Left;
                    styleRow0.VerticalAlignment = VerticalAlignment.Center;
                    styleRow0.BorderBottom = BorderStyle.None;
                    styleRow0.BorderLeft = BorderStyle.None;
                    styleRow0.BorderRight = BorderStyle.None;
                    styleRow0.BorderTop = BorderStyle.None;
                    styleRow0.WrapText = true;
                    fontRow0 = uWB.CreateFont();
                    fontRow0.FontHeightInPoints = 10;
                    fontRow0.FontName = "標楷體";
                    styleRow0.SetFont(fontRow0);

                    styleRow2 = uWB.CreateCellStyle();
                    styleRow2.Alignment = HorizontalAlignment.Left;
                    styleRow2.VerticalAlignment = VerticalAlignment.Center;
                    styleRow2.BorderBottom = BorderStyle.None;
                    styleRow2.BorderLeft = BorderStyle.None;
                    styleRow2.BorderRight = BorderStyle.None;
                    styleRow2.BorderTop = BorderStyle.None;
                    styleRow2.WrapText = true;
                    fontRow2 = uWB.CreateFont();
                    fontRow2.FontHeightInPoints = 11;
                    fontRow2.FontName = "標楷體";
                    styleRow2.SetFont(fontRow2);

                    styleRow100 = uWB.CreateCellStyle();
                    styleRow100.Alignment = HorizontalAlignment.Center;
                    styleRow100.VerticalAlignment = VerticalAlignment.Center;
                    styleRow100.BorderBottom = BorderStyle.None;
                    styleRow100.BorderLeft = BorderStyle.None;
                    styleRow100.BorderRight = BorderStyle.None;
                    styleRow100.BorderTop = BorderStyle.None;
                    styleRow100.WrapText = true;
                    fontRow100 = uWB.CreateFont();
                    fontRow100.FontHeightInPoints = 10;
                    fontRow100.FontName = "標楷體";
                    styleRow100.SetFont(fontRow100);

                    styleRow300 = uWB.CreateCellStyle();
                    styleRow300.Alignment = HorizontalAlignment.Center;
                    styleRow300.VerticalAlignment = VerticalAlignment.Center;
                    styleRow300.BorderBottom = BorderStyle.None;
                    styleRow300.BorderLeft = BorderStyle.None;
                    styleRow300.BorderRight = BorderStyle.None;
                    styleRow300.BorderTop = BorderStyle.None;
                    styleRow300.WrapText = true;
                    styleRow300.Rotation = -90;
                    fontRow300 = uWB.CreateFont();
                    fontRow300.FontHeightInPoints = 10;
                    fontRow300.FontName = "標楷體";
                    styleRow300.SetFont(fontRow300);
                }
                if (!bWB)
                {
                    // Page setup is applied only for a workbook built from scratch. Margins are in
                    // inches.
                    sheet.SetMargin(MarginType.TopMargin, 0.6);/*设置页边距*/
                    sheet.SetMargin(MarginType.BottomMargin, 0.6);
                    sheet.SetMargin(MarginType.LeftMargin, 0.6);
                    sheet.SetMargin(MarginType.RightMargin, 0.6);
                    sheet.SetMargin(MarginType.HeaderMargin, 1.14);
                    sheet.PrintSetup.Copies = 1;                                 /*份数。*/
                    sheet.PrintSetup.Landscape = uExcel.Landscape;
                    // In the Excel paper-size numbering, 9 is A4.
                    sheet.PrintSetup.PaperSize = 9;                              /*纸张大小 。*/
                    sheet.FitToPage = false;
                    sheet.PrintSetup.FitHeight = 1;//指定页面的高度为1
                    sheet.PrintSetup.FitWidth = 1;//指定页面的宽度为1
                    sheet.PrintSetup.Scale = 100;//设置缩放比例
                    // HSSFHeader.Page and NumPages are field codes that Excel fills in when
                    // printing, giving a right-hand header such as "page: 2/5".
                    sheet.Header.Right = "page: " + HSSFHeader.Page + "/" + HSSFHeader.NumPages; //加页眉
                }
                // sZDefault[0] is set to the current sheet's display text. The check below on
                // sZDefault[0] is therefore true whenever sCODE is non-empty, independent of what
                // the caller passed in.
                sZDefault[0] = sCodeText;

                iKey = uExcel.sExcelTitleKey.Split('~');
                iKeyS = uExcel.sExcelValueKey.Split('~');
                //title
                uExcel.sTitleSub = string.Format(sTitleSubFormat, sCodeText);//科別
                {

                    iE = 8;
                    // iM = 10 is the last column index. Title rows are merged across columns 0 to
                    // 10 so they span the same 11 columns as the header and data rows.
                    iM = 10;
                    if (!string.IsNullOrEmpty(uExcel.sTitle))
                    {
                        iR++;
                        sheet.CreateRow(iR);
                        // Row height is in twentieths of a point: 40 * 23 = 920, which is a
                        // 46-point title row; 30 * 20 = 600 below is a 30-point row.
                        sheet.GetRow(iR).Height = 40 * 23;
                        sheet.GetRow(iR).CreateCell(0).SetCellValue(uExcel.sTitle);
                        sheet.GetRow(iR).GetCell(0).CellStyle = styleRow1;
                        UsExcelSetCellMerge(sheet, iR, iR, 0, iM);
                    }
                    if (!string.IsNullOrEmpty(uExcel.sTitleSub))
                    {
                        iR++;
                        sheet.CreateRow(iR);
                        sheet.GetRow(iR).Height = 30 * 20;
                        sheet.GetRow(iR).CreateCell(0).SetCellValue(uExcel.sTitleSub);
                        sheet.GetRow(iR).GetCell(0).CellStyle = styleRow2;
                        UsExcelSetCellMerge(sheet, iR, iR, 0, iM);
                    }
                    // This row shows sZDefault[1], not sZDefault[0]. The 45 * 60 = 2700 height
                    // gives a 135-point row to fit multi-line wrapped text.
                    if (!string.IsNullOrEmpty(sZDefault[0]))
                    {
                        iR++;
                        sheet.CreateRow(iR);
                        sheet.GetRow(iR).Height = 45 * 60;
                        uHTR = new HSSFRichTextString(sZDefault[1]);
                        sheet.GetRow(iR).CreateCell(0).SetCellValue(sZDefault[1]);
                        sheet.GetRow(iR).GetCell(0).CellStyle = styleRow2;
                        UsExcelSetCellMerge(sheet, iR, iR, 0, iM);
                    }
                    // The header row always comes after whichever of the three optional title rows
                    // were written. With all three present, it lands at index 3; with none, it
                    // lands at index 0.
                    iR++;
                    //欄位Cell                    
                    sheet.CreateRow(iR);
                    sheet.GetRow(iR).Height = 30 * 20;

                    int iColH = 0;

                    iColH = 0;
                    // The 11 header captions fix the column order that every data row and blank
                    // padding row below must follow: number, year, subject, Monday to Saturday,
                    // textbook, remark.
                    sheet.GetRow(iR).CreateCell(iColH).SetCellValue("編號");
                    sheet.GetRow(iR).GetCell(iColH).CellStyle = styleData;
                    iColH = 1;
                    sheet.GetRow(iR).CreateCell(iColH).SetCellValue("年度");
                    sheet.GetRow(iR).GetCell(iColH).CellStyle = styleData;
                    iColH = 2;
                    sheet.GetRow(iR).CreateCell(iColH).SetCellValue("學科");
                    sheet.GetRow(iR).GetCell(iColH).CellStyle = styleData;
                    iColH = 3;
                    sheet.GetRow(iR).CreateCell(iColH).SetCellValue("星期一");
                    sheet.GetRow(iR).GetCell(iColH).CellStyle = styleData;
                    iColH = 4;
                    sheet.GetRow(iR).CreateCell(iColH).SetCellValue("星期二");
                    sheet.GetRow(iR).GetCell(iColH).CellStyle = styleData;
                    iColH = 5;
                    sheet.GetRow(iR).CreateCell(iColH).SetCellValue("星期三");
                    sheet.GetRow(iR).GetCell(iColH).CellStyle = styleData;
                    iColH = 6;
                    sheet.GetRow(iR).CreateCell(iColH).SetCellValue("星期四");
                    sheet.GetRow(iR).GetCell(iColH).CellStyle = styleData;
                    iColH = 7;
                    sheet.GetRow(iR).CreateCell(iColH).SetCellValue("星期五");
                    sheet.GetRow(iR).GetCell(iColH).CellStyle = styleData;
                    iColH = 8;
                    sheet.GetRow(iR).CreateCell(iColH).SetCellValue("星期六");
                    sheet.GetRow(iR).GetCell(iColH).CellStyle = styleData;
                    iColH = 9;
                    sheet.GetRow(iR).CreateCell(iColH).SetCellValue("教科書");
                    sheet.GetRow(iR).GetCell(iColH).CellStyle = styleData;
                    iColH = 10;
                    sheet.GetRow(iR).CreateCell(iColH).SetCellValue("備註");
                    sheet.GetRow(iR).GetCell(iColH).CellStyle = styleData;

                    //欄列寬度
                    for (iColH = 0; iColH <= 10; iColH++)
                    {
                        // Column width is in 1/256 of a character, so 3256 is about 12.7
                        // characters. Column 0 is then narrowed to 86 * 20 = 1720, about 6.7
                        // characters, for the running number.
                        sheet.SetColumnWidth(iColH, 3256);
                    }
                    sheet.SetColumnWidth(0, 86 * 20);
                }
                
                // Single quotes in the code are doubled so that the value stays one string literal
                // inside the DataTable.Select expression; a code of O'B becomes iTYPE='O''B'.
                // Matches are sorted by iSEMESTER ascending and then by iYEAR.
                DataRow[] drCourse = dtCourse.Select("iTYPE='" + sCode.Replace("'", "''") + "'", "iSEMESTER ASC,iYEAR");
                string sCheck = "";
                for (int idr = 0; idr < drCourse.Length; idr++)
                {
                    dRow = drCourse[idr];
                    //欄位Cell
                    iR++;
                    sheet.CreateRow(iR);
                    sheet.GetRow(iR).Height = 30 * 20;
                   
                    int iCol = 0;

                    iCol = 0;
                    // The first column is a running number that restarts at 1 on each sheet, not a
                    // value taken from the data.
                    sheet.GetRow(iR).CreateCell(iCol).SetCellValue((idr+1).ToString());
                    sheet.GetRow(iR).GetCell(iCol).CellStyle = styleData;
                    iCol = 1;
                    sheet.GetRow(iR).CreateCell(iCol).SetCellValue((dRow["iYEAR"]).ToString());
                    sheet.GetRow(iR).GetCell(iCol).CellStyle = styleData;
                    iCol = 2;
                    // The subject text is trimmed before writing. The other columns are written
                    // with ToString as they are, so a DBNull value becomes an empty cell.
                    sCheck = dRow["iSUBJECT"].ToString().Trim();
                    sheet.GetRow(iR).CreateCell(iCol).SetCellValue(sCheck);
                    sheet.GetRow(iR).GetCell(iCol).CellStyle = styleData;
                    iCol = 3;
                    sheet.GetRow(iR).CreateCell(iCol).SetCellValue((dRow["MON"]).ToString());
                    sheet.GetRow(iR).GetCell(iCol).CellStyle = styleData;
                    iCol = 4;
                    sheet.GetRow(iR).CreateCell(iCol).SetCellValue((dRow["TUE"]).ToString());
                    sheet.GetRow(iR).GetCell(iCol).CellStyle = styleData;
                    iCol = 5;
                    sheet.GetRow(iR).CreateCell(iCol).SetCellValue((dRow["WED"]).ToString());
                    sheet.GetRow(iR).GetCell(iCol).CellStyle = styleData;
                    iCol = 6;
                    sheet.GetRow(iR).CreateCell(iCol).SetCellValue((dRow["THU"]).ToString());
                    sheet.GetRow(iR).GetCell(iCol).CellStyle = styleData;
                    iCol = 7;
                    sheet.GetRow(iR).CreateCell(iCol).SetCellValue((dRow["FRI"]).ToString());
                    sheet.GetRow(iR).GetCell(iCol).CellStyle = styleData;
                    iCol = 8;
                    sheet.GetRow(iR).CreateCell(iCol).SetCellValue((dRow["SAT"]).ToString());
                    sheet.GetRow(iR).GetCell(iCol).CellStyle = styleData;
                    iCol = 9;
                    sheet.GetRow(iR).CreateCell(iCol).SetCellValue((dRow["COURSEBOOKS"]).ToString());
                    sheet.GetRow(iR).GetCell(iCol).CellStyle = styleData;
                    iCol = 10;
                    sheet.GetRow(iR).CreateCell(iCol).SetCellValue((dRow["SOMETHING"]).ToString());
                    sheet.GetRow(iR).GetCell(iCol).CellStyle = styleData;
                }
                      
                // Each sheet shows at least iCount = 7 course rows. With 3 matching courses, iRC
                // becomes 7 - 3 = 4, and four bordered empty rows are appended. With 9 matching
                // courses, no padding is added.
                int iCount = 7;
                int iRC = drCourse.Length;               
                if (iRC < iCount)
                {
                    iRC = iCount - iRC;
                    for (int ir = 0; ir < iRC; ir++)
                    {
                        iR++;                        
                        sheet.CreateRow(iR);
                        sheet.GetRow(iR).Height = 30 * 20;

                        //空白
                        for (int iC = 0; iC <= iM; iC++)
                        {
                            int iCol = iC;
                            sheet.GetRow(iR).CreateCell(iCol).SetCellValue("");
                            sheet.GetRow(iR).GetCell(iCol).CellStyle = styleData;
                        }                                        
                    }
                    iRC = iCount;
                }
                string sRoomN = "";
                sRoomN = sZDefault[0];
               
                //備註
                if (!string.IsNullOrEmpty(sZDefault[1]))
                {
                    iR++;
                    sheet.CreateRow(iR);
                    sheet.GetRow(iR).Height = 20 * 60;
                    sheet.GetRow(iR).CreateCell(0).SetCellValue(sZDefault[2]);
                    sheet.GetRow(iR).GetCell(0).CellStyle = styleRow2;
                    UsExcelSetCellMerge(sheet, iR, iR, 0, iM);
                }                
                // This flag makes Excel recalculate any formulas when the file is opened.
                sheet.ForceFormulaRecalculation = true;//自動算式
                // The whole workbook is written once per sheet. File.Create truncates the file
                // each time, so after the last pass the file holds every generated sheet. If a
                // write throws, the method stops and the remaining sheets are not produced.
                FileStream sFileurl = File.Create(sHVV);
                uWB.Write(sFileurl);
                sFileurl.Close();
            }
            
            // The client download happens only after the loop has finished. It sends the saved
            // file under sShowName rather than its timestamped disk name.
            if (uExcel.bExcelToClient)
            {
                UsExportExcelOut(sHVV, uExcel.sShowName);
            }

            return iMsg;
        }

    }
}
