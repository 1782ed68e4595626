/*
 * Builds an .xls score report with NPOI, one sheet for each class row in uExcel.dt. For each class
 * it picks the courses and students whose xuexiao value equals the class id. It then writes a
 * title block, a header row at row 3 and one row per student with a score column per course. Below
 * those come three per-course summary rows, and to the right each student's total, per-course mean
 * and rank. The student rows of dStudent are updated in place with the running total, rank and
 * mean. The workbook is written to the same physical path after each class, and the finished file
 * can then be sent to the client.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System.Data;

namespace Us.FrameWork
{
    public partial class UsExcel
    {
        /// <summary>
        /// 设置导出EXCEL中学生成绩 参数为DataTable
        /// </summary>
        /// <param name="uExcel">UsExcelSet的对象 设置操作条件</param>
        /// <param name="dStudent">学生数据源 姓名</param>
        /// <param name="DCourse">科目数据源</param>
        /// <param name="dScore">成绩数据源</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UsExcelDataTableYQStudentScore(ref UsExcelSet uExcel, DataTable dStudent, DataTable DCourse, DataTable dScore)
        {
            // iRet is never changed below, so the method returns 0 whenever it runs to the end.
            int iRet = 0;
            string sPath = "";
            DataTable dt = uExcel.dt;
            int rowIndex = -1;
            // Only a default; the sheet name is replaced for each class inside the loop below.
            if (string.IsNullOrEmpty(uExcel.sSheet))
            {
                uExcel.sSheet = "Sheet1";
            }
            sPath = uExcel.sSavePath;
            // With no save path, a timestamped virtual path under /tempfiles/UsExcel is built and
            // stored back into uExcel, which the caller sees through the ref parameter.
            if (string.IsNullOrEmpty(uExcel.sSavePath))
            {
                sPath = "/tempfiles/UsExcel/UsExcel_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xls";
                uExcel.sSavePath = sPath;
            }
            // MapPath turns the virtual path into a physical one; this needs a live HTTP request
            // because HttpContext.Current is used.
            sPath = HttpContext.Current.Server.MapPath(sPath);
            // The download name given to the client, defaulted separately from the saved path.
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                uExcel.sShowName = "UsExcel_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xls";
            }
            // 服务端 判断目录是否存在  不存在则创建
            string fileDirectory = Path.GetDirectoryName(sPath);
            // Creating the folder first keeps File.Create at the end of each class from failing on
            // a missing directory.
            if (!Directory.Exists(fileDirectory))
            {
                Directory.CreateDirectory(fileDirectory);
            }

            IWorkbook workbook;
            ISheet sheet;
            bool bTemplate = false;

            // 使用 Excel 模版
            string templateFileName = HttpContext.Current.Server.MapPath("/tools/template/stuScore.xls");
            // When the template exists, the workbook is loaded from it, the stream is closed and
            // the first template sheet is removed, so any later template sheets stay ahead of the
            // new class sheets. bTemplate is false on both branches, so the print block below runs
            // for every sheet.
            if (File.Exists(templateFileName))
            {
                FileStream fileTemplate = new FileStream(templateFileName, FileMode.Open, FileAccess.ReadWrite);

                workbook = new HSSFWorkbook(fileTemplate);
                fileTemplate.Close();
                workbook.RemoveSheetAt(0);
                bTemplate = false;
            }
            else
            {
                workbook = new HSSFWorkbook();
            }

            string sKey = "iScore";
            // sKey is the column read from a matched score row, taken from sExcelValueKey.
            sKey = uExcel.sExcelValueKey;

            string sDateEnd = DateTime.Now.ToString("年MM月dd日");

            string sTemp = "";

            // One sheet per class row; the classid, banbie, teacher, kaoshishijian and xuexiao
            // columns must exist in uExcel.dt, or the DataRow indexer throws.
            for (int r = 0; r < uExcel.dt.Rows.Count; r++)
            {
                DataRow classRow = uExcel.dt.Rows[r];
                string classId = classRow["classid"].ToString();
                string className = classRow["banbie"].ToString();
                string teacher = classRow["teacher"].ToString();
                string examTime = classRow["kaoshishijian"].ToString();
                string school = classRow["xuexiao"].ToString();
                // The sheet name is the 1-based position plus the class name, so the second row
                // with banbie "3班" gives "2.3班", and repeated class names still get distinct
                // sheets.
                uExcel.sSheet = (r + 1).ToString() + "." + className;
                sheet = workbook.CreateSheet(uExcel.sSheet);
                rowIndex = -1;

                #region cell 表格格式设置
                // Styles and fonts are built again for every class sheet, all 11-point 宋体 except
                // the two title styles.
                ICellStyle titleStyle = workbook.CreateCellStyle();
                titleStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                titleStyle.VerticalAlignment = VerticalAlignment.Distributed;
                titleStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                titleStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                titleStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                titleStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                titleStyle.WrapText = true;
                IFont fontTitle = workbook.CreateFont();
                fontTitle.FontHeightInPoints = 11;
                fontTitle.FontName = "宋体";
                titleStyle.SetFont(fontTitle);

                ICellStyle writeCellStyle = workbook.CreateCellStyle();
                writeCellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                writeCellStyle.VerticalAlignment = VerticalAlignment.Center;
                writeCellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                writeCellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                writeCellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                writeCellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                writeCellStyle.WrapText = true;
                IFont fontWrite = workbook.CreateFont();
                fontWrite.FontHeightInPoints = 11;
                fontWrite.FontName = "宋体";
                writeCellStyle.SetFont(fontWrite);

                // Same as writeCellStyle plus a solid 50% grey fill; it marks scores below the 60
                // pass mark.
                ICellStyle writeCellStyleDanger = workbook.CreateCellStyle();
                writeCellStyleDanger.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                writeCellStyleDanger.VerticalAlignment = VerticalAlignment.Center;
                writeCellStyleDanger.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                writeCellStyleDanger.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                writeCellStyleDanger.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                writeCellStyleDanger.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                writeCellStyleDanger.WrapText = true;
                writeCellStyleDanger.FillForegroundColor = HSSFColor.Grey50Percent.Index;
                writeCellStyleDanger.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;
                IFont fontWriteDanger = workbook.CreateFont();
                fontWriteDanger.FontHeightInPoints = 11;
                fontWriteDanger.FontName = "宋体";
                writeCellStyleDanger.SetFont(fontWriteDanger);

                ICellStyle testCellStyle = workbook.CreateCellStyle();
                // This puts the 0.00 format on writeCellStyle, so numeric cells using that style
                // show two decimals, for example 7.5 as 7.50.
                writeCellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

                ICellStyle readCellStyle = workbook.CreateCellStyle();
                readCellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                readCellStyle.VerticalAlignment = VerticalAlignment.Center;
                readCellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                readCellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                readCellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                readCellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                readCellStyle.WrapText = true;
                IFont fontRead = workbook.CreateFont();
                fontRead.FontHeightInPoints = 11;
                fontRead.FontName = "宋体";
                readCellStyle.SetFont(fontRead);

                Color colorWhithWhite = Color.FromArgb(242, 242, 242);

                ICellStyle titleCellStyle = workbook.CreateCellStyle();
                titleCellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                titleCellStyle.VerticalAlignment = VerticalAlignment.Distributed;
                titleCellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                titleCellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                titleCellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                titleCellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                titleCellStyle.WrapText = true;
                IFont fontTitleStyle = workbook.CreateFont();
                fontTitleStyle.FontHeightInPoints = 11;
                fontTitleStyle.Color = IndexedColors.Black.Index;
                fontTitleStyle.FontName = "宋体";
                fontTitleStyle.Boldweight = 700;
                titleCellStyle.SetFont(fontTitleStyle);

                // 20-point 微软雅黑 with no borders, used for the merged main title row.
                ICellStyle bigTitleCellStyle = workbook.CreateCellStyle();
                bigTitleCellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                bigTitleCellStyle.VerticalAlignment = VerticalAlignment.Distributed;
                bigTitleCellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.None;
                bigTitleCellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.None;
                bigTitleCellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.None;
                bigTitleCellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.None;
                bigTitleCellStyle.WrapText = true;
                IFont fontBigTitleStyle = workbook.CreateFont();
                fontBigTitleStyle.FontHeightInPoints = 20;
                fontBigTitleStyle.FontName = "微软雅黑";
                bigTitleCellStyle.SetFont(fontBigTitleStyle);

                ICellStyle titleSubStyle = workbook.CreateCellStyle();
                titleSubStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                titleSubStyle.VerticalAlignment = VerticalAlignment.Distributed;
                titleSubStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.None;
                titleSubStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.None;
                titleSubStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.None;
                titleSubStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.None;
                titleSubStyle.WrapText = true;
                IFont fontTitleSub = workbook.CreateFont();
                fontTitleSub.FontHeightInPoints = 11;
                fontTitleSub.FontName = "微软雅黑";
                titleSubStyle.SetFont(fontTitleSub);

                ICellStyle subStyle = workbook.CreateCellStyle();
                subStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                subStyle.VerticalAlignment = VerticalAlignment.Distributed;
                subStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.None;
                subStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.None;
                subStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.None;
                subStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.None;
                subStyle.WrapText = true;
                IFont fontSub = workbook.CreateFont();
                fontSub.FontHeightInPoints = 11;
                fontSub.FontName = "宋体";
                subStyle.SetFont(fontSub);
                #endregion

                #region 打印格式

                // Orientation is set here and again inside the block below.
                sheet.PrintSetup.Landscape = uExcel.Landscape;
                if (!bTemplate)
                {
                    // Sheet margins are given in inches.
                    sheet.SetMargin(MarginType.LeftMargin, 0.4); // 默认0.75 
                    sheet.SetMargin(MarginType.RightMargin, 0.4); // 默认0.75 
                    sheet.SetMargin(MarginType.TopMargin, 0.6); // 默认1 
                    sheet.SetMargin(MarginType.BottomMargin, 0.3); // 默认1 
                    sheet.PrintSetup.Copies = 3; // 打印份数 
                    sheet.PrintSetup.Landscape = uExcel.Landscape; // // 打印方向 true：横向 false：纵向  
                    sheet.PrintSetup.PaperSize = 9; // 纸张类型 9-A4
                    sheet.PrintSetup.LeftToRight = true; // 打印顺序  默认是按先ROW再COL的顺序, 选择此项后变为先COL再ROW

                    sheet.FitToPage = false; // 让Sheet根据页面打印   
                    sheet.PrintSetup.FitHeight = 1; // 页高   (Height)   
                    sheet.PrintSetup.FitWidth = 1; // 页宽度 (Width) 

                    if (uExcel.iReapterRow != 0)
                    {   // 设置重复标题行
                        // Repeats rows 0 through iReapterRow inclusive at the top of every printed
                        // page; for example, 3 repeats the title rows and the header row 3.
                        sheet.RepeatingRows = new CellRangeAddress(0, uExcel.iReapterRow, 0, int.MaxValue);
                    }
                }
                #endregion

                // The six columns that are not per course: 序号, 姓名, 总分, 均分, 排名 and 备注.
                int short1stCell = 6;
                int shortWidth120px = 1792;
                shortWidth120px = 1820;
                // This class's courses are the DCourse rows whose xuexiao equals the class's
                // classid, and their count sets the sheet width.
                DataRow[] dcs = DCourse.Select("xuexiao='" + classId + "'");
                int iCourseCount = dcs.Length;
                int iCellCount = iCourseCount + short1stCell; // 总列数
                // Layout example: with 3 courses, iCellCount is 9 and iEnd2 is 5. Courses then sit
                // in columns 2 to 4, 总分 in 5, 均分 in 6, 排名 in 7 and 备注 in 8.
                int iEnd2 = iCellCount - 4; // 分数处理时的 开始列用位置
                #region 标题
                // The title row is merged across all iCellCount columns and is 600 twips (30 pt)
                // high.
                if (!string.IsNullOrEmpty(uExcel.sTitle))
                {
                    rowIndex++;
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 600;
                    sheet.GetRow(rowIndex).CreateCell(0).SetCellValue(uExcel.sTitle);
                    sheet.GetRow(rowIndex).GetCell(0).CellStyle = bigTitleCellStyle;
                    UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, iCellCount - 1);
                }
                #endregion

                #region 副标题

                // The subtitle takes the row after the title, or row 0 when there is no title.
                if (!string.IsNullOrEmpty(uExcel.sTitleSub))
                {
                    rowIndex++;
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 400;
                    sheet.GetRow(rowIndex).CreateCell(0).SetCellValue(uExcel.sTitleSub);
                    sheet.GetRow(rowIndex).GetCell(0).CellStyle = titleSubStyle;
                    UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, iCellCount - 1);
                }
                #endregion

                #region 合并单元格
                // The info line holds school, exam time, class and teacher, then a looked-up
                // string and the date text, in one merged cell. Title, subtitle and this line fill
                // rows 0 to 2 at most, and any row left unused stays empty because the header is
                // fixed at row 3.
                sTemp = "学            校：" + school
                     + "                                        考试时间：" + examTime
                     + "                                        班    级：" + className
                     + "                                        授课老师：" + teacher
                     + ResourceContainer.StringLookup.L7iX6nlc8(16782) + sDateEnd;
                rowIndex++;
                sheet.CreateRow(rowIndex);
                sheet.GetRow(rowIndex).Height = 400;
                sheet.GetRow(rowIndex).CreateCell(0).SetCellValue(sTemp);
                sheet.GetRow(rowIndex).GetCell(0).CellStyle = subStyle;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, iCellCount - 1);
                #endregion
                string[] widths;
                if (!string.IsNullOrEmpty(uExcel.sExcelWidthKey))
                {
                    widths = uExcel.sExcelWidthKey.Split(",".ToCharArray());
                }
                else
                {
                    widths = "序号,姓名,加权积分,排名,文科,文科,文科,选考,选考".Split(",".ToCharArray());
                }

                // Students are matched the same way, on xuexiao equal to classid. Their count n
                // fixes where the student rows and the summary rows go.
                DataRow[] rows = dStudent.Select("xuexiao='" + classId + "'");

                int iRealRowCount = rows.Length;

                int iCountIndex = 0;

                rowIndex = 3;

                #region 标题行
                // The header row is always row 3, 1200 twips (60 pt) high, however many title rows
                // were written.
                rowIndex = 3;
                sheet.CreateRow(rowIndex);
                sheet.GetRow(rowIndex).Height = 1200;
                iCountIndex = 0;

                sheet.GetRow(rowIndex).CreateCell(iCountIndex).SetCellValue("序号");
                // Column widths are in 1/256 of a character: 1024 is 4 characters and 256*13 is
                // 13.
                sheet.SetColumnWidth(iCountIndex, 1024);
                sheet.GetRow(rowIndex).GetCell(iCountIndex).CellStyle = writeCellStyle;
                iCountIndex = 1;
                sTemp = "姓名";
                sheet.GetRow(rowIndex).CreateCell(iCountIndex).SetCellValue(sTemp);
                sheet.SetColumnWidth(iCountIndex, 256 * 13);
                sheet.GetRow(rowIndex).GetCell(iCountIndex).CellStyle = readCellStyle;

                // 表头斜线
                HSSFPatriarch patriarch = (HSSFPatriarch)sheet.CreateDrawingPatriarch();
                HSSFClientAnchor anchor1 = new HSSFClientAnchor(300, 0, 1023, 255, 1, 3, 1, 3);
                HSSFSimpleShape shape1 = patriarch.CreateSimpleShape(anchor1);
                shape1.ShapeType = 20;
                shape1.LineStyle = NPOI.SS.UserModel.LineStyle.Solid;
                shape1.LineWidth = 12700;
                HSSFClientAnchor anchor2 = new HSSFClientAnchor(0, 125, 1023, 255, 1, 3, 1, 3);
                HSSFSimpleShape shape2 = patriarch.CreateSimpleShape(anchor2);
                shape2.ShapeType = 20;
                shape2.LineStyle = NPOI.SS.UserModel.LineStyle.Solid;
                shape2.LineWidth = 12700;

                sTemp = "总分";
                // The four trailing headers take columns iEnd2 to iEnd2+3, just after the last
                // course column.
                iCountIndex = iEnd2;
                sheet.GetRow(rowIndex).CreateCell(iCountIndex).SetCellValue(sTemp);
                sheet.SetColumnWidth(iCountIndex, shortWidth120px);
                sheet.GetRow(rowIndex).GetCell(iCountIndex).CellStyle = writeCellStyle;

                sTemp = "均分";
                iCountIndex = iEnd2 + 1;
                sheet.GetRow(rowIndex).CreateCell(iCountIndex).SetCellValue(sTemp);
                sheet.SetColumnWidth(iCountIndex, shortWidth120px);
                sheet.GetRow(rowIndex).GetCell(iCountIndex).CellStyle = writeCellStyle;

                sTemp = "排名";
                iCountIndex = iEnd2 + 2;
                sheet.GetRow(rowIndex).CreateCell(iCountIndex).SetCellValue(sTemp);
                sheet.SetColumnWidth(iCountIndex, shortWidth120px);
                sheet.GetRow(rowIndex).GetCell(iCountIndex).CellStyle = writeCellStyle;

                sTemp = "备注";
                iCountIndex = iEnd2 + 3;
                sheet.GetRow(rowIndex).CreateCell(iCountIndex).SetCellValue(sTemp);
                sheet.SetColumnWidth(iCountIndex, shortWidth120px);
                sheet.GetRow(rowIndex).GetCell(iCountIndex).CellStyle = writeCellStyle;
                #endregion

                #region 序号
                rowIndex = 3;
                // Each student gets a row from row 4 onward, in the order Select returned them.
                // Each row holds a 1-based serial written as text and the xingming value.
                for (int i = 0; i < rows.Length; i++)
                {
                    rowIndex++;
                    DataRow dr = rows[i];
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 400;
                    iCountIndex = 0;
                    sheet.GetRow(rowIndex).CreateCell(iCountIndex).SetCellValue((i + 1) + "");
                    sheet.GetRow(rowIndex).GetCell(iCountIndex).CellStyle = writeCellStyle;
                    iCountIndex = 1;
                    sheet.GetRow(rowIndex).CreateCell(iCountIndex).SetCellValue(dr["xingming"].ToString());
                    sheet.GetRow(rowIndex).GetCell(iCountIndex).CellStyle = writeCellStyle;
                }
                #endregion

                #region 固定文字
                // Three summary rows follow the n student rows, at rows n+4, n+5 and n+6, each
                // with a label merged over columns 0 and 1.
                rowIndex = iRealRowCount + 3 + 1;
                sheet.CreateRow(rowIndex);
                sheet.GetRow(rowIndex).Height = 400;
                sheet.GetRow(rowIndex).CreateCell(0).SetCellValue("排名：");
                sheet.GetRow(rowIndex).GetCell(0).CellStyle = writeCellStyle;
                sheet.GetRow(rowIndex).CreateCell(1).CellStyle = writeCellStyle;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, 1);

                rowIndex = iRealRowCount + 3 + 2;
                sheet.CreateRow(rowIndex);
                sheet.GetRow(rowIndex).Height = 400;
                sheet.GetRow(rowIndex).CreateCell(0).SetCellValue("均分：");
                sheet.GetRow(rowIndex).GetCell(0).CellStyle = writeCellStyle;
                sheet.GetRow(rowIndex).CreateCell(1).CellStyle = writeCellStyle;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, 1);

                rowIndex = iRealRowCount + 3 + 3;
                sheet.CreateRow(rowIndex);
                sheet.GetRow(rowIndex).Height = 400;
                sheet.GetRow(rowIndex).CreateCell(0).SetCellValue("优秀率：");
                sheet.GetRow(rowIndex).GetCell(0).CellStyle = writeCellStyle;
                sheet.GetRow(rowIndex).CreateCell(1).CellStyle = writeCellStyle;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, 1);
                // Passes rows 4 to n+6 and columns 2 to the last column, the area right of the
                // name column covering student and summary rows.
                UsExcelSetCellBorder(sheet, writeCellStyle, 4, 7 + iRealRowCount - 1, 2, iCellCount - 1);  // 设置边框
                #endregion


                #region 数据区域

                // This is the header row index; each course's kemuid is written into it below.
                rowIndex = 3;
                double dNum;
                double dTotal;
                int iNums1, iNums2;
                int iYBFS, iLHFS; // 及格分数和优秀分数
                // 60 drives the grey fill and the first count; 85 drives the second count.
                iYBFS = 60;
                iLHFS = 85;
                DataRow dr3;
                for (int c = 0; c < dcs.Length; c++)
                {
                    dr3 = dcs[c];
                    sTemp = dr3["kemu"].ToString();
                    string courseId = dr3["kemuid"].ToString();


                    // Course c goes in column 2+c, and its header cell receives the kemuid value,
                    // while sTemp holds the kemu text.
                    iCountIndex = 2 + c;
                    sheet.GetRow(rowIndex).CreateCell(iCountIndex).SetCellValue(courseId);
                    sheet.SetColumnWidth(iCountIndex, shortWidth120px);
                    sheet.GetRow(rowIndex).GetCell(iCountIndex).CellStyle = writeCellStyle;

                    dTotal = 0;
                    iNums1 = 0;
                    iNums2 = 0;
                    string xueshengId = "";
                    string scoreValue = "";
                    for (int j = 0; j < iRealRowCount; j++)
                    {
                        xueshengId = rows[j]["xueshengid"].ToString();
                        // Finds this student's score for this course. Only the first match is
                        // used, and a missing score counts as 0, which still enters the total, the
                        // average and the grey below-60 style.
                        DataRow[] dss = dScore.Select("xueshengid='" + xueshengId + "' and kemuid='" + courseId + "'");
                        if (dss.Length > 0)
                        {
                            scoreValue = dss[0][sKey].ToString();
                        }
                        else
                        {
                            scoreValue = "0";
                        }

                        // The sKey value of a matched row is converted as is, so it must parse as
                        // a number.
                        dNum = Convert.ToDouble(scoreValue);
                        // Student j sits at row 4+j, matching the serial loop above.
                        sheet.GetRow(3 + 1 + j).CreateCell(iCountIndex).SetCellValue(dNum);

                        if (dNum < iYBFS)
                        {
                            sheet.GetRow(3 + 1 + j).GetCell(iCountIndex).CellStyle = writeCellStyleDanger;
                        }
                        else
                        {
                            sheet.GetRow(3 + 1 + j).GetCell(iCountIndex).CellStyle = writeCellStyle;
                        }
                        // Setting DataFormat through the cell changes the style object that the
                        // cell shares, so every cell using that style gets the 0.00 format.
                        sheet.GetRow(3 + 1 + j).GetCell(iCountIndex).CellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

                        // scores accumulates on the caller's student row, so it must already hold
                        // a number such as 0 before this call. After all courses it holds the
                        // student's total; for example, 72 and 88 give 160.
                        rows[j]["scores"] = Convert.ToDouble(rows[j]["scores"]) + dNum;

                        if (dNum >= iYBFS)
                        {
                            iNums1++;
                        }
                        if (dNum >= iLHFS)
                        {
                            iNums2++;
                        }
                        dTotal = dTotal + dNum;
                    }

                    double fAVG = 0;
                    double fSLHL = 0;
                    double fSYBFL = 0;

                    // With no students the three figures stay 0, so nothing is divided by zero.
                    if (iRealRowCount > 0)
                    {
                        // For example, scores 50, 60, 85 and 90 give a total of 285 and an average
                        // of 71.25. The share at or above 85 is 2/4 = 0.5000, and the share at or
                        // above 60 is 3/4 = 0.7500.
                        fAVG = dTotal * 1.0 / iRealRowCount;
                        fSLHL = iNums2 * 1.0 / iRealRowCount;
                        fSYBFL = iNums1 * 1.0 / iRealRowCount;
                    }

                    // These are written as text, not numbers. The average goes in row n+4, the
                    // share at or above 85 in row n+5, and the share at or above 60 in row n+6.
                    sheet.GetRow(4 + iRealRowCount).CreateCell(iCountIndex).SetCellValue(fAVG.ToString("0.00"));
                    sheet.GetRow(4 + iRealRowCount).GetCell(iCountIndex).CellStyle = writeCellStyle;
                    sheet.GetRow(4 + iRealRowCount + 1).CreateCell(iCountIndex).SetCellValue(fSLHL.ToString("0.0000"));
                    sheet.GetRow(4 + iRealRowCount + 1).GetCell(iCountIndex).CellStyle = writeCellStyle;
                    sheet.GetRow(4 + iRealRowCount + 2).CreateCell(iCountIndex).SetCellValue(fSYBFL.ToString("0.0000"));
                    sheet.GetRow(4 + iRealRowCount + 2).GetCell(iCountIndex).CellStyle = writeCellStyle;
                }

                #endregion

                #region 后面几列数据处理
                // 计算分数排名
                string sStuName = "";
                // Ranking is a selection pass: each round picks the unranked student with the
                // highest total, and equal totals share a rank.
                int iPaiNameWeiZhiCounter = 0; // 排名位次
                double dTemp1 = -100;
                for (int i = 0; i < rows.Length; i++)
                {
                    DataRow dr = null;
                    // Starting at -100 means only totals above -100 can be picked; when none
                    // qualifies, iManIndex stays 0.
                    double doublePaiminTemp = -100;
                    int iManIndex = 0;
                    iPaiNameWeiZhiCounter++;
                    for (int j = 0; j < rows.Length; j++)
                    {
                        dr = rows[j];
                        // A row counts as unranked while paiming reads as empty, so that column
                        // must start empty or null. The strict greater-than keeps the earlier row
                        // when totals tie.
                        if ((doublePaiminTemp < Convert.ToDouble(dr["scores"])) && (dr["paiming"].ToString() == ""))
                        {
                            doublePaiminTemp = Convert.ToDouble(dr["scores"]); // 排名
                            iManIndex = j;
                        }
                    }

                    //  如果相同分数，排名返回上一个值
                    if (Convert.ToDouble(rows[iManIndex]["scores"]) == dTemp1)
                    {
                        iPaiNameWeiZhiCounter = iPaiNameWeiZhiCounter - 1;
                    }
                    dTemp1 = Convert.ToDouble(rows[iManIndex]["scores"]);
                    rows[iManIndex]["paiming"] = iPaiNameWeiZhiCounter;
                }
                rowIndex = 3;
                // Writes each student's total, mean and rank into the trailing columns of that
                // student's row, which starts at row 4.
                for (int i = 0; i < rows.Length; i++)
                {
                    rowIndex++;
                    dr3 = rows[i];
                    sheet.GetRow(rowIndex).GetCell(iEnd2).SetCellValue(Convert.ToDouble(dr3["scores"]));
                    sheet.GetRow(rowIndex).GetCell(iEnd2).CellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

                    if (iCourseCount != 0)
                    {
                        // The mean is the total divided by the number of courses, stored as text
                        // with two decimals; for example, 160 over 2 courses gives "80.00". With
                        // no courses, banjun keeps its existing value, which must still convert to
                        // a number on the next line.
                        dr3["banjun"] = Convert.ToDouble((Convert.ToDouble(dr3["scores"]) * 1.0 / iCourseCount)).ToString("0.00");
                    }
                    sheet.GetRow(rowIndex).GetCell(iEnd2 + 1).SetCellValue(Convert.ToDouble(dr3["banjun"]));
                    sheet.GetRow(rowIndex).GetCell(iEnd2 + 1).CellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");
                    sheet.GetRow(rowIndex).GetCell(iEnd2 + 2).SetCellValue(Convert.ToDouble(dr3["paiming"]));
                }

                // Asks Excel to recalculate formulas when the sheet is opened.
                sheet.ForceFormulaRecalculation = true;

                #endregion
                #region 正式生成导出文件
                // The file is written inside the class loop, so each pass overwrites it with the
                // workbook built so far; the last write holds every class sheet.
                FileStream fs = File.Create(sPath);
                workbook.Write(fs);
                fs.Close();
                #endregion
            }
            // Only when bExcelToClient is set is the saved file sent to the client under
            // sShowName, after all sheets are written.
            if (uExcel.bExcelToClient)
            {
                UsExportExcelOut(sPath, uExcel.sShowName);
            }
            return iRet;
        }
    }
}
