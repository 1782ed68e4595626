/*
 * Builds an .xls score report with NPOI: each row of uExcel.dt becomes one sheet holding a title
 * block, two info rows, a two-row column header, one row for each dUScore row whose MidCode1
 * matches that sheet's code, and a footer with the summed scores. File paths come from uExcel and
 * are mapped through the current HTTP request. A template workbook at a fixed virtual path is used
 * when it exists, and the workbook is written to disk after each sheet. Cell merging goes through
 * UsExcelSetCellMerge and term labels through UsExcelDateTermYear. When bExcelToClient is set, the
 * saved file is passed to UsExportExcelOut.
 */
using System;
using System.IO;
using System.Data;
using System.Web;
using System.Drawing;
using NPOI.HSSF.Util;
using System.Runtime.CompilerServices;
namespace Us.FrameWork
{
    public partial class UsExcel
    {
        /// <summary>
        /// Missing sheet, path and display names are filled in on uExcel, which is passed by ref,
        /// so the caller sees them; then the method loops once per row of uExcel.dt. sZDefault must
        /// hold at least four entries, because indexes 0 to 3 are read. Every path that completes
        /// returns 0, and failures surface as exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /**
* 
* @param uExcel
* @param dUScore 單科成績
* @param iNumberSrc 成績欄數          
* @param sZ[3]{UsMidFieldsExcelTitle, PrintDateStr } //列印出報表的日期     
* @return 
*/
        public int UsExcelDataTableTRStudentBY(ref UsExcelSet uExcel, DataTable dUScore, int iNumberSrc, string[] sZDefault)
        {
            // Nothing in the method assigns any value other than 0.
            int UsExcelDataTableTRStudent = 0;//0:成功匯出報表 其餘失敗 

            // Zero-based index of the last sheet row written. Each block increments it before
            // creating its row, so the first row created is row 0; it is reset to -1 for every
            // sheet.
            int iNumberOrd = -1;//計算每一次行數      

            if (string.IsNullOrEmpty(uExcel.sSheet)) //如果用戶的Sheet為空               
            {
                // Only a placeholder; each loop pass replaces sSheet with its own numbered name,
                // so after the call sSheet holds the last sheet's name.
                uExcel.sSheet = "每個工作表名稱null錯誤";
            }

            string siSavePath = uExcel.sSavePath; //如果用戶的路徑為空 
            if (string.IsNullOrEmpty(uExcel.sSavePath))
            {
                // The fallback name wraps the current time, formatted yyyy_MM_dd-hhmmss with hh on
                // the 12-hour clock, in a fixed prefix and suffix. It is stored back into uExcel
                // so the caller sees the path actually used.
                siSavePath = "報表路徑錯誤提示1" + DateTime.Now.ToString("yyyy_MM_dd-hhmmss") + "報表路徑錯誤提示2";
                uExcel.sSavePath = siSavePath;
            }

            // MapPath needs a live request through HttpContext.Current and turns the path into a
            // physical one, which File.Create and UsExportExcelOut receive later.
            siSavePath = HttpContext.Current.Server.MapPath(siSavePath);

            //檔案原始名稱
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                // sShowName is only read as the name handed to UsExportExcelOut.
                uExcel.sShowName = "報表檔名錯誤提示2" + DateTime.Now.ToString("yyyy_MM_dd-hhmmss") + "報表路徑錯誤提示2";
            }

            //用户建立的檔案目录不存在 则自动创建            

            string siFullPath = Path.GetDirectoryName(siSavePath);
            if (!Directory.Exists(siFullPath))
            {
                // CreateDirectory builds every missing folder in the chain, not just the last one.
                Directory.CreateDirectory(siFullPath);
            }

            NPOI.SS.UserModel.IWorkbook wk;
            NPOI.SS.UserModel.ISheet sheet;
            // True once the template is loaded; it skips the margin and print settings below so
            // the template's own settings stay.
            bool bTempFile = false;

            string siOpenTempFile = HttpContext.Current.Server.MapPath("~/UsFramework/StudentReports/TempFile/info.xls");
            FileStream fileStream;
            if (File.Exists(siOpenTempFile))//如果存在
            {
                // HSSFWorkbook reads the template into memory in its constructor, so the stream
                // can be closed at once. The template file itself is never written back, because
                // all output goes to siSavePath.
                fileStream = new FileStream(siOpenTempFile, FileMode.Open, FileAccess.ReadWrite);
                wk = new NPOI.HSSF.UserModel.HSSFWorkbook(fileStream);
                fileStream.Close();
                bTempFile = true;
            }
            else              //如果不存在
            {
                wk = new NPOI.HSSF.UserModel.HSSFWorkbook();
            }


