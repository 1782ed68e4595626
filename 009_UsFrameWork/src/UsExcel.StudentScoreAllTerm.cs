/*
 * Builds a multi-sheet .xls score summary with NPOI, one sheet per class row in uExcel.dt, and
 * saves it under the web application's path. For each class it can add a title row and a subtitle
 * row. It then lays out a three-row header (course code, course name, course nature) starting at
 * row 2, one row per student from row 5, and one column per course grouped by term. A final column
 * is filled from dPractice. Scores are found by filtering the passed DataTables on ClassCode,
 * TermCode, CourseCode and StudentCode, so those tables must share these key columns. Adjacent
 * header cells with equal text are merged once the grid is filled, the workbook is written to the
 * same file after every sheet, and when bExcelToClient is set the file is handed to
 * UsExportExcelOut.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Web;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;


namespace Us.FrameWork
{
  public partial class UsExcel
  {
    #region 方法
    #region UsExcelDataTableStudentScoreAllTerm 转出汇总表
    /// <summary>
    /// 转出汇总表
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int UsExcelDataTableStudentScoreAllTerm(ref UsExcelSet uExcel, DataTable dStudent, DataTable DCourse, System.Data.DataTable dScore, System.Data.DataTable dTerm, System.Data.DataTable dPractice)
    {
        // Returns 0 on every path; no step changes iReturn. uExcel is passed by ref because
        // sSheet, sSavePath, sShowName and sTitleSub are written back for the caller to read.
        int iReturn = 0;

        string sSavePath;
        DataTable dt = uExcel.dt;
        // iRow tracks the current row index; starting at -1 makes the first increment land on row
        // 0 when a title is present.
        int iRow = -1;
        //
        if (string.IsNullOrEmpty(uExcel.sSheet)) uExcel.sSheet = "新建";
        //
        sSavePath = uExcel.sSavePath;
        if (string.IsNullOrEmpty(uExcel.sSavePath))
        {
            // The default target is a file in Temp named by a 16-digit timestamp (year down to
            // hundredths of a second). It is stored back in uExcel so the caller learns where the
            // file went.
            sSavePath = "Temp/" + DateTime.Now.ToString("yyyyMMddHHmmssff") + ".xls";
            uExcel.sSavePath = sSavePath;
        }
        // MapPath turns the relative path into a physical one for the current request, so this
        // method needs a live HttpContext.
        sSavePath = HttpContext.Current.Server.MapPath(sSavePath);
        //
        if (string.IsNullOrEmpty(uExcel.sShowName))
        {
            // The display name gets its own timestamp, which can differ from the save path's if
            // the clock moved between the two calls.
            uExcel.sShowName = "Temp/" + DateTime.Now.ToString("yyyyMMddHHmmssff") + ".xls";
        }
        //
        string sFolder = System.IO.Path.GetDirectoryName(sSavePath);
        //
        if (!System.IO.Directory.Exists(sFolder)) System.IO.Directory.CreateDirectory(sFolder);

        //创建一个xls文件  
        IWorkbook book;
        ISheet sheet;
        bool isMode = false;
        //读取模版
        String sMode = HttpContext.Current.Server.MapPath("ExcelTemplate/RSheet.xls");
        // When the template file exists, its workbook is reused with its first sheet removed, and
        // isMode then skips the margin and print setup block below.
        if (File.Exists(sMode))
        {
            //读取模版
            System.IO.FileStream ModeReader = new System.IO.FileStream(sMode, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite);
            book = new HSSFWorkbook(ModeReader);
            //
            book.RemoveSheetAt(0);
            isMode = true;
        }
        else
        {
            book = new HSSFWorkbook();
        }
        //
        string sClassCode;
        string sClassName;
        string sGradeName;
        //
        string sDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        // sStudentCode is filled with the current course's CourseCode inside the course loop and
        // serves as the CourseCode key of the score lookup.
        string sStudentCode = "";
        //

        for (int i = 0; i < uExcel.dt.Rows.Count; i++)
        {
            //
            DataRow dr = uExcel.dt.Rows[i];
            //
            sClassCode = dr["ClassCode"].ToString();
            // Each sheet is named from its 1-based row index plus the class name, e.g. the second
            // row with class name "A2" gives sheet "2.A2". That name is also written back to
            // uExcel.sSheet.
            sClassName = dr["sClassName"].ToString();
            sGradeName = dr["Name"].ToString();
            //
            uExcel.sSheet = (i + 1).ToString() + "." + sClassName;
            //
            sheet = book.CreateSheet(uExcel.sSheet);
            //
            iRow = -1;
            //样式
            #region 标题
            ICellStyle style1 = book.CreateCellStyle();
            style1.Alignment = HorizontalAlignment.Center;
            style1.VerticalAlignment = VerticalAlignment.Distributed;

            //边框
            style1.BorderBottom = BorderStyle.Thin;
            style1.BorderLeft = BorderStyle.Thin;
            style1.BorderRight = BorderStyle.Thin;
            style1.BorderTop = BorderStyle.Thin;

            //换行
            style1.WrapText = true;

            IFont fontTitle = book.CreateFont();
            fontTitle.FontHeightInPoints = 10;
            fontTitle.FontName = "宋体";

            style1.SetFont(fontTitle);
            #endregion
            #region 标题sub
            // Styles and fonts are created anew for every sheet inside the loop. styleSub1 is the
            // centred, bordered style used for every header and data cell of the grid.
            ICellStyle styleSub1 = book.CreateCellStyle();
            styleSub1.Alignment = HorizontalAlignment.Center;
            styleSub1.VerticalAlignment = VerticalAlignment.Center;

            //边框
            styleSub1.BorderBottom = BorderStyle.Thin;
            styleSub1.BorderLeft = BorderStyle.Thin;
            styleSub1.BorderRight = BorderStyle.Thin;
            styleSub1.BorderTop = BorderStyle.Thin;

            //换行
            styleSub1.WrapText = true;

            IFont fontSubTitle = book.CreateFont();
            fontSubTitle.FontHeightInPoints = 10;
            fontSubTitle.FontName = "宋体";

            styleSub1.SetFont(fontSubTitle);
            #endregion

            #region 内容-2
            //内容-2
            ICellStyle styleCell = book.CreateCellStyle();
            // style2 matches styleSub1 except for its red font; it marks score cells that carry a
            // decorator code.
            ICellStyle style2 = book.CreateCellStyle();
            style2.Alignment = HorizontalAlignment.Center;
            style2.VerticalAlignment = VerticalAlignment.Center;
            //边框
            style2.BorderBottom = BorderStyle.Thin;
            style2.BorderLeft = BorderStyle.Thin;
            style2.BorderRight = BorderStyle.Thin;
            style2.BorderTop = BorderStyle.Thin;

            IFont fontCell = book.CreateFont();
            fontCell.FontHeightInPoints = 10;
            fontCell.Color = NPOI.HSSF.Util.HSSFColor.Red.Index;
            fontCell.FontName = "宋体";

            style2.WrapText = true;
            style2.SetFont(fontCell);

            #endregion
            #region 学号
            //-->名称/学号
            Color RGB = Color.FromArgb((Int32)242, (Int32)242, (Int32)242);
            ICellStyle styleStudentCode = book.CreateCellStyle();
            styleStudentCode.Alignment = HorizontalAlignment.Center;
            styleStudentCode.VerticalAlignment = VerticalAlignment.Distributed;

            //边框
            styleStudentCode.BorderBottom = BorderStyle.Thin;
            styleStudentCode.BorderLeft = BorderStyle.Thin;
            styleStudentCode.BorderRight = BorderStyle.Thin;
            styleStudentCode.BorderTop = BorderStyle.Thin;

            //换行
            styleStudentCode.WrapText = true;

            IFont fontStudentCode = book.CreateFont();
            fontStudentCode.FontHeightInPoints = 10;
            fontStudentCode.Color = NPOI.HSSF.Util.HSSFColor.Black.Index;
            fontStudentCode.FontName = "宋体";
            fontStudentCode.Boldweight = (Int16)FontBoldWeight.Bold;

            styleStudentCode.SetFont(fontStudentCode);
            #endregion

            #region 表头
            //表头
            ICellStyle styleHead = book.CreateCellStyle();
            // styleHead has no borders and a 20-point font, used for the title cell in row 0.
            styleHead.Alignment = HorizontalAlignment.Center;
            styleHead.VerticalAlignment = VerticalAlignment.Distributed;

            //边框
            styleHead.BorderBottom = BorderStyle.None;
            styleHead.BorderLeft = BorderStyle.None;
            styleHead.BorderRight = BorderStyle.None;
            styleHead.BorderTop = BorderStyle.None;

            //换行
            styleHead.WrapText = true;

            IFont fontHead = book.CreateFont();
            fontHead.FontHeightInPoints = 20;
            fontHead.FontName = "宋体";
            styleHead.SetFont(fontHead);
            #endregion

            #region
            //
            ICellStyle styleSub2 = book.CreateCellStyle();
            // styleSub2 is left-aligned and borderless, used for the label and value cells of
            // subtitle row 1.
            styleSub2.Alignment = HorizontalAlignment.Left;
            styleSub2.VerticalAlignment = VerticalAlignment.Distributed;

            //边框
            styleSub2.BorderBottom = BorderStyle.None;
            styleSub2.BorderLeft = BorderStyle.None;
            styleSub2.BorderRight = BorderStyle.None;
            styleSub2.BorderTop = BorderStyle.None;

            //换行
            styleSub2.WrapText = true;

            IFont fontSub2 = book.CreateFont();
            fontSub2.FontHeightInPoints = 10;
            fontSub2.FontName = "宋体";

            styleSub2.SetFont(fontSub2);
            #endregion

            #region 打印设置
            //打印设置
            sheet.PrintSetup.Landscape = uExcel.Landscape;
            //页面与边距
            if (!isMode)
            {
                // Margins are given in inches; this whole block runs only when no template was
                // loaded.
                sheet.SetMargin(MarginType.LeftMargin, 0.4);
                sheet.SetMargin(MarginType.RightMargin, 0.4);
                sheet.SetMargin(MarginType.TopMargin, 0.6);
                sheet.SetMargin(MarginType.BottomMargin, 0.6);
                //
                sheet.PrintSetup.Copies = 1;

                sheet.PrintSetup.Landscape = uExcel.Landscape;   //打印方式. false为纵向打印,true为横向打印
                sheet.PrintSetup.PaperSize = 8;                 //纸张 A3
                // With FitToPage false, Excel prints at Scale and does not apply the FitHeight and
                // FitWidth counts.
                sheet.FitToPage = false;                        //是否缩放
                sheet.PrintSetup.FitHeight = 1;             //缩放行数
                sheet.PrintSetup.FitWidth = 1;              //缩放列数
                sheet.PrintSetup.Scale = 100;               //缩放比例


                // HSSFHeader.Page and NumPages insert Excel's page-number fields, so the right
                // header shows the current and total page on each printed page.
                sheet.Header.Right = "第 " + HSSFHeader.Page + " 页,共 " + HSSFHeader.NumPages + " 页";
                // Rows 0 to 4 (title, subtitle and the three header rows) repeat at the top of
                // every printed page.
                sheet.RepeatingRows = new CellRangeAddress(0, 4, 0, int.MaxValue);
            }
            #endregion
            #region

            string[] sTitles = uExcel.sExcelTitleKey.Split(",".ToCharArray());
            string[] sValues = uExcel.sExcelValueKey.Split(",".ToCharArray());

            // Selecting on ClassCode picks this class's courses; the same array is passed to
            // SCourseToSkyTerm further down to choose the terms.
            DataRow[] dCourseRows = DCourse.Select("ClassCode='" + sClassCode + "' ");

            int iCourseRows = dCourseRows.Length;
            //
            if (!string.IsNullOrEmpty(uExcel.sTitle))
            {
                // Row 0 exists only when a title is set; its cell is merged across the full width
                // near the end of the sheet.
                iRow++;
                sheet.CreateRow(iRow);
                // Row heights are in twips (1/20 point), so 700 is 35 pt.
                sheet.GetRow(iRow).Height = 700;
                sheet.GetRow(iRow).CreateCell(0).SetCellValue(uExcel.sTitle);
                sheet.GetRow(iRow).GetCell(0).CellStyle = styleHead;
            }
            if (!string.IsNullOrEmpty(uExcel.sTitleSub))
            {
                // Any non-empty sTitleSub acts as a switch. Its text is replaced with a
                // class-specific string and written back to uExcel, so it stays non-empty for
                // later sheets. The cells of row 1 themselves are filled from the class row's
                // GradeName, sClassName, LoginName, Name and sDate columns.
                uExcel.sTitleSub = "班级：" + sClassName + "    教师：" + sGradeName + "     教师：" + sDate;
                //---CreateRow
                iRow++;
                sheet.CreateRow(iRow);
                sheet.GetRow(iRow).Height = 500;
                int iCell;
                iCell = 0;
                sheet.GetRow(iRow).CreateCell(iCell).SetCellValue("专业：");
                sheet.GetRow(iRow).GetCell(iCell).CellStyle = styleSub2;
                //
                iCell = 1;
                sheet.GetRow(iRow).CreateCell(iCell).SetCellValue(dr["GradeName"].ToString());
                sheet.GetRow(iRow).GetCell(iCell).CellStyle = styleSub2;
                //
                iCell = 2;
                sheet.GetRow(iRow).CreateCell(iCell);
                sheet.GetRow(iRow).GetCell(iCell).CellStyle = styleSub2;
                // Each label or value is merged over a fixed span: 1–2, 3–5, 6–12, 13–15, 16–19,
                // 20–22, 23–26, 27–29 and 30–33. Row 1 therefore always covers columns 0 to 33.
                UsExcelSetCellMerge(sheet, iRow, iRow, 1, iCell);
                //
                iCell = 3;
                sheet.GetRow(iRow).CreateCell(iCell).SetCellValue("学年：");
                sheet.GetRow(iRow).GetCell(iCell).CellStyle = styleSub2;
                //
                iCell = 4;
                sheet.GetRow(iRow).CreateCell(iCell);
                sheet.GetRow(iRow).GetCell(iCell).CellStyle = styleSub2;
                //
                iCell = 5;
                sheet.GetRow(iRow).CreateCell(iCell);
                sheet.GetRow(iRow).GetCell(iCell).CellStyle = styleSub2;
                UsExcelSetCellMerge(sheet, iRow, iRow, 3, iCell);
                //
                iCell = 6;
                sheet.GetRow(iRow).CreateCell(iCell).SetCellValue(dr["sClassName"].ToString());
                sheet.GetRow(iRow).GetCell(iCell).CellStyle = styleSub2;
                //
                for (int i2 = 7; i2 <= 12; i2++)
                {
                    sheet.GetRow(iRow).CreateCell(i2);
                    sheet.GetRow(iRow).GetCell(i2).CellStyle = styleSub2;
                }
                UsExcelSetCellMerge(sheet, iRow, iRow, 6, 12);

                //---
                iCell = 13;
                sheet.GetRow(iRow).CreateCell(iCell).SetCellValue("制表人：");
                sheet.GetRow(iRow).GetCell(iCell).CellStyle = styleSub2;
                for (int i2 = 14; i2 <= 15; i2++)
                {
                    sheet.GetRow(iRow).CreateCell(i2);
                    sheet.GetRow(iRow).GetCell(i2).CellStyle = styleSub2;
                }
                UsExcelSetCellMerge(sheet, iRow, iRow, 13, 15);
                //
                iCell = 16;
                sheet.GetRow(iRow).CreateCell(iCell).SetCellValue(dr["LoginName"].ToString());
                sheet.GetRow(iRow).GetCell(iCell).CellStyle = styleSub2;
                for (int i2 = 17; i2 <= 19; i2++)
                {
                    sheet.GetRow(iRow).CreateCell(i2);
                    sheet.GetRow(iRow).GetCell(i2).CellStyle = styleSub2;
                }
                UsExcelSetCellMerge(sheet, iRow, iRow, 16, 19);

                //---
                iCell = 20;
                sheet.GetRow(iRow).CreateCell(iCell).SetCellValue("审核人：");
                sheet.GetRow(iRow).GetCell(iCell).CellStyle = styleSub2;
                for (int i2 = 21; i2 <= 22; i2++)
                {
                    sheet.GetRow(iRow).CreateCell(i2);
                    sheet.GetRow(iRow).GetCell(i2).CellStyle = styleSub2;
                }
                UsExcelSetCellMerge(sheet, iRow, iRow, 20, 22);

                //
                iCell = 23;
                sheet.GetRow(iRow).CreateCell(iCell).SetCellValue(dr["Name"].ToString());
                sheet.GetRow(iRow).GetCell(iCell).CellStyle = styleSub2;
                for (int i2 = 24; i2 <= 26; i2++)
                {
                    sheet.GetRow(iRow).CreateCell(i2);
                    sheet.GetRow(iRow).GetCell(i2).CellStyle = styleSub2;
                }
                UsExcelSetCellMerge(sheet, iRow, iRow, 23, 26);

                //---
                iCell = 27;
                sheet.GetRow(iRow).CreateCell(iCell).SetCellValue("日期：");
                sheet.GetRow(iRow).GetCell(iCell).CellStyle = styleSub2;
                for (int i2 = 28; i2 <= 29; i2++)
                {
                    sheet.GetRow(iRow).CreateCell(i2);
                    sheet.GetRow(iRow).GetCell(i2).CellStyle = styleSub2;
                }
                UsExcelSetCellMerge(sheet, iRow, iRow, 27, 29);
                //
                iCell = 30;
                sheet.GetRow(iRow).CreateCell(iCell).SetCellValue(dr["sDate"].ToString());
                sheet.GetRow(iRow).GetCell(iCell).CellStyle = styleSub2;
                for (int i2 = 31; i2 <= 33; i2++)
                {
                    sheet.GetRow(iRow).CreateCell(i2);
                    sheet.GetRow(iRow).GetCell(i2).CellStyle = styleSub2;
                }
                UsExcelSetCellMerge(sheet, iRow, iRow, 30, 33);
                //
                for (int i2 = 2; i2 <= 33; i2++)
                {
                    // A width of 1024 is four characters in NPOI's 1/256-character units. The
                    // header code below runs after this and overrides the width of column 2 and of
                    // every course column.
                    sheet.SetColumnWidth(i2, 1024);
                }
            }

            //创建头信息
            //
            int iCell1;
            //****
            DataRow[] dStudentRows = dStudent.Select("ClassCode='" + sClassCode + "' ");
            //
            int iStudentRows = dStudentRows.Length;
            //
            int iColumn = 0;
            //一级表头
            iRow = 2;
            // The three header rows are fixed at indices 2–4 whether or not rows 0 and 1 were
            // created, and student data always starts at row 5.
            sheet.CreateRow(iRow);
            sheet.GetRow(iRow).Height = 500;    //第3行

            //
            iRow = 3;
            sheet.CreateRow(iRow);
            sheet.GetRow(iRow).Height = 500;    //第4行

            //
            iRow = 4;
            sheet.CreateRow(iRow);
            // Row 4 is 1600 twips (80 pt) tall, against 500 (25 pt) for rows 2 and 3.
            sheet.GetRow(iRow).Height = 1600;    //第5行

            #region 头样式
            //
            iRow = 2;
            // Columns 0–2 (student code, name, rank) are each merged down rows 2–4. The lower
            // cells are still created with the same style so the merged block is bordered on every
            // row.
            iColumn = 0;
            sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue("学号");
            sheet.SetColumnWidth(iColumn, 3768);
            sheet.GetRow(iRow).GetCell(iColumn).CellStyle = styleSub1;
            //
            sheet.GetRow(iRow + 1).CreateCell(iColumn).CellStyle = styleSub1;
            sheet.GetRow(iRow + 2).CreateCell(iColumn).CellStyle = styleSub1;
            //
            UsExcelSetCellMerge(sheet, iRow, iRow + 2, iColumn, iColumn);

            iColumn = 1;
            sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue("姓名");
            sheet.SetColumnWidth(iColumn, 2232);
            sheet.GetRow(iRow).GetCell(iColumn).CellStyle = styleSub1;
            sheet.GetRow(iRow + 1).CreateCell(iColumn).CellStyle = styleSub1;
            sheet.GetRow(iRow + 2).CreateCell(iColumn).CellStyle = styleSub1;
            //
            UsExcelSetCellMerge(sheet, iRow, iRow + 2, iColumn, iColumn);
            //
            iColumn = 2;
            sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue("排名");
            sheet.SetColumnWidth(iColumn, 952);
            sheet.GetRow(iRow).GetCell(iColumn).CellStyle = styleSub1;
            sheet.GetRow(iRow + 1).CreateCell(iColumn).CellStyle = styleSub1;
            sheet.GetRow(iRow + 2).CreateCell(iColumn).CellStyle = styleSub1;
            //
            UsExcelSetCellMerge(sheet, iRow, iRow + 2, iColumn, iColumn);
            //
            iRow = 4;
            // Student i goes to row 5 + i. The course and average loops below walk dStudentRows in
            // the same order, so their values line up with these rows.
            for (int i1 = 0; i1 < dStudentRows.Length; i1++)
            {
                //学生处理
                iRow++;
                DataRow dStudentRow = dStudentRows[i1];
                //
                sheet.CreateRow(iRow);
                sheet.GetRow(iRow).Height = 500;
                //学生学号
                iColumn = 0;
                sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue(dStudentRow["StudentCode"].ToString());
                sheet.GetRow(iRow).GetCell(iColumn).CellStyle = styleSub1;
                //
                iColumn = 1;
                sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue(dStudentRow["Name"].ToString());
                sheet.GetRow(iRow).GetCell(iColumn).CellStyle = styleSub1;
                //
                iColumn = 2;
                sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue(dStudentRow["Rank"].ToString());
                sheet.GetRow(iRow).GetCell(iColumn).CellStyle = styleSub1;

            }
            #endregion
            //
            //***--->开始循环
            string sCourse = SCourseToSkyTerm(dCourseRows);


            //
            DataRow[] dTermRows = dTerm.Select("ValueCode in " + sCourse + " ");
            //创建 二级表头
            iRow = 2;
            //第三行   , 二级表头要合并
            iColumn = 3;
            //***输出
            for (int i4 = 0; i4 < dTermRows.Length; i4++)
            {
                //-->插入成绩
                DataRow[] dCourserows = DCourse.Select("ClassCode='" + sClassCode + "'" + " and TermCode='" + dTermRows[i4]["ValueCode"].ToString() + "' ");
                //
                for (int i5 = 0; i5 < dCourserows.Length; i5++)
                {

                    // Course columns start at 3 and advance once per course. They follow term
                    // order from dTermRows, then DCourse order within a term. A course whose
                    // TermCode is not among the selected terms gets no column.
                    DataRow drCourse = dCourserows[i5];
                    //一级表头
                    iRow = 2;
                    //当前Cell
                    sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue(UsExcelDBNull(drCourse["CourseCode"]));
                    sheet.GetRow(iRow).GetCell(iColumn).CellStyle = styleSub1;
                    // Course columns are 1208 units wide, about 4.7 characters.
                    sheet.SetColumnWidth(iColumn, 1208);
                    //二级表头
                    sheet.GetRow(iRow + 1).CreateCell(iColumn).SetCellValue(UsExcelDBNull(drCourse["CourseName"]));
                    sheet.GetRow(iRow + 1).GetCell(iColumn).CellStyle = styleSub1;
                    //三级标题
                    sheet.GetRow(iRow + 2).CreateCell(iColumn).SetCellValue(UsExcelDBNull(drCourse["CourseNature"]));
                    sheet.GetRow(iRow + 2).GetCell(iColumn).CellStyle = styleSub1;
                    //
                    sStudentCode = drCourse["CourseCode"].ToString();
                    //-->取数据
                    //Row
                    iRow = 5;
                    // iRow restarts at 5 for every course so the scores fill the same student rows
                    // as the name column.
                    string sStudentCode1 = "";
                    string sScores = "";
                    //
                    for (int i6 = 0; i6 < dStudentRows.Length; i6++)
                    {
                        //学生处理
                        DataRow dStudentRow = dStudentRows[i6];
                        //
                        sStudentCode1 = dStudentRow["StudentCode"].ToString();

                        // Only the first matching score row is used; further rows for the same
                        // course and student are ignored.
                        DataRow[] dScoreRows = dScore.Select("CourseCode='" + sStudentCode + "'" + " and StudentCode='" + sStudentCode1 + "' ");
                        string sDecoratorCode = "";
                        if (dScoreRows.Length > 0)
                        {
                            sScores = dScoreRows[0]["Score"].ToString();
                            // IsUp is compared as the text "True", which is the ToString form of a
                            // boolean true; DecoratorCode is shown only in that case.
                            sDecoratorCode = dScoreRows[0]["IsUp"].ToString() == "True" ? dScoreRows[0]["DecoratorCode"].ToString() : "";

                        }
                        else //不存在
                        {
                            // A missing score is written as the literal text "null".
                            sScores = "null";
                            sDecoratorCode = "";
                        }
                        //纯数字
                        if (sScores.IndexOf(".") > 0)
                        {
                            // A value with a dot after its first character is rounded to a whole
                            // number and stored as text, e.g. "85.4" becomes "85". A leading-dot
                            // value such as ".5" fails this test and int parsing as well, so it is
                            // stored as text unchanged.
                            String ssGradeCode = Convert.ToDouble(sScores).ToString("F0");
                            sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue(ssGradeCode);
                        }
                        else
                        {
                            int iScore;
                            // Whole numbers go in as numeric cells; anything else, including
                            // "null", becomes a text cell.
                            if (int.TryParse(sScores, out iScore))
                                sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue(iScore);
                            else
                                sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue(sScores);
                        }
                        sheet.GetRow(iRow).GetCell(iColumn).CellStyle = styleSub1;
                        if (!string.IsNullOrEmpty(sDecoratorCode))
                        {
                            // With a decorator, the cell is recreated as the text "score——code" in
                            // the red style, e.g. "58" with code "X" gives "58——X". The raw score
                            // string is used here, so "85.4" stays unrounded.
                            sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue(sScores + "——" + sDecoratorCode);
                            sheet.GetRow(iRow).GetCell(iColumn).CellStyle = style2;

                        }
                        iRow++;
                    }
                    // Every course gets a column, whether or not any student has a score for it.
                    iColumn++;
                }

            }
            // After the last course, iColumn is the 平均成绩 column. With no courses it is still 3.
            iRow = 2;
            //创建表头
            sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue("平均成绩");
            sheet.SetColumnWidth(iColumn, 952);
            sheet.GetRow(iRow).GetCell(iColumn).CellStyle = styleSub1;
            sheet.GetRow(iRow + 1).CreateCell(iColumn).CellStyle = styleSub1;
            sheet.GetRow(iRow + 2).CreateCell(iColumn).CellStyle = styleSub1;
            UsExcelSetCellMerge(sheet, 2, 4, iColumn, iColumn);
            // iCell1 keeps the 平均成绩 column index as the end bound for the header merges and the
            // title merge.
            iCell1 = iColumn;
            iRow = 5;

            //
            for (int i1 = 0; i1 < dStudentRows.Length; i1++)
            {
                //学生处理
                string sScores = "";
                String ssGradeCode = "";
                //

                DataRow dStudentRow = dStudentRows[i1];
                //
                String sStudentCode1 = dStudentRow["StudentCode"].ToString();
                //
                DataRow[] dScoreRows = dPractice.Select("StudentCode='" + sStudentCode1 + "' ");
                //
                if ((dScoreRows.Length > 0))
                {
                    // Values come from dPractice matched by StudentCode only, using the first
                    // match. A missing row or an empty Score both give "null", and then the same
                    // rounding and int/text rules as for course scores apply.
                    sScores = dScoreRows[0]["Score"].ToString();
                }
                if (string.IsNullOrEmpty(sScores))
                {
                    sScores = "null";
                }
                //--->
                if (sScores.IndexOf(".") > 0)
                {
                    //
                    ssGradeCode = Convert.ToDouble(sScores).ToString("F0");
                    sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue(ssGradeCode);
                }
                else
                {
                    int iScore;
                    if (int.TryParse(sScores, out iScore))
                        sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue(iScore);
                    else
                        sheet.GetRow(iRow).CreateCell(iColumn).SetCellValue(sScores);
                }
                sheet.GetRow(iRow).GetCell(iColumn).CellStyle = styleSub1;
                iRow++;

            }
            // Row 2 (course codes) is scanned from column 3 up to the column before 平均成绩, and each
            // run of adjacent cells with equal text is merged into one cell.
            iColumn = 3;
            //取各单元的值
            string sCellValue = "";
            string sLastCellValue = "";
            int iFirstCell = iColumn;
            iRow = 2;
            //
            for (int i2 = iColumn; i2 < iCell1; i2++)
            {
                sCellValue = sheet.GetRow(iRow).GetCell(i2).ToString();
                // Example: codes A, A, B in columns 3–5 with iCell1 = 6. Columns 3–4 are merged
                // when B appears, then 5–5 is merged at the last column.
                if (i2 == iColumn) { sLastCellValue = sCellValue; }
                //
                if (sCellValue != sLastCellValue)
                {
                    UsExcelSetCellMerge(sheet, iRow, iRow, iFirstCell, i2 - 1);
                    iFirstCell = i2;
                    sLastCellValue = sCellValue;
                }
                // The final run is closed here because no later change of text would close it.
                // When iCell1 is 3 the loop does not run and nothing is merged.
                if (i2 == iCell1 - 1)
                {
                    UsExcelSetCellMerge(sheet, iRow, iRow, iFirstCell, i2);
                }

            }

            // Row 3 (course names) gets the same run merging independently, so its merged spans
            // need not line up with those in row 2.
            iRow = 3;
            iColumn = 3;
            //取各单元的值
            sCellValue = "";
            sLastCellValue = "";
            iFirstCell = iColumn;
            //
            for (int i2 = iColumn; i2 < iCell1; i2++)
            {
                sCellValue = sheet.GetRow(iRow).GetCell(i2).ToString();
                if (i2 == iColumn) { sLastCellValue = sCellValue; }
                //
                if (sCellValue != sLastCellValue)
                {
                    UsExcelSetCellMerge(sheet, iRow, iRow, iFirstCell, i2 - 1);
                    iFirstCell = i2;
                    sLastCellValue = sCellValue;
                }
                if (i2 == iCell1 - 1)
                {
                    UsExcelSetCellMerge(sheet, iRow, iRow, iFirstCell, i2);
                }

            }
            //
            if (iCell1 < 34)
            {
                // The title row is merged from column 0 to at least 34, and further when the
                // average column lies beyond that. E.g. with 10 courses the average column is 13,
                // so the merge spans 0–34.
                iCell1 = 34;
            }
            UsExcelSetCellMerge(sheet, 0, 0, 0, iCell1);
            //

            sheet.ForceFormulaRecalculation = true;
            #endregion
            //
            FileStream sw = System.IO.File.Create(sSavePath);
            // The whole book is written to the same path after every sheet. File.Create truncates
            // the previous file, so the last write holds all sheets.
            book.Write(sw);
            sw.Close();
        }
        //
        if (uExcel.bExcelToClient)
        {
            // Once every sheet is written, the physical path and the display name are handed to
            // UsExportExcelOut.
            UsExportExcelOut(sSavePath, uExcel.sShowName);
        }
        return iReturn;
    }
    #endregion

    #endregion

  }
}
