/*
 * Builds an .xls workbook with one printable student record card per row of uExcel.dt, saves it
 * under the web root and can pass it on for download. It first settles the save path, the display
 * name and the sheet default on the shared UsExcelSet, then either opens the sample workbook and
 * drops its first sheet, or starts an empty workbook. For each row it creates a sheet named from
 * the row's position and Name column, lays out a fixed grid of labels and bordered blank cells,
 * merges blocks, anchors a photo and can add a remark row. Every card carries the same text; only
 * the sheet name comes from the row. The whole workbook is rewritten to disk at the end of every
 * iteration, and UsExportExcelOut is called after the loop when bExcelToClient is set.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;

using NPOI.HPSF;
using NPOI.HSSF;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.POIFS;
using NPOI.Util;
using NPOI.DDF;

using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Us.FrameWork
{
    public partial class UsExcel
    {
        /// <summary>
        /// <para>虚拟学籍卡</para>
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int UsExcelDataTableStudentXJ(ref UsExcelSet uExcel, string[] sZDefault)
        {
            // iR is never changed below, so every call that completes returns 0; failures show up
            // as exceptions rather than through this value.
            int iR = 0;
            #region " 输出路径 "
            // Holds the web-relative save path first and is then replaced by its physical form
            // from MapPath; the card file is written to that physical path.
            string sPath;
            string sCardID, sCardName;
            DataTable dt = uExcel.dt;
            int iTop = -1;
            // This default sheet name only survives when the table has no rows, because the loop
            // overwrites sSheet for every card it creates.
            if (string.IsNullOrEmpty(uExcel.sSheet))
            {
                uExcel.sSheet = "测试";
            }
            // uExcel is passed by ref, so the values written back in this method (sSavePath,
            // sShowName, sSheet and sTitleSub) stay changed for the caller after the call returns.
            sPath = uExcel.sSavePath;
            if (string.IsNullOrEmpty(uExcel.sSavePath))
            {
                // The generated name holds the minute followed by a random suffix, so two exports
                // started in the same minute get different paths. For
                // example, hour 14 and minute 05 give a name containing 14时05分.
                sPath = "/UsFile/" + System.DateTime.Now.ToString("yyyyMMddHH时mm分") + "_" + Guid.NewGuid().ToString("N") + ".xls";
                // The web-relative form is stored before MapPath runs, so the caller sees a path
                // under /UsFile/ rather than a disk path.
                uExcel.sSavePath = sPath;
            }
            // MapPath needs an active ASP.NET request; outside one HttpContext.Current is null and
            // this line throws a NullReferenceException.
            sPath = System.Web.HttpContext.Current.Server.MapPath(sPath);
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                // The default display name uses the same minute stamp as the generated path but
                // has no random suffix, so two exports in one minute can share a display name
                // while their files stay apart.
                uExcel.sShowName = "测试_" + System.DateTime.Now.ToString("yyyyMMddHH时mm分") + ".xls";
            }
            string sPathDir = Path.GetDirectoryName(sPath);
            // Creating the folder up front lets File.Create inside the loop succeed for a
            // caller-given folder that does not yet exist; CreateDirectory also builds any missing
            // parent folders.
            if (System.IO.Directory.Exists(sPathDir) == false)
            {
                System.IO.Directory.CreateDirectory(sPathDir);
            }
            #endregion

            IWorkbook wb;
            ISheet sheet;
            // Set to true only when the sample workbook was loaded; the print setup block inside
            // the loop is then skipped for every card.
            bool bXlsFileIsNewNO = false;
            // The sample workbook has a fixed location under the web root and is mapped on every
            // call, whatever sSavePath holds.
            string sCardIDFileXls = System.Web.HttpContext.Current.Server.MapPath("/UsFile/XJStudent/XJKTemp/虚拟学籍卡_样表.xls");
            // File.Exists only checks that the file is there; if it exists but is not a valid .xls
            // file, the HSSFWorkbook constructor throws before any sheet is built.
            if (System.IO.File.Exists(sCardIDFileXls))
            {
                // HSSFWorkbook reads the whole stream while it is being constructed, so the stream
                // can be closed right after. Nothing is written back to the template; all output
                // goes to sPath.
                FileStream fileXls = new FileStream(sCardIDFileXls, FileMode.Open, FileAccess.ReadWrite);
                wb = new HSSFWorkbook(fileXls);
                fileXls.Close();
                // Removing sheet 0 drops the sample card itself. Workbook-level parts such as
                // fonts, styles and any further sheets stay, and those sheets end up in front of
                // the generated cards because CreateSheet appends.
                wb.RemoveSheetAt(0);
                bXlsFileIsNewNO = true;
            }
            else
            {
                // Without the template the workbook starts empty, and each card sheet gets the
                // print setup written below.
                wb = new HSSFWorkbook();
            }
            #region " 循环一个班的学生卡片 "

            // One iteration per DataRow. An empty table creates no sheets and never reaches the
            // write at the end of the loop body, so no file is produced at sPath.
            for (int iDef = 0; iDef < uExcel.dt.Rows.Count; iDef++)
            {
                DataRow row = uExcel.dt.Rows[iDef];
                // The table must have both an ID and a Name column, because the DataRow indexer
                // throws ArgumentException for a column name it doesn't know; DBNull values turn
                // into empty strings through ToString.
                sCardID = row["ID"].ToString();
                sCardName = row["Name"].ToString();
                // The 1-based position prefix keeps sheet names apart when two students share a
                // name; for example, the third row with Name "A" gives the sheet "3_A".
                uExcel.sSheet = (iDef + 1).ToString() + "_" + sCardName;
                sheet = wb.CreateSheet(uExcel.sSheet);
                // iTop is the index of the last row written. Starting at -1 makes the first
                // CreateRow land on row 0, and the reset is needed because each sheet counts its
                // rows from the top.
                iTop = -1;

                #region "  卡片式报表内容 "

                //1.样式
                ICellStyle titleStyle_Center_Base = wb.CreateCellStyle();
                // Styles and fonts are created inside the loop, so every card adds its own set to
                // the shared workbook; in HSSF these objects belong to the workbook, not to the
                // sheet.
                titleStyle_Center_Base.Alignment = HorizontalAlignment.Center;
                titleStyle_Center_Base.VerticalAlignment = VerticalAlignment.Distributed;
                titleStyle_Center_Base.BorderBottom = BorderStyle.Thin;
                titleStyle_Center_Base.BorderLeft = BorderStyle.Thin;
                titleStyle_Center_Base.BorderRight = BorderStyle.Thin;
                titleStyle_Center_Base.BorderTop = BorderStyle.Thin;
                titleStyle_Center_Base.WrapText = true;
                IFont TitleFont_White_Base = wb.CreateFont();
                TitleFont_White_Base.FontHeightInPoints = 11;
                TitleFont_White_Base.FontName = "微软雅黑";
                titleStyle_Center_Base.SetFont(TitleFont_White_Base);
                //
                ICellStyle titleStyle_Left_Base = wb.CreateCellStyle();
                // The style used for every label and value cell of the grid: centered both ways,
                // thin borders on all four sides, wrapped text and an 11-point 微软雅黑 font.
                titleStyle_Left_Base.Alignment = HorizontalAlignment.Center;
                titleStyle_Left_Base.VerticalAlignment = VerticalAlignment.Center;
                titleStyle_Left_Base.BorderBottom = BorderStyle.Thin;
                titleStyle_Left_Base.BorderLeft = BorderStyle.Thin;
                titleStyle_Left_Base.BorderRight = BorderStyle.Thin;
                titleStyle_Left_Base.BorderTop = BorderStyle.Thin;
                titleStyle_Left_Base.WrapText = true;
                IFont TitleFont_Base = wb.CreateFont();
                TitleFont_Base.FontHeightInPoints = 11;
                TitleFont_Base.FontName = "微软雅黑";
                titleStyle_Left_Base.SetFont(TitleFont_Base);
                // 
                ICellStyle titleStyle_Center_None = wb.CreateCellStyle();
                //
                ICellStyle titleStyle_Left_White_Base = wb.CreateCellStyle();
                // Left-aligned and without borders; it reuses the same font object as the style
                // above.
                titleStyle_Left_White_Base.Alignment = HorizontalAlignment.Left;
                titleStyle_Left_White_Base.VerticalAlignment = VerticalAlignment.Center;
                titleStyle_Left_White_Base.WrapText = true;
                // SetFont links this style to TitleFont_Base, the same workbook font entry used by
                // titleStyle_Left_Base, so a change to that font affects both styles.
                titleStyle_Left_White_Base.SetFont(TitleFont_Base);
                //
                ICellStyle titleStyle_Center_Title1 = wb.CreateCellStyle();
                titleStyle_Center_Title1.Alignment = HorizontalAlignment.Center;
                titleStyle_Center_Title1.VerticalAlignment = VerticalAlignment.Center;
                titleStyle_Center_Title1.BorderBottom = BorderStyle.Thin;
                titleStyle_Center_Title1.BorderLeft = BorderStyle.Thin;
                titleStyle_Center_Title1.BorderRight = BorderStyle.Thin;
                titleStyle_Center_Title1.BorderTop = BorderStyle.Thin;
                titleStyle_Center_Title1.WrapText = true;
                IFont TitleFont_Red_Base = wb.CreateFont();
                TitleFont_Red_Base.FontHeightInPoints = 11;
                // The only font here with an explicit red color index; the bold style below sets
                // black instead.
                TitleFont_Red_Base.Color = HSSFColor.Red.Index;
                TitleFont_Red_Base.FontName = "微软雅黑";
                titleStyle_Center_Title1.SetFont(TitleFont_Red_Base);
                //
                ICellStyle titleStyle_Center_White = wb.CreateCellStyle();
                titleStyle_Center_White.Alignment = HorizontalAlignment.Center;
                titleStyle_Center_White.VerticalAlignment = VerticalAlignment.Distributed;
                titleStyle_Center_White.BorderBottom = BorderStyle.Thin;
                titleStyle_Center_White.BorderLeft = BorderStyle.Thin;
                titleStyle_Center_White.BorderRight = BorderStyle.Thin;
                titleStyle_Center_White.BorderTop = BorderStyle.Thin;
                titleStyle_Center_White.WrapText = true;
                IFont TitleFont_White = wb.CreateFont();
                TitleFont_White.FontHeightInPoints = 11;
                TitleFont_White.Color = HSSFColor.Black.Index;
                TitleFont_White.FontName = "微软雅黑";
                // A Boldweight of 700 is the bold weight in the HSSF font record; 400 is normal.
                TitleFont_White.Boldweight = 700;
                titleStyle_Center_White.SetFont(TitleFont_White);
                //
                ICellStyle dateStyle_NOLine = wb.CreateCellStyle();
                // Title row style: centered, no borders, with the 20-point font set just below.
                dateStyle_NOLine.Alignment = HorizontalAlignment.Center;
                dateStyle_NOLine.VerticalAlignment = VerticalAlignment.Distributed;
                dateStyle_NOLine.BorderBottom = BorderStyle.None;
                dateStyle_NOLine.BorderLeft = BorderStyle.None;
                dateStyle_NOLine.BorderRight = BorderStyle.None;
                dateStyle_NOLine.BorderTop = BorderStyle.None;
                dateStyle_NOLine.WrapText = true;
                IFont dateFont_NOLine = wb.CreateFont();
                dateFont_NOLine.FontHeightInPoints = 20;
                dateFont_NOLine.FontName = "微软雅黑";
                dateStyle_NOLine.SetFont(dateFont_NOLine);
                //
                ICellStyle titleStyle_Center_SUB = wb.CreateCellStyle();
                // Borderless 11-point centered style, used both for the subtitle row and for the
                // remark row at the bottom of the card.
                titleStyle_Center_SUB.Alignment = HorizontalAlignment.Center;
                titleStyle_Center_SUB.VerticalAlignment = VerticalAlignment.Distributed;
                titleStyle_Center_SUB.BorderBottom = BorderStyle.None;
                titleStyle_Center_SUB.BorderLeft = BorderStyle.None;
                titleStyle_Center_SUB.BorderRight = BorderStyle.None;
                titleStyle_Center_SUB.BorderTop = BorderStyle.None;
                titleStyle_Center_SUB.WrapText = true;
                IFont TitleFont_SUB = wb.CreateFont();
                TitleFont_SUB.FontHeightInPoints = 11;
                TitleFont_SUB.FontName = "微软雅黑";
                titleStyle_Center_SUB.SetFont(TitleFont_SUB);

                //2.打印.设置固定样式
                if (bXlsFileIsNewNO == false)
                {
                    // SetMargin takes inches, so 0.24 is about 6 mm on the left and right sides
                    // and 0.6 is about 15 mm at the top and bottom.
                    sheet.SetMargin(MarginType.LeftMargin, 0.24);//页边距
                    sheet.SetMargin(MarginType.RightMargin, 0.24);//页边距
                    sheet.SetMargin(MarginType.TopMargin, 0.6);//页边距
                    sheet.SetMargin(MarginType.BottomMargin, 0.6);//页边距
                    // HeaderMargin is the distance of the page header from the top edge, also in
                    // inches.
                    sheet.SetMargin(MarginType.HeaderMargin, 1.14);//页边距
                    sheet.PrintSetup.Copies = 1;//纸张打印份数
                    // Orientation is the one print setting taken from the caller; all the others
                    // are fixed here.
                    sheet.PrintSetup.Landscape = uExcel.Landscape;//true:横向  false:纵向
                    sheet.PrintSetup.PaperSize = 9;//纸张A4类型
                    // With FitToPage false, Excel prints at Scale (100%) and ignores FitHeight and
                    // FitWidth; those two only take effect once fit-to-page is switched on.
                    sheet.FitToPage = false;
                    sheet.PrintSetup.FitHeight = 1;//所有行打印到一页
                    sheet.PrintSetup.FitWidth = 1;//所有列打印到一页
                    sheet.PrintSetup.Scale = 100;//缩放100%打印
                }

                // Split is called on both keys, so sExcelTitleKey and sExcelValueKey must not be
                // null, or this throws a NullReferenceException; an empty key gives a one-element
                // array.
                string[] expTitle = uExcel.sExcelTitleKey.Split(",".ToCharArray());
                string[] expValue = uExcel.sExcelValueKey.Split(",".ToCharArray());
                // icolcount is the last column index, not a count, so a merge from 0 to icolcount
                // covers the eight columns the card grid uses.
                int icolcount = 7;//0,1开始:colcount+1
                // The title row is written only when sTitle has text, and each header row that is
                // written pushes every later row down by one.
                if (string.IsNullOrEmpty(uExcel.sTitle) == false)
                {
                    iTop += 1;
                    sheet.CreateRow(iTop);
                    // Row heights are in twentieths of a point, so 700 gives the title a 35 pt
                    // row, and 500 gives the subtitle 25 pt.
                    sheet.GetRow(iTop).Height = 700;
                    sheet.GetRow(iTop).CreateCell(0).SetCellValue(uExcel.sTitle);
                    sheet.GetRow(iTop).GetCell(0).CellStyle = dateStyle_NOLine;
                    // The title cell is merged across columns 0 to icolcount on its own row, which
                    // keeps it centered over the full card width.
                    UsExcelSetCellMerge(sheet, iTop, iTop, 0, icolcount);
                }
                if (string.IsNullOrEmpty(uExcel.sTitleSub) == false)//副标题
                {
                    // The caller's subtitle only works as a switch: any non-empty value is
                    // replaced by this fixed text, and the replacement also reaches the caller
                    // through the ref parameter.
                    uExcel.sTitleSub = "(学生基本信息与操行评定印件)";
                    iTop += 1;
                    sheet.CreateRow(iTop);
                    sheet.GetRow(iTop).Height = 500;
                    sheet.GetRow(iTop).CreateCell(0).SetCellValue(uExcel.sTitleSub);
                    sheet.GetRow(iTop).GetCell(0).CellStyle = titleStyle_Center_SUB;
                    UsExcelSetCellMerge(sheet, iTop, iTop, 0, icolcount);
                }

                //输出的Excel列的宽度
                for (int i = 0; i <= 7; i++)
                {
                    // Column widths are in 1/256 of a character width, so 2744 is about 10.7
                    // characters, the base width for all eight columns.
                    sheet.SetColumnWidth(i, 2744);
                }
                // Runs after the base loop and widens the odd columns 1, 3, 5 and 7 to 3768, about
                // 14.7 characters; columns 1, 3 and 5 hold the values to the right of the labels
                // in 0, 2 and 4.
                for (int i = 1; i <= 7; i += 2)
                {
                    sheet.SetColumnWidth(i, 3768);
                }
                // Set last, so column 7 ends at 3512 rather than the 3768 the odd-column loop gave
                // it; reordering these three steps changes the final widths.
                sheet.SetColumnWidth(7, 3512);

                // 520 twentieths of a point is 26 pt, the height of every grid row except the two
                // 1400 rows near the bottom.
                short iHeight = 520;//13.0 11.0 默认Excel的行高是14.3
                // The index of this first grid row depends on the header rows: 2 with both title
                // and subtitle, 0 with neither. The fixed row numbers used later for merges and
                // the picture line up with the grid only when it is 2.
                iTop += 1;
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                // j is both the column being filled and the end column handed to the merge calls
                // in later rows, so each merge call must stay after the assignment of the column
                // it ends on.
                int j = 0;
                {
                    // The first six grid rows put labels in columns 0, 2 and 4 and text or blanks
                    // in 1, 3 and 5; columns 6 and 7 stay blank because they are later merged into
                    // the photo box.
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("学年");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    // The year, grade, class, length, type and start date cells are literal text,
                    // so every sheet shows the same values whatever row it came from.
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("2022-2023");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("年级");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("2020级");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("学号");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    // Blank cells are still created and given the bordered style so that their
                    // thin borders draw the grid; a cell that was never created would leave a gap
                    // in the outline.
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                }
                iTop += 1;//2
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                j = 0;
                {
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("届别");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("普通");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("班级");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("211班");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("姓名");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                }
                iTop += 1;
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                j = 0;
                {
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("层次");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("学制");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("1");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("专业");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                }
                iTop += 1;
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                j = 0;
                {
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("开学日期");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("普通");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("2020-09-15");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    // j is 5 at this call, so columns 3 to 5 of this row become one field after
                    // the date in column 2.
                    UsExcelSetCellMerge(sheet, iTop, iTop, 3, j);
                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                }
                iTop += 1;
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                j = 0;
                {
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("性别");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("民族");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    // Merges columns 3 to 5 beside the label in column 2, the same layout as the
                    // row above.
                    UsExcelSetCellMerge(sheet, iTop, iTop, 3, j);
                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                }
                iTop += 1;
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                j = 0;
                {
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("出生日期");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("证件号码");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("籍贯代码");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                }
                iTop += 1;
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                j = 0;
                {
                    // From this row through the one labelled 残疾类别, each row keeps eight separate
                    // cells: three label/value pairs plus blank columns 6 and 7, which lie below
                    // the photo box.
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("原学校名称");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("户口类型");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("户口地");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                }
                iTop += 1;
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                j = 0;
                {
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("特征");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("邮编");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("督导区");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                }
                iTop += 1;
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                j = 0;
                {
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("政治面貌");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("学业水平成绩");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("转学类型");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                }
                iTop += 1;
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                j = 0;
                {
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("学生类别");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("录取类型");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("毕业类别");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                }
                iTop += 1;
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                j = 0;
                {
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("残疾类别");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("残疾程度");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("邮政编码");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                }
                iTop += 1;
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                j = 0;
                {
                    // First of the unlabelled rows, row 13 when both header rows exist; it pairs
                    // columns 1–2 and 4–5 and leaves columns 0, 3, 6 and 7 single.
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    // j is 2 here, so the merge covers columns 1 and 2 only.
                    UsExcelSetCellMerge(sheet, iTop, iTop, 1, j);
                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    UsExcelSetCellMerge(sheet, iTop, iTop, 4, j);
                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                }
                iTop += 1;
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                j = 0;
                {
                    // Row 14 with both header rows present; columns 1 to 4 and 6 to 7 are merged.
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    UsExcelSetCellMerge(sheet, iTop, iTop, 1, j);
                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                    // Called after j becomes 7, so columns 6 and 7 merge; moved above the j = 7
                    // line it would end at column 6.
                    UsExcelSetCellMerge(sheet, iTop, iTop, 6, j);
                }
                iTop += 1;
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                j = 0;
                {
                    // Row 15 with both header rows present: columns 1 to 3 and 4 to 7 merge, and
                    // column 0 becomes the top of the five-row block merged after the picture.
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    UsExcelSetCellMerge(sheet, iTop, iTop, 1, j);
                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                    UsExcelSetCellMerge(sheet, iTop, iTop, 4, j);
                }
                // Four identical rows, 16 to 19 with both header rows present, each merging
                // columns 4 to 7; together with row 15 they form the block whose column 0 is
                // merged at the end.
                for (int k = 0; k < 4; k++)
                {
                    iTop += 1;
                    sheet.CreateRow(iTop);
                    sheet.GetRow(iTop).Height = iHeight;
                    j = 0;
                    {
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                        j = 1;
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                        j = 2;
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                        j = 3;
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                        j = 4;
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                        j = 5;
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                        j = 6;
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                        j = 7;
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                        UsExcelSetCellMerge(sheet, iTop, iTop, 4, j);
                    }
                }
                // Row 20 with both header rows present: a 班级 label in column 4, columns 6 and 7
                // merged, and column 0 opening the block that runs to row 23.
                iTop += 1;
                sheet.CreateRow(iTop);
                sheet.GetRow(iTop).Height = iHeight;
                j = 0;
                {
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("班级");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                    UsExcelSetCellMerge(sheet, iTop, iTop, 6, j);
                }
                // Three rows, 21 to 23, each with columns 6 and 7 merged, completing the block
                // under row 20.
                for (int k = 0; k < 3; k++)
                {
                    iTop += 1;
                    sheet.CreateRow(iTop);
                    sheet.GetRow(iTop).Height = iHeight;
                    j = 0;
                    {
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                        j = 1;
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                        j = 2;
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                        j = 3;
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                        j = 4;
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                        j = 5;
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                        j = 6;
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                        j = 7;
                        sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                        sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                        UsExcelSetCellMerge(sheet, iTop, iTop, 6, j);
                    }
                }
                iTop += 1;
                sheet.CreateRow(iTop);
                // 1400 twentieths of a point gives a 70 pt row for wrapped text, and columns 1 to
                // 7 merge into one field beside the 家庭地址 label.
                sheet.GetRow(iTop).Height = 1400;
                j = 0;
                {
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("家庭地址");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");//双行      无作用也要有单元格内容
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                    UsExcelSetCellMerge(sheet, iTop, iTop, 1, j);
                }
                iTop += 1;
                sheet.CreateRow(iTop);
                // Same 70 pt height and 1-to-7 merge as the address row, this time for 教育阶段.
                sheet.GetRow(iTop).Height = 1400;
                j = 0;
                {
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("教育阶段");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 1;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 2;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 3;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 4;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 5;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 6;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;

                    j = 7;
                    sheet.GetRow(iTop).CreateCell(j).SetCellValue("");
                    sheet.GetRow(iTop).GetCell(j).CellStyle = titleStyle_Left_Base;
                    UsExcelSetCellMerge(sheet, iTop, iTop, 1, j);
                    // Fixed rows 2 to 7 and columns 6 to 7 form the photo box beside the first six
                    // grid rows. The call sits inside this row's block but runs once per sheet,
                    // after every row it covers exists.
                    UsExcelSetCellMerge(sheet, 2, 7, 6, 7);
                }

                {
                    #region " 图片内嵌入Excel "
                    // The drawing patriarch is the sheet's drawing layer, and pictures are added
                    // through it.
                    HSSFPatriarch patriarch = (HSSFPatriarch)sheet.CreateDrawingPatriarch();
                    // The first four arguments are offsets inside the corner cells, all 0; the
                    // top-left corner is column 6 / row 2, the same corner as the merged photo
                    // box, and the bottom-right is column 8 / row 7.
                    HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 0, 0, 6, 2, 8, 7);
                    //姓名贴照片的原因：Excel导出之后要人工打印之后再贴照片,虚拟化贴照片用于快速学籍卡
                    anchor.AnchorType = 0;  //把图片放在单元格XX 按大小移动单元格和改变
                    //将图片写入Excel中
                    //找图片
                    string sPathLogo = "/UsFile/XJStudent/XJKTemp/相片-19999.jpg";
                    //给图片造出来Excel图片对象
                    HSSFPicture picture = (HSSFPicture)patriarch.CreatePicture(anchor, LoadImage(sPathLogo, (HSSFWorkbook)wb));
                    // Resize(0.95) recomputes the far corner of the anchor from the image's own
                    // size scaled to 95%, so the final extent follows the image, not the column 8
                    // / row 7 corner given above.
                    picture.Resize(0.95);
                    #endregion
                }
                // Merges column 0 over rows 15 to 19 and then 20 to 23; these absolute indices
                // match the blocks built above only when both header rows were written.
                UsExcelSetCellMerge(sheet, 15, 19, 0, 0);
                UsExcelSetCellMerge(sheet, 20, 23, 0, 0);

                string sCardDesc = "";
                // sZDefault must hold at least one element, or this throws
                // IndexOutOfRangeException; a null or empty first element skips the remark, and a
                // set remark is the same on every card.
                sCardDesc = sZDefault[0]; //填写的备注
                if (string.IsNullOrEmpty(sCardDesc) == false)
                {
                    // An empty 20 pt spacer row (400) separates the grid from the remark, which
                    // sits on an 80 pt row (1600) merged across columns 0 to icolcount.
                    iTop += 1;
                    sheet.CreateRow(iTop);
                    sheet.GetRow(iTop).Height = 400;
                    iTop += 1;
                    sheet.CreateRow(iTop);
                    sheet.GetRow(iTop).Height = 1600;
                    sheet.GetRow(iTop).CreateCell(0).SetCellValue(sCardDesc);
                    sheet.GetRow(iTop).GetCell(0).CellStyle = titleStyle_Center_SUB;
                    UsExcelSetCellMerge(sheet, iTop, iTop, 0, icolcount);
                }
                #endregion

                // Flags the sheet so that Excel recalculates formulas when the file is opened; the
                // card itself writes only text values.
                sheet.ForceFormulaRecalculation = true;
                // File.Create truncates any existing file at sPath, and because the write happens
                // inside the loop the file is rewritten after every card; only its last version
                // holds all the sheets.
                FileStream file = File.Create(sPath);
                wb.Write(file);
                file.Close();
            }
            #endregion

            // Runs once after all cards are built; with an empty table nothing has been written to
            // sPath before this point.
            if (uExcel.bExcelToClient)
            {
                // Receives the physical path of the written workbook together with sShowName, the
                // name set or defaulted at the start.
                UsExportExcelOut(sPath, uExcel.sShowName); //传到客户端
            }
            return iR;
        }
    }
}