            // These starting values are overwritten from each uExcel.dt row before use; j is the
            // sheet loop counter.
            string siName = "MidScoreRow";
            string siCode = "MidCode";
            string siGrChi = "";
            string siGrEng = "";
            string spTitle = "";
            int j = 0;

            //獲得每個表
            for (; j < uExcel.dt.Rows.Count; j++)
            {
                DataRow row = uExcel.dt.Rows[j];
                // Each uExcel.dt row must have the columns Class, code, GrChi, GrEng and EduTitle
                // here, plus PrintDate, EduYear and EduTerm below. A missing column makes the
                // DataRow indexer throw ArgumentException.
                siName = row["Class"].ToString();
                siCode = row["code"].ToString();
                siGrChi = row["GrChi"].ToString();
                siGrEng = row["GrEng"].ToString();
                spTitle = row["EduTitle"].ToString();

                // The 1-based row number prefix keeps sheet names distinct when two rows share a
                // Class value, because NPOI rejects a duplicate sheet name. For example, two rows
                // with Class 3A become sheets 1,3A and 2,3A.
                uExcel.sSheet = (j + 1).ToString() + "," + siName; //  for sheet 重複

                sheet = wk.CreateSheet(uExcel.sSheet);
                iNumberOrd = -1;

                // Every sheet creates five cell styles and four fonts and adds them to the
                // workbook, so the count grows with the rows of uExcel.dt. This style is the
                // bordered, centred, wrapping body style.
                NPOI.SS.UserModel.ICellStyle style = wk.CreateCellStyle();
                style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                style.WrapText = true;//自動換行

                NPOI.SS.UserModel.IFont fonttitle = wk.CreateFont();
                fonttitle.FontHeightInPoints = 11;
                fonttitle.FontName = "字體";
                style.SetFont(fonttitle);

                // Date format on the body style; every cell below is set with a string, so it does
                // not change how they display.
                style.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("mm/dd/yyyy");

                // Bold header-label style (Boldweight 700), used for the fixed label cells in the
                // info rows and the first two header columns.
                NPOI.SS.UserModel.ICellStyle styleHeadTitle = wk.CreateCellStyle();
                styleHeadTitle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                styleHeadTitle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;
                styleHeadTitle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                styleHeadTitle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                styleHeadTitle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                styleHeadTitle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                styleHeadTitle.WrapText = true; //自動換行
                NPOI.SS.UserModel.IFont fonHeadTitle = wk.CreateFont();
                fonHeadTitle.FontHeightInPoints = 11;
                fonHeadTitle.Color = HSSFColor.Black.Index;
                fonHeadTitle.FontName = "字體";
                fonHeadTitle.Boldweight = 700;
                styleHeadTitle.SetFont(fonHeadTitle);

                //標題風格
                NPOI.SS.UserModel.ICellStyle TitleStyle = wk.CreateCellStyle();
                TitleStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                TitleStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;
                TitleStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.None;
                TitleStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.None;
                TitleStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.None;
                TitleStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.None;
                TitleStyle.WrapText = true; //自動換行
                NPOI.SS.UserModel.IFont TitleStyleFont = wk.CreateFont();
                TitleStyleFont.FontHeightInPoints = 18;
                TitleStyleFont.FontName = "字體";
                TitleStyle.SetFont(TitleStyleFont);

                //標題風格
                NPOI.SS.UserModel.ICellStyle TitleStyleOther = wk.CreateCellStyle();
                TitleStyleOther.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Right;
                TitleStyleOther.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;
                TitleStyleOther.BorderBottom = NPOI.SS.UserModel.BorderStyle.None;
                TitleStyleOther.BorderLeft = NPOI.SS.UserModel.BorderStyle.None;
                TitleStyleOther.BorderRight = NPOI.SS.UserModel.BorderStyle.None;
                TitleStyleOther.BorderTop = NPOI.SS.UserModel.BorderStyle.None;
                TitleStyleOther.WrapText = true; //自動換行
                NPOI.SS.UserModel.IFont TitleStyleFontOther = wk.CreateFont();
                TitleStyleFontOther.FontHeightInPoints = 11;
                TitleStyleFontOther.FontName = "字體";
                TitleStyleOther.WrapText = true; //自動換行
                TitleStyleOther.SetFont(TitleStyleFontOther);

                //統計列風格
                NPOI.SS.UserModel.ICellStyle styleFooter = wk.CreateCellStyle();
                styleFooter.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                styleFooter.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;
                styleFooter.BorderBottom = NPOI.SS.UserModel.BorderStyle.None;
                styleFooter.BorderLeft = NPOI.SS.UserModel.BorderStyle.None;
                styleFooter.BorderRight = NPOI.SS.UserModel.BorderStyle.None;
                styleFooter.BorderTop = NPOI.SS.UserModel.BorderStyle.None;
                styleFooter.SetFont(TitleStyleFontOther);


                // Landscape is applied whether or not the template was loaded; the other print
                // settings only apply without it.
                sheet.PrintSetup.Landscape = uExcel.Landscape; //橫向列印
                if (!bTempFile)
                {
                    sheet.SetMargin(NPOI.SS.UserModel.MarginType.LeftMargin, 0.4);//页边距
                    sheet.SetMargin(NPOI.SS.UserModel.MarginType.RightMargin, 0.4);
                    sheet.SetMargin(NPOI.SS.UserModel.MarginType.TopMargin, 0.6);
                    sheet.SetMargin(NPOI.SS.UserModel.MarginType.BottomMargin, 0.3);

                    sheet.PrintSetup.Copies = 3;
                    sheet.PrintSetup.Landscape = uExcel.Landscape;
                    sheet.PrintSetup.PaperSize = 9;//A4
                    sheet.FitToPage = true; //并设置sheet.PrintSetup.ScaleToPage =true; 不然设置的缩放打印将无效
                    sheet.PrintSetup.FitHeight = 2;//打印在2页上
                    sheet.PrintSetup.FitWidth = 3;//打印在3页上
                }

                // Report width in columns. The title, subtitle and print-date rows merge columns 0
                // to iCount - 1, that is 0 to 9, matching the ten columns the body fills.
                int iCount = 10;

                if (!string.IsNullOrEmpty(uExcel.sTitle))
                {
                    iNumberOrd++;

                    sheet.CreateRow(iNumberOrd);
                    // Row heights are in twentieths of a point: 440 is 22 pt, 360 is 18 pt and 500
                    // is 25 pt.
                    sheet.GetRow(iNumberOrd).Height = 440;

                    sheet.GetRow(iNumberOrd).CreateCell(0).SetCellValue(uExcel.sTitle);
                    sheet.GetRow(iNumberOrd).GetCell(0).CellStyle = TitleStyle;
                    UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd, 0, iCount - 1);
                }

