/*
 * Builds a legacy .xls workbook with one sheet per row of uExcel.dt. Each sheet holds an optional
 * title and subtitle, a two-row header and one data row for each dtCourse row whose F_SkrName
 * matches that sheet's row, then an optional footer taken from sZDefault[0]. The workbook starts
 * from ~/FileUpLoad/ExcelTemp/Demo.xls when that file exists, with its first sheet removed;
 * otherwise it starts empty and each sheet gets its own print setup. The whole workbook is
 * rewritten to one file after each sheet is added, and the file is optionally sent to the client
 * at the end. The chosen paths, display name and last sheet name are written back through the ref
 * parameter.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Web;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using NPOI.SS.UserModel;

namespace Us.FrameWork
{
    public partial class UsExcel
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UsExcelDataTableTRCourseClass(ref UsExcelSet uExcel, DataTable dtCourse, string[] sZDefault)
        {
            // Nothing in the method changes this value, so every call that completes returns 0;
            // errors from file, format or column lookups propagate as exceptions.
            int e = 0;
            string sFullPath;
            DataTable dt = uExcel.dt;
            int rowIndex = -1;
            if (String.IsNullOrEmpty(uExcel.sSheet))
            {
                uExcel.sSheet = "Sheet1";
            }
            // A caller-supplied sSavePath is treated as a virtual path and is mapped to a physical
            // path below.
            sFullPath = uExcel.sSavePath;
            if (String.IsNullOrEmpty(uExcel.sSavePath))
            {
                // The default path is relative to the site root and dated per day; a random suffix
                // keeps two exports on one day apart.
                sFullPath = "/FileUpLoad/DataExport/" + DateTime.Now.ToString("yyyy-MM-dd") + "/Excel1_" + Guid.NewGuid().ToString("N") + ".xls";
                // Stored back into the ref argument so the caller learns which virtual path was
                // generated.
                uExcel.sSavePath = sFullPath;
            }
            // Needs a live HTTP request, because HttpContext.Current is null outside one.
            sFullPath = HttpContext.Current.Server.MapPath(sFullPath);
            if (String.IsNullOrEmpty(uExcel.sShowName))
            {
                // The display name only matters for the client download at the end; it gets the
                // same daily date as the default save path.
                uExcel.sShowName = "Excel" + DateTime.Now.ToString("yyyy-MM-dd") + "/Excel1.xls";
            }
            string sFName;

            // The daily folder is created on demand, so the first export of a day creates it.
            string sExcelFolder = System.IO.Path.GetDirectoryName(sFullPath);
            if (!Directory.Exists(sExcelFolder))
            {
                Directory.CreateDirectory(sExcelFolder);
            }
            IWorkbook workbook;
            ISheet sheet;
            bool bOldExcel = false;
            // When this template exists, its workbook-level content is reused, but its first sheet
            // is removed so that only generated sheets follow.
            string oldsFullPath = HttpContext.Current.Server.MapPath("~/FileUpLoad/ExcelTemp/Demo.xls");
            if (System.IO.File.Exists(oldsFullPath))
            {
                FileStream Demo = new FileStream(oldsFullPath, FileMode.Open, FileAccess.ReadWrite);
                workbook = new HSSFWorkbook(Demo);
                workbook.RemoveSheetAt(0);
                // Remembered so that print setup is skipped for sheets added to the template
                // workbook.
                bOldExcel = true;
            }
            else
            {
                workbook = new HSSFWorkbook();
            }
            int iSheet = 0;
            DataRow dr;
            string sTRname, sClassnum;
            ICellStyle cs, cs2, cs10, cs8, cs7, cs3, cs4, cs9;
            IFont ff0, ff10, ff8, ff7, ff4;
            Color cs8Color;
            string[] slTitleKey, slValueKey;
            int iLen, i = 0;
            string tt;
            int pp;



            // One sheet per source row; an empty table creates no sheet, writes no file and skips
            // the export below.
            for (; iSheet < uExcel.dt.Rows.Count; iSheet++)
            {
                dr = uExcel.dt.Rows[iSheet];
                sTRname = dr["F_SkrName"].ToString();
                sClassnum = dr["F_Nj"].ToString();
                // The 1-based index prefix keeps sheet names distinct even when F_Nj repeats, e.g.
                // row 0 with F_Nj "3" becomes sheet "1.3". uExcel.sSheet ends up holding the last
                // sheet's name.
                uExcel.sSheet = (iSheet + 1).ToString() + "." + sClassnum;
                sheet = workbook.CreateSheet(uExcel.sSheet);

                rowIndex = -1;
                // Styles and fonts are created again for every sheet, so each iteration adds new
                // style and font objects to the workbook.
                cs = workbook.CreateCellStyle();
                cs.Alignment = HorizontalAlignment.Center;
                cs.VerticalAlignment = VerticalAlignment.Distributed;
                cs.BorderBottom = BorderStyle.Thin;
                cs.BorderLeft = BorderStyle.Thin;
                cs.BorderRight = BorderStyle.Thin;
                cs.BorderTop = BorderStyle.Thin;
                cs.WrapText = true;

                ff0 = workbook.CreateFont();
                ff0.FontHeightInPoints = 10;
                ff0.FontName = "汉仪楷体简";
                cs.SetFont(ff0);

                cs2 = workbook.CreateCellStyle();
                cs2.Alignment = HorizontalAlignment.Center;
                cs2.VerticalAlignment = VerticalAlignment.Center;
                cs2.BorderBottom = BorderStyle.Thin;
                cs2.BorderLeft = BorderStyle.Thin;
                cs2.BorderRight = BorderStyle.Thin;
                cs2.BorderTop = BorderStyle.Thin;
                cs2.WrapText = true;

                ff10 = workbook.CreateFont();
                ff10.FontHeightInPoints = 10;
                ff10.FontName = "汉仪楷体简";
                cs2.SetFont(ff10);

                cs10 = workbook.CreateCellStyle();

                cs9 = workbook.CreateCellStyle();
                cs9.Alignment = HorizontalAlignment.Left;
                cs9.VerticalAlignment = VerticalAlignment.Center;
                cs9.WrapText = true;
                cs9.SetFont(ff10);

                cs8 = workbook.CreateCellStyle();
                cs8.Alignment = HorizontalAlignment.Center;
                cs8.VerticalAlignment = VerticalAlignment.Center;
                cs8.BorderBottom = BorderStyle.Thin;
                cs8.BorderLeft = BorderStyle.Thin;
                cs8.BorderRight = BorderStyle.Thin;
                cs8.BorderTop = BorderStyle.Thin;
                cs8.WrapText = true;
                ff8 = workbook.CreateFont();
                ff8.FontHeightInPoints = 10;
                ff8.Color = HSSFColor.Red.Index;
                ff8.FontName = "汉仪楷体简";
                cs8.SetFont(ff8);

                cs8Color = Color.FromArgb(242, 242, 242);
                cs7 = workbook.CreateCellStyle();
                cs7.Alignment = HorizontalAlignment.Center;
                cs7.VerticalAlignment = VerticalAlignment.Distributed;
                cs7.BorderBottom = BorderStyle.Thin;
                cs7.BorderLeft = BorderStyle.Thin;
                cs7.BorderRight = BorderStyle.Thin;
                cs7.BorderTop = BorderStyle.Thin;
                cs7.WrapText = true;
                ff7 = workbook.CreateFont();
                ff7.FontHeightInPoints = 10;
                ff7.Color = HSSFColor.Black.Index;
                ff7.FontName = "汉仪楷体简";
                ff7.Boldweight = (short)FontBoldWeight.Bold;
                cs7.SetFont(ff7);

                cs3 = workbook.CreateCellStyle();
                cs3.Alignment = HorizontalAlignment.Center;
                cs3.VerticalAlignment = VerticalAlignment.Distributed;
                cs3.BorderBottom = BorderStyle.None;
                cs3.BorderLeft = BorderStyle.None;
                cs3.BorderRight = BorderStyle.None;
                cs3.BorderTop = BorderStyle.None;
                cs3.WrapText = true;
                // ff8 is reused as a variable for a new 20-point font; cs8 keeps the red 10-point
                // font it was given above, because SetFont already linked it.
                ff8 = workbook.CreateFont();
                ff8.FontHeightInPoints = 20;
                ff8.FontName = "汉仪楷体简";
                cs3.SetFont(ff8);


                cs4 = workbook.CreateCellStyle();
                cs4.Alignment = HorizontalAlignment.Left;
                cs4.VerticalAlignment = VerticalAlignment.Distributed;
                cs4.BorderBottom = BorderStyle.None;
                cs4.BorderLeft = BorderStyle.None;
                cs4.BorderRight = BorderStyle.None;
                cs4.BorderTop = BorderStyle.None;
                cs4.WrapText = true;
                ff4 = workbook.CreateFont();
                ff4.FontHeightInPoints = 10;
                ff4.FontName = "汉仪楷体简";
                cs4.SetFont(ff4);


                if (!bOldExcel)
                {
                    // Margins are in inches.
                    sheet.SetMargin(MarginType.LeftMargin, 0.08);//左边距
                    sheet.SetMargin(MarginType.RightMargin, 0.08);//右边距
                    sheet.SetMargin(MarginType.TopMargin, 0.6);//上边距
                    sheet.SetMargin(MarginType.BottomMargin, 0.6);//下边距
                    sheet.SetMargin(MarginType.HeaderMargin, 1.14);//页眉
                    sheet.PrintSetup.Copies = 1;                  //设置打印的份数
                    sheet.PrintSetup.Landscape = uExcel.Landscape; //设置是否横向打印
                    sheet.PrintSetup.PaperSize = 9;                   //设置打印纸张的大小A4(9)  
                    sheet.FitToPage = false;                       //页面进行缩放
                    sheet.PrintSetup.FitHeight = 1;              //设置调整的页数 
                    sheet.PrintSetup.FitWidth = 1;               //设置调整的页数 
                    sheet.PrintSetup.Scale = 100;       //打印缩放比例
                    sheet.Header.Right = "第&P页，共&N页"; //设置页眉的显示内容      
                    // Rows 0 to 3 repeat at the top of every printed page; when both title lines
                    // are present, these are the title, the subtitle and the two header rows.
                    sheet.RepeatingRows = new CellRangeAddress(0, 3, 0, int.MaxValue);
                }

                // Each '#'-separated key serves both as a subject header label and as a column
                // name looked up in dtCourse for the data cells.
                slTitleKey = uExcel.sExcelTitleKey.Split("#".ToCharArray());
                slValueKey = uExcel.sExcelValueKey.Split("#".ToCharArray());


                // The title, subtitle and footer merges span columns 0 to 12 whatever the number
                // of subject keys.
                iLen = 12;
                pp = 8;

                if (!String.IsNullOrEmpty(uExcel.sTitle))
                {
                    rowIndex++;
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 700;
                    sheet.GetRow(rowIndex).CreateCell(0).SetCellValue(uExcel.sTitle);
                    sheet.GetRow(rowIndex).GetCell(0).CellStyle = cs3;


                    UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, iLen);
                }

                if (!String.IsNullOrEmpty(uExcel.sTitleSub))
                {
                    // sTitleSub is a composite format string: {0} receives F_NjMc, {1} the
                    // F_SkrName value and {2} the F_Nj value; unmatched braces make string.Format
                    // throw.
                    tt = string.Format(uExcel.sTitleSub, dr["F_NjMc"].ToString(), sTRname, sClassnum);

                    rowIndex++;
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 400;
                    sheet.GetRow(rowIndex).CreateCell(0).SetCellValue(tt);
                    sheet.GetRow(rowIndex).GetCell(0).CellStyle = cs4;
                    UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, iLen);

                }


                // The header takes two rows: fixed columns 0 to 7 are merged vertically across
                // both rows, and the subject columns put a shared label on top and their own key
                // below.
                rowIndex++;
                sheet.CreateRow(rowIndex);
                sheet.CreateRow(rowIndex + 1);
                sheet.GetRow(rowIndex).Height = 400;
                sheet.GetRow(rowIndex + 1).Height = 400;

                pp = 0;
                sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue("序号");
                sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;
                sheet.GetRow(rowIndex + 1).CreateCell(pp).SetCellValue("");
                sheet.GetRow(rowIndex + 1).GetCell(pp).CellStyle = cs2;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, pp, pp);

                pp = 1;
                sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue("班级");
                sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;
                sheet.GetRow(rowIndex + 1).CreateCell(pp).SetCellValue("");
                sheet.GetRow(rowIndex + 1).GetCell(pp).CellStyle = cs2;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, pp, pp);

                pp = 2;
                sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue("学号");
                sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;
                sheet.GetRow(rowIndex + 1).CreateCell(pp).SetCellValue("");
                sheet.GetRow(rowIndex + 1).GetCell(pp).CellStyle = cs2;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, pp, pp);


                pp = 3;
                sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue("姓名");
                sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;
                sheet.GetRow(rowIndex + 1).CreateCell(pp).SetCellValue("");
                sheet.GetRow(rowIndex + 1).GetCell(pp).CellStyle = cs2;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, pp, pp);

                pp = 4;
                sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue("性别");
                sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;
                sheet.GetRow(rowIndex + 1).CreateCell(pp).SetCellValue("");
                sheet.GetRow(rowIndex + 1).GetCell(pp).CellStyle = cs2;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, pp, pp);

                pp = 5;
                sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue("民族");
                sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;
                sheet.GetRow(rowIndex + 1).CreateCell(pp).SetCellValue("");
                sheet.GetRow(rowIndex + 1).GetCell(pp).CellStyle = cs2;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, pp, pp);

                pp = 6;
                sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue("籍贯");
                sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;
                sheet.GetRow(rowIndex + 1).CreateCell(pp).SetCellValue("");
                sheet.GetRow(rowIndex + 1).GetCell(pp).CellStyle = cs2;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, pp, pp);

                pp = 7;
                sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue("住宿");
                sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;
                sheet.GetRow(rowIndex + 1).CreateCell(pp).SetCellValue("");
                sheet.GetRow(rowIndex + 1).GetCell(pp).CellStyle = cs2;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, pp, pp);

                // Widths are in 1/256 of a character, so 1720 is about 6.7 characters; columns 1
                // to 6 are overridden just after, leaving only columns 0 and 7 at this width.
                for (pp = 0; pp <= 7; pp++)
                {
                    sheet.SetColumnWidth(pp, 1720);
                }

                sheet.SetColumnWidth(1, 4024);

                sheet.SetColumnWidth(2, 2232);
                sheet.SetColumnWidth(3, 3256);
                sheet.SetColumnWidth(4, 3256);
                sheet.SetColumnWidth(5, 2232);
                sheet.SetColumnWidth(6, 2232);

                // Subject columns start at column 8. When the loop ends, i holds the last subject
                // column, e.g. 3 keys fill columns 8, 9 and 10 and leave i = 10.
                for (pp = 0; pp < slTitleKey.Length; pp++)
                {
                    i = pp + 8;
                    sheet.SetColumnWidth(i, 3256);
                    sheet.GetRow(rowIndex).CreateCell(i).SetCellValue("学科");
                    sheet.GetRow(rowIndex).GetCell(i).CellStyle = cs2;
                    sheet.GetRow(rowIndex + 1).CreateCell(i).SetCellValue(slTitleKey[pp]);
                    sheet.GetRow(rowIndex + 1).GetCell(i).CellStyle = cs2;
                }
                // Merges the top header cells of all subject columns so the shared label spans
                // them, e.g. columns 8 to 10 for 3 keys.
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 8, i);

                // rowIndex now points at the second header row; the data loop increments it before
                // each row, so data starts just below the header.
                rowIndex++;

                // Single quotes are doubled to escape them in the DataTable filter expression,
                // e.g. a'b becomes 'a''b'. A teacher with no matching rows gets a sheet with
                // headers but no data rows.
                DataRow[] drSubs = dtCourse.Select("F_SkrName='" + sTRname.Replace("'", "''") + "'");
                for (i = 0; i < drSubs.Length; i++)
                {
                    DataRow drSub = drSubs[i];
                    rowIndex++;
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 800;
                    pp = 0;
                    // The serial number counts from 1 within each sheet.
                    sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue((i + 1).ToString());//"序号"
                    sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;


                    pp = 1;
                    sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue(drSub["F_Name"].ToString());
                    sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;

                    pp = 2;
                    sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue(drSub["F_StuNumber"].ToString());
                    sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;

                    pp = 3;
                    sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue(drSub["F_XBmc"].ToString());
                    sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;

                    pp = 4;
                    sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue(drSub["F_MZmc"].ToString());
                    sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;

                    pp = 5;
                    sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue(drSub["F_Ethnic"].ToString());
                    sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;

                    pp = 6;
                    sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue(drSub["F_JiGuan"].ToString());
                    sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;

                    pp = 7;
                    sheet.GetRow(rowIndex).CreateCell(pp).SetCellValue(drSub["F_ZSBZ"].ToString());
                    sheet.GetRow(rowIndex).GetCell(pp).CellStyle = cs2;

                    for (pp = 0; pp < slTitleKey.Length; pp++)
                    {
                        // The DataRow indexer throws if dtCourse has no column named by a key, so
                        // every title key must exist as a column there.
                        sheet.GetRow(rowIndex).CreateCell(pp + 8).SetCellValue(drSub[slTitleKey[pp]].ToString());
                        sheet.GetRow(rowIndex).GetCell(pp + 8).CellStyle = cs2;
                    }

                }

                sFName = "";

                // The first sZDefault entry is footer text shared by every sheet; a null or empty
                // value skips the footer, but the array itself must have at least one element.
                sFName = sZDefault[0];

                if (!String.IsNullOrEmpty(sFName))
                {
                    // An empty 400-high spacer row separates the data from the taller footer row.
                    rowIndex++;
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 400;

                    rowIndex++;
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 1600;
                    sheet.GetRow(rowIndex).CreateCell(0).SetCellValue(sFName);
                    sheet.GetRow(rowIndex).GetCell(0).CellStyle = cs4;


                    UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, iLen);

                }
                // Marks the sheet so that Excel recalculates any formulas when the file is opened.
                sheet.ForceFormulaRecalculation = true;

                // File.Create truncates the same path on each iteration, so the file is rewritten
                // after every sheet, and after the last iteration it holds all sheets.
                FileStream Demo1 = System.IO.File.Create(sFullPath);
                workbook.Write(Demo1);
                Demo1.Close();

            }



            // The physical path and display name are passed on only when the caller asked for a
            // client download and at least one sheet was written.
            if (uExcel.bExcelToClient && uExcel.dt.Rows.Count > 0)
            {
                UsExportExcelOut(sFullPath, uExcel.sShowName);
            }
            return e;
        }

    }
}