                // sTitleSub only decides whether this row appears; the text written is the row's
                // EduTitle followed by sZDefault[0].
                if (!string.IsNullOrEmpty(uExcel.sTitleSub)) //副標題 
                {
                    iNumberOrd++;

                    sheet.CreateRow(iNumberOrd);
                    sheet.GetRow(iNumberOrd).Height = 440;
                    sheet.GetRow(iNumberOrd).CreateCell(0).SetCellValue(spTitle + sZDefault[0]);
                    sheet.GetRow(iNumberOrd).GetCell(0).CellStyle = TitleStyle;

                    UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd, 0, iCount - 1);
                }

                // The print-date row is always written: sZDefault[1], right-aligned across columns
                // 0 to 9.
                iNumberOrd++;
                sheet.CreateRow(iNumberOrd);
                sheet.GetRow(iNumberOrd).Height = 360;
                sheet.GetRow(iNumberOrd).CreateCell(0).SetCellValue(sZDefault[1]);

                TitleStyleOther.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Right;
                sheet.GetRow(iNumberOrd).GetCell(0).CellStyle = TitleStyleOther;

                UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd, 0, iCount - 1);

                int ij = 0;
                //' 標題  1

                iNumberOrd++;
                // First info row. Labels sit in columns 0 to 1 (merged), 3, 5 and 8 with the bold
                // style. Values sit in body style: class name in 2, GrChi in 4, GrEng in 6 to 7
                // (merged) and PrintDate in 9.
                sheet.CreateRow(iNumberOrd);
                sheet.GetRow(iNumberOrd).Height = 500;

                ij = 0;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("列左位置"); //欄- 格子值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleHeadTitle;

                ij = 1;
                // Empty styled cells fill the rest of each merged range so its borders are drawn
                // across the whole region.
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(""); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleHeadTitle;
                UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd, 0, ij);

                ij = 2;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(siName); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                ij = 3;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("科目"); //欄- 格子值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleHeadTitle;

                ij = 4;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(siGrChi); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                ij = 5;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("小計"); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleHeadTitle;

                ij = 6;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(siGrEng); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                ij = 7;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(""); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;
                UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd, 6, ij);

                ij = 8;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("Print"); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleHeadTitle;

                ij = 9;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(row["PrintDate"].ToString()); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                //' 標題  2

                iNumberOrd++;
                // Second info row: label in 0 to 1 (merged), code in 2 to 4 (merged), label in 5,
                // EduYear in 6, label in 7, and EduTerm in 8 to 9 (merged).
                sheet.CreateRow(iNumberOrd);
                sheet.GetRow(iNumberOrd).Height = 500;

                ij = 0;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("列中位置"); //欄- 格子值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleHeadTitle;

                ij = 1;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(""); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleHeadTitle;
                UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd, 0, ij);

                ij = 2;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(siCode); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                ij = 3;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(""); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;
                ij = 4;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(""); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;
                UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd, 2, ij);

                ij = 5;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("學年度"); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleHeadTitle;

                ij = 6;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(row["EduYear"].ToString()); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                ij = 7;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("學期"); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleHeadTitle;

                ij = 8;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(row["EduTerm"].ToString()); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                ij = 9;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(""); //欄- 科目填充值
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;
                UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd, 8, ij);

                int j2 = 0;
                for (; j2 <= 9; j2++)
                {
                    // Widths are in 1/256 of a character. All ten columns start at 1720 (about 6.7
                    // characters); then 2 and 4 get 2744 (about 10.7) and 7 to 9 get 3512 (about
                    // 13.7).
                    sheet.SetColumnWidth(j2, 1720);
                }
                sheet.SetColumnWidth(2, 2744);
                sheet.SetColumnWidth(4, 2744);
                sheet.SetColumnWidth(7, 3512);
                sheet.SetColumnWidth(8, 3512);
                sheet.SetColumnWidth(9, 3512);

                // '合併單元格

                iNumberOrd++;
                // Two-row column header. Both rows are created first because each column writes
                // its top and bottom cell together; iNumberOrd points at the top row until the
                // increment after column 9.
                sheet.CreateRow(iNumberOrd);
                sheet.GetRow(iNumberOrd).Height = 500;

                sheet.CreateRow(iNumberOrd + 1);
                sheet.GetRow(iNumberOrd + 1).Height = 500;

                ij = 0;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("學號");
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleHeadTitle;

                sheet.GetRow(iNumberOrd + 1).CreateCell(ij).SetCellValue("");
                sheet.GetRow(iNumberOrd + 1).GetCell(ij).CellStyle = style;
                // Columns 0 and 1 each span both header rows.
                UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd + 1, ij, ij);

                ij = 1;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("姓名");
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleHeadTitle;

                sheet.GetRow(iNumberOrd + 1).CreateCell(ij).SetCellValue("");
                sheet.GetRow(iNumberOrd + 1).GetCell(ij).CellStyle = style;
                UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd + 1, ij, ij);

                ij = 2;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("科目");//成績
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;
                sheet.GetRow(iNumberOrd + 1).CreateCell(ij).SetCellValue("");
                sheet.GetRow(iNumberOrd + 1).GetCell(ij).CellStyle = style;

                // Columns 3 to 5 are blank filler for the block that starts in column 2.
                for (int i = 3; i <= 5; i++) //成績最大5欄
                {
                    ij = i;
                    sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("");
                    sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;
                    sheet.GetRow(iNumberOrd + 1).CreateCell(ij).SetCellValue("");
                    sheet.GetRow(iNumberOrd + 1).GetCell(ij).CellStyle = style;
                    UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd + 1, ij, ij);
                }

                //合併單元格 成績
                UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd + 1, 2, ij);

                //小計/評語/等級/期末評量
                ij = 6;
                // Columns 6 and 7 carry one label in each header row. The top cells of 7 and 8 are
                // merged, 8's bottom cell keeps its own label, and 9 spans both rows.
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("小計");
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;
                sheet.GetRow(iNumberOrd + 1).CreateCell(ij).SetCellValue("二段");
                sheet.GetRow(iNumberOrd + 1).GetCell(ij).CellStyle = style;

                ij = 7;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("評語");
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;
                sheet.GetRow(iNumberOrd + 1).CreateCell(ij).SetCellValue("三段");
                sheet.GetRow(iNumberOrd + 1).GetCell(ij).CellStyle = style;

                //合併單元格 評語

                ij = 8;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("");
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;
                sheet.GetRow(iNumberOrd + 1).CreateCell(ij).SetCellValue("等級");
                sheet.GetRow(iNumberOrd + 1).GetCell(ij).CellStyle = style;
                UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd, 7, ij);

                ij = 9;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("期末評量");
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;
                sheet.GetRow(iNumberOrd + 1).CreateCell(ij).SetCellValue("");
                sheet.GetRow(iNumberOrd + 1).GetCell(ij).CellStyle = style;
                UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd + 1, ij, ij);

                // Moves to the bottom header row so the first data row lands directly beneath it.
                iNumberOrd++;

                // Picks this sheet's score rows by MidCode1. Doubling single quotes keeps a code
                // like O'K a valid filter literal: MidCode1='O''K'. The merges below only join
                // equal values that end up in adjacent rows in the order Select returns.
                DataRow[] arrDr = dUScore.Select("MidCode1='" + siCode.Replace("'", "''") + "'");


                int rowCount = arrDr.Length;
                // Reset for each sheet; it sums this sheet's column 6 scores for the footer.
                double dbSum = 0; //科目總成績


                for (int i = 0; i < rowCount; i++)
                {
                    string sex1 = "";
                    string sex2 = "";
                    string sex3 = "";
                    string sex4 = "";
                    string sex5 = "";
                    string sex6 = "";
                    string sex7 = "";


                    DataRow rowDr = arrDr[i];
                    sex1 = rowDr["EduSex1"].ToString();
                    // Columns 0 and 1 are both built from EduSex1, formatted by
                    // UsExcelDateTermYear with 1 and 2 respectively.
                    sex1 = UsExcelDateTermYear(sex1, 1); //1年1期
                    sex2 = rowDr["EduSex1"].ToString();
                    sex2 = UsExcelDateTermYear(sex2, 2); //1年1期

                    sex3 = rowDr["StuName"].ToString();
                    sex4 = rowDr["EduClassSch"].ToString(); //成績分
                    sex5 = rowDr["EduComment1"].ToString(); //評語
                    sex6 = rowDr["EduMark1"].ToString(); //學期評量

                    // Only a mark of exactly * puts EduGrade1 in column 8 and a fixed note in
                    // column 9. Any other mark, empty included, leaves both cells blank.
                    if (sex6 == "*")
                    {
                        sex6 = rowDr["EduGrade1"].ToString();
                        sex7 = "級分解釋";
                    }
                    else
                    {
                        sex6 = "";
                        sex7 = "";
                    }

                    string txt4 = sex4;
                    if (string.IsNullOrEmpty(txt4))
                    {
                        txt4 = "0"; //每個科目0值
                    }
                    dbSum += Convert.ToDouble(txt4);

                    iNumberOrd++;
                    sheet.CreateRow(iNumberOrd);
                    sheet.GetRow(iNumberOrd).Height = 500;

                    ij = 0;
                    sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(sex1);
                    sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                    ij = 1;
                    sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(sex2);
                    sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                    ij = 2;
                    sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(sex3);
                    sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                    ij = 3;
                    sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("");
                    sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                    ij = 4;
                    sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("");
                    sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                    ij = 5;
                    sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("");
                    sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                    // The student name in column 2 spans columns 2 to 5, matching the header block
                    // above it.
                    UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd, 2, ij);


                    ij = 6;
                    // The raw EduClassSch string is written as text; only dbSum uses the parsed
                    // number.
                    sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(sex4);
                    sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;
                    ij = 7;
                    sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(sex5);
                    sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                    ij = 8;
                    sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(sex6);
                    sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;

                    ij = 9;
                    sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(sex7);
                    sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = style;
                }

                // index is the column being merged: 0 in this pass and 1 in the next.
                int index = 0;
                string TextValue = "";
                string TextValueCompare = "";

                // Data rows start under the two-row column header: row 7 when title, subtitle,
                // print date and two info rows fill rows 0 to 4; one or two rows higher when
                // sTitle or sTitleSub is empty. iNumberOrd is now the last data row.
                int cellStart = iNumberOrd - rowCount + 1;
                int start = cellStart;
                int end = 2;

                // One past the last data row. With no score rows endCell equals cellStart, so
                // neither merge loop runs.
                int endCell = rowCount + cellStart;
                // Merges each run of equal adjacent text in the column. When the text changes,
                // rows start through ii - 1 are merged and a new run begins at ii; at the last row
                // the open run is merged through that row. With cellStart 7 and values A, A, B,
                // row 9 merges rows 7 to 8 and sets start to 9. Being the last row, row 9 then
                // passes rows 9 to 9 to UsExcelSetCellMerge.
                for (int ii = cellStart; ii < endCell; ii++)
                {
                    end = ii;
                    TextValue = sheet.GetRow(ii).GetCell(index).ToString();
                    if (ii == cellStart)
                    {
                        TextValueCompare = TextValue;
                    }
                    if (TextValue != TextValueCompare)
                    {
                        UsExcelSetCellMerge(sheet, start, end - 1, index, index);
                        TextValueCompare = TextValue;
                        start = ii;
                    }
                    if (ii == endCell - 1)
                    {
                        int pp = end;
                        // TextValueCompare was updated on any change above, so it equals TextValue
                        // here. pp becomes end + 1, and pp - 1 is the final data row that closes
                        // the run.
                        if (TextValueCompare == TextValue)
                        {
                            pp = pp + 1;
                        }
                        if (end >= start)
                        {
                            UsExcelSetCellMerge(sheet, start, pp - 1, index, index); //合併 最後一個
                        }
                    }

                }

                index = 1;
                // Same run merge for column 1. start is reset here, and TextValueCompare is reset
                // on the loop's first row.
                start = cellStart;
                for (int ii = cellStart; ii < endCell; ii++)
                {
                    end = ii;
                    TextValue = sheet.GetRow(ii).GetCell(index).ToString();
                    if (ii == cellStart)
                    {
                        TextValueCompare = TextValue;
                    }
                    if (TextValue != TextValueCompare)
                    {
                        UsExcelSetCellMerge(sheet, start, end - 1, index, index);
                        TextValueCompare = TextValue;
                        start = ii;
                    }
                    if (ii == endCell - 1)
                    {
                        int pp = end;
                        if (TextValueCompare == TextValue)
                        {
                            pp = pp + 1;
                        }
                        if (end >= start)
                        {
                            UsExcelSetCellMerge(sheet, start, pp - 1, index, index); //合併 最後一個
                        }
                    }

                }

                // Footer row directly under the last data row, or under the header when there are
                // no score rows.
                iNumberOrd++;
                sheet.CreateRow(iNumberOrd);
                sheet.GetRow(iNumberOrd).Height = 500;


                ij = 0;
                // Columns 0 to 5 are merged and hold sZDefault[2], a fixed label, and dbSum in
                // default double formatting, for example 155.5.
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(sZDefault[2] + "科目統計" + dbSum.ToString());
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleFooter;

                ij = 1;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("");
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleFooter;

                ij = 2;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("");
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleFooter;

                ij = 3;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("");
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleFooter;

                ij = 4;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("");
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = styleFooter;

                ij = 5;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("");
                // Column 5 takes the right-aligned style while 0 to 4 use the footer style, all
                // inside one merged region showing cell 0's text.
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = TitleStyleOther;

                UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd, 0, ij);

                ij = 6;
                // sZDefault[3] spans columns 6 to 9, right-aligned.
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue(sZDefault[3]);
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = TitleStyleOther;

                ij = 7;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("");
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = TitleStyleOther;

                ij = 8;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("");
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = TitleStyleOther;

                ij = 9;
                sheet.GetRow(iNumberOrd).CreateCell(ij).SetCellValue("");
                sheet.GetRow(iNumberOrd).GetCell(ij).CellStyle = TitleStyleOther;

                UsExcelSetCellMerge(sheet, iNumberOrd, iNumberOrd, 6, ij);

                // [匯出excel]
                sheet.ForceFormulaRecalculation = true; //当需要重新计算公式时，调用
                // File.Create replaces any file at siSavePath. Because this runs inside the sheet
                // loop, the file is rewritten after every sheet with all sheets so far, and the
                // last write holds them all. If uExcel.dt has no rows, nothing is written.
                FileStream file = File.Create(siSavePath);
                wk.Write(file);
                file.Close();
            }

            if (uExcel.bExcelToClient)
            {
                // Runs once after all sheets are saved, passing the physical path and sShowName.
                UsExportExcelOut(siSavePath, uExcel.sShowName);
            }

            return UsExcelDataTableTRStudent;
        }
    }
}
