/*
 * Builds a legacy .xls score-analysis workbook with one sheet per row of DCourse and writes it to
 * a server path, then optionally sends it to the client. Each course sheet uses a fixed 11-column
 * grid (columns 0-10): optional title and course rows, a two-row header, the course's dScore rows
 * split into a left and a right half, padding to at least 25 data rows, two grade-count rows and a
 * wrapped sCourseInfo row. The whole workbook is rewritten to the same file at the end of every
 * course, so the last write holds every sheet. uExcel is passed by ref and receives defaults for
 * sheet name, save path and download name.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Web;
using System.Web.UI;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.SS.Formula.Eval;
using NPOI.Util;

namespace Us.FrameWork
{
    public partial class UsExcel
    {
        /// <summary>
        /// 专业班级分析表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int UsExcelDataTableStudentScoreWLClassXX(ref UsExcelSet uExcel, DataTable dStudent, DataTable DCourse, DataTable dScore, string sCourseInfo)
        {
            // Never reassigned, so the method returns 0 on every path that does not throw.
            int iReturn = 0;
            string path;
            //创建DataTable
            DataTable dataTable = uExcel.dt;

            // Row cursor for the header sections: each section increments it before creating its
            // row, so the first row written is row 0. It is reset for every sheet.
            int iRow = -1;

            if (string.IsNullOrEmpty(uExcel.sSheet))
            {
                // Default written back through ref, but the course loop overwrites sSheet with
                // each generated sheet name, so this value remains only when DCourse has no rows.
                uExcel.sSheet = "Sheet";
            }
            path = uExcel.sSavePath;
            if (string.IsNullOrEmpty(uExcel.sSavePath))//未传入路径
            {
                // Default virtual path in a per-day folder named with the yyyyMMdd pattern under
                // \export\. It is stored back in uExcel before mapping, so the caller sees the
                // virtual form.
                path = @"\export\" + DateTime.Now.ToString("yyyyMMdd") + @"\userbook.xls";
                uExcel.sSavePath = path;
            }
            // From here on, path is the physical file path. HttpContext.Current must be set, so
            // the method only works while an ASP.NET request is being handled.
            path = HttpContext.Current.Server.MapPath(path);
            if (string.IsNullOrEmpty(uExcel.sShowName))//未传入导出名称
            {
                // Name offered for the download when bExcelToClient is set; it has no effect on
                // the file written on disk.
                uExcel.sShowName = "userbook" + DateTime.Now.ToString("yyyyMMdd") + @".xls";
            }
            #region 创建Excel文件的对象
            // The target folder is created first because File.Create at the end of each course
            // fails if the directory does not exist.
            string dirPath = System.IO.Path.GetDirectoryName(path);//文件夹路径  
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);//文件夹创建  
            }            
            IWorkbook workbook;
            ISheet sheet;
            bool MyFind = false;
            // Optional template workbook. When it exists, its remaining sheets and workbook
            // settings are carried into the output.
            string fileName = HttpContext.Current.Server.MapPath(@"\export\hegelList.xls");
            FileStream MyFile;
            if (File.Exists(fileName))
            {
                // The stream is only needed while HSSFWorkbook parses the template, so it is
                // closed straight after loading.
                MyFile = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite);
                workbook = new HSSFWorkbook(MyFile);
                MyFile.Close();
                // Drops the template's first sheet so the generated course sheets follow whatever
                // sheets remain. MyFind then makes every course sheet skip the margin and print
                // setup below.
                workbook.RemoveSheetAt(0);
                MyFind = true;
            }
            else
            {
                // Without a template, an empty workbook is used and each course sheet gets the
                // page and print setup below.
                workbook = new HSSFWorkbook();                
            }

            string date = DateTime.Now.ToString("yyyy年MM月dd日");
            string course = "";
            string CourseID, GradeName, Category;
            int iSend = 0;
            DataRow drCourse;
            // One sheet per course row. An empty DCourse creates no sheet and writes no file in
            // this call, but the client export at the end still runs.
            for (iSend = 0;  iSend < DCourse.Rows.Count; iSend++)
            {

                drCourse = DCourse.Rows[iSend];
                // The course name is shown on the sheet and is also the ID value used to select
                // this course's rows from dScore.
                course = drCourse["课程名称"].ToString();
                // The trailing CRLF makes the subtitle cell ends with a line break, because that
                // cell's style wraps text.
                CourseID = drCourse["CourseTimeID"].ToString() + "\r\n";
                Category = drCourse["课程性质"].ToString();
                GradeName = drCourse["CourseTimeID"].ToString();//年级专业班级毕业日期
                // Prefixing the 1-based loop index keeps sheet names distinct even when two
                // courses share a CourseTimeID. For example, iSend 0 with ID X gives "1-X", and
                // iSend 1 with the same ID gives "2-X". NPOI rejects duplicate sheet names. The
                // last name stays in uExcel.sSheet after return.
                uExcel.sSheet = (iSend + 1).ToString() + "-" + GradeName;
                sheet = workbook.CreateSheet(uExcel.sSheet);
                // Reset so each sheet's header rows start again at row 0.
                iRow = -1;
                //为表创建的样式对象
                ICellStyle cStyleCenter = workbook.CreateCellStyle();
                cStyleCenter.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;//水平对齐
                cStyleCenter.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;//垂直对齐
                cStyleCenter.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;//下边框
                cStyleCenter.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;//左边框
                cStyleCenter.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;//右边框
                cStyleCenter.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;//上边框
                cStyleCenter.WrapText = true;//自动换行
                //给表格创建的字体对象
                IFont fontCenter = workbook.CreateFont();
                fontCenter.FontHeightInPoints = 10;//文字大小
                fontCenter.FontName = @"宋体";//文字字体 
                cStyleCenter.SetFont(fontCenter);

                //为表创建的样式对象
                ICellStyle cStyleBottom = workbook.CreateCellStyle();
                cStyleBottom.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;//水平对齐
                cStyleBottom.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;//垂直对齐
                cStyleBottom.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;//下边框
                cStyleBottom.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;//左边框
                cStyleBottom.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;//右边框
                cStyleBottom.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;//上边框
                cStyleBottom.WrapText = true;//自动换行
                //给表格创建的字体对象
                IFont fontBottom = workbook.CreateFont();
                fontBottom.FontHeightInPoints = 10;//文字大小
                fontBottom.FontName = @"宋体";//文字字体 
                cStyleBottom.SetFont(fontBottom);
                //为表创建的样式对象
                ICellStyle cStyleyQZ = workbook.CreateCellStyle();

                //为表创建的样式对象
                ICellStyle cStyleLeft = workbook.CreateCellStyle();
                cStyleLeft.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;//水平对齐
                cStyleLeft.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;//垂直对齐
                cStyleLeft.WrapText = true;//自动换行
                cStyleLeft.SetFont(fontBottom);
                //为表创建的样式对象
                   
                ICellStyle cStyleRed = workbook.CreateCellStyle();
                cStyleRed.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;//水平对齐
                cStyleRed.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;//垂直对齐
                cStyleRed.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;//下边框
                cStyleRed.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;//左边框
                cStyleRed.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;//右边框
                cStyleRed.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;//上边框
                cStyleRed.WrapText = true;//自动换行
                //给表格创建的字体对象
                IFont fontRed = workbook.CreateFont();
                fontRed.FontHeightInPoints = 10;//文字大小
                fontRed.Color = HSSFColor.Red.Index;//文字颜色
                fontRed.FontName = @"宋体";//文字字体                 
                cStyleRed.SetFont(fontRed);

                //为表创建的样式对象
                System.Drawing.Color MyColor = System.Drawing.Color.FromArgb(242, 242, 242);
                ICellStyle cStyleTH = workbook.CreateCellStyle();
                cStyleTH.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;//水平对齐
                cStyleTH.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;//垂直对齐
                cStyleTH.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;//下边框
                cStyleTH.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;//左边框
                cStyleTH.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;//右边框
                cStyleTH.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;//上边框
                cStyleTH.WrapText = true;//自动换行
                //给表格创建的字体对象
                IFont fontTH = workbook.CreateFont();
                fontTH.FontHeightInPoints = 10;//文字大小
                fontTH.Color = HSSFColor.Black.Index;//文字颜色
                fontTH.FontName = @"宋体";//文字字体 
                fontTH.Boldweight = (short) FontBoldWeight.Bold;//按指定的磅大小设置字体加粗
                cStyleTH.SetFont(fontTH);
                //为表创建的样式对象
                ICellStyle cStyleTitle = workbook.CreateCellStyle();
                cStyleTitle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;//水平对齐
                cStyleTitle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;//垂直对齐
                cStyleTitle.BorderBottom = NPOI.SS.UserModel.BorderStyle.None;//下边框
                cStyleTitle.BorderLeft = NPOI.SS.UserModel.BorderStyle.None;//左边框
                cStyleTitle.BorderRight = NPOI.SS.UserModel.BorderStyle.None;//右边框
                cStyleTitle.BorderTop = NPOI.SS.UserModel.BorderStyle.None;//上边框
                cStyleTitle.WrapText = true;//自动换行
                //给表格创建的字体对象
                IFont fontTitle = workbook.CreateFont();
                fontTitle.FontHeightInPoints = 20;//文字大小
                fontTitle.FontName = @"宋体";//文字字体 
                cStyleTitle.SetFont(fontTitle);

                //为表创建的样式对象
                ICellStyle cStyleTitleSub = workbook.CreateCellStyle();
                cStyleTitleSub.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;//水平对齐
                cStyleTitleSub.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;//垂直对齐
                cStyleTitleSub.BorderBottom = NPOI.SS.UserModel.BorderStyle.None;//下边框
                cStyleTitleSub.BorderLeft = NPOI.SS.UserModel.BorderStyle.None;//左边框
                cStyleTitleSub.BorderRight = NPOI.SS.UserModel.BorderStyle.None;//右边框
                cStyleTitleSub.BorderTop = NPOI.SS.UserModel.BorderStyle.None;//上边框
                cStyleTitleSub.WrapText = true;//自动换行
                //给表格创建的字体对象
                IFont fontTitleSub = workbook.CreateFont();
                fontTitleSub.FontHeightInPoints = 10;//文字大小
                fontTitleSub.FontName = @"宋体";//文字字体 
                cStyleTitleSub.SetFont(fontTitleSub);
                // Page setup applies only to sheets of a fresh workbook. When a template is
                // loaded, new sheets keep NPOI's default margins and print settings.
                if (!MyFind)
                {
                    //Excel页设置
                    sheet.SetMargin(MarginType.LeftMargin, 0.4);
                    sheet.SetMargin(MarginType.RightMargin, 0.4);
                    sheet.SetMargin(MarginType.TopMargin, 0.6);
                    sheet.SetMargin(MarginType.BottomMargin, 0.6);
                    sheet.SetMargin(MarginType.HeaderMargin, 1.14);//页眉
                    sheet.PrintSetup.Copies = 1;//打印份数
                    // Orientation comes from the caller's Landscape flag.
                    sheet.PrintSetup.Landscape = uExcel.Landscape;
                    sheet.PrintSetup.PaperSize = 9;//A4
                    // With FitToPage off, Excel prints at the Scale percentage, and the FitHeight
                    // and FitWidth values are stored without being applied.
                    sheet.FitToPage = false;
                    sheet.PrintSetup.FitHeight = 1;//用以打印的页面水平缩放的当前站点
                    sheet.PrintSetup.FitWidth = 1;//用以打印的页面垂直缩放的当前站点
                    sheet.PrintSetup.Scale = 100;//放大缩小比例
                    // &P and &N are Excel header codes for the current page and the total page
                    // count, giving a right-aligned "page X of N" header.
                    sheet.Header.Right = "第&P页/共&N页";
                    // Rows 0-4 repeat at the top of every printed page. These are the title,
                    // subtitle, course info and two header rows when both sTitle and sTitleSub are
                    // set.
                    sheet.RepeatingRows = new CellRangeAddress(0, 4, 0, int.MaxValue);//设置某些行行首重复打印
                }
                #endregion
                //获取列头行首信息
                string[] sTitleKey = uExcel.sExcelTitleKey.Split(@",".ToCharArray());
                string[] sValueKey = uExcel.sExcelValueKey.Split(@",".ToCharArray());

                int i = 1;
                //创建表头
                if (!string.IsNullOrEmpty(uExcel.sTitle))
                {
                    // Title row, 700 twips (35 pt) tall, with the text merged over columns 0-10.
                    iRow++;
                    sheet.CreateRow(iRow);
                    sheet.GetRow(iRow).Height = 700;

                    sheet.GetRow(iRow).CreateCell(0).SetCellValue(uExcel.sTitle);
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(0).CellStyle = cStyleTitle;
                    UsExcelSetCellMerge(sheet, iRow, iRow, 0, 10);
                }
                //创建表头
                if (!string.IsNullOrEmpty(uExcel.sTitleSub))
                {
                    // When sTitleSub is empty, this subtitle row, the column widths, the course
                    // info row and the two-row header are all skipped, yet the score rows still
                    // start at row 5. The row is 400 twips (20 pt) tall.
                    iRow++;
                    sheet.CreateRow(iRow);
                    sheet.GetRow(iRow).Height = 16 * 25;

                    i = 0;
                    // Cell text is the course row's name, not uExcel.sTitleSub. sTitleSub only
                    // decides whether this block is written. Course name covers columns 0-2,
                    // CourseTimeID covers 3-6, course nature covers 7-9, and column 10 is empty.
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue(DCourse.Rows[iSend]["课程名称"].ToString());
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleTitleSub;
                    i = 2;
                    // Styled blank cells are created for every column inside a merged range so the
                    // whole range shows one consistent style.
                    for (int j = 1; j <= i; j++)
                    {
                        sheet.GetRow(iRow).CreateCell(j);
                        sheet.GetRow(iRow).GetCell(j).CellStyle = cStyleTitleSub;
                    }
                    UsExcelSetCellMerge(sheet, iRow, iRow, 0, 2);
                    i = 3;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue(CourseID);
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleTitleSub;
                    i = 6;
                    for (int j = 4; j <= i; j++)
                    {
                        sheet.GetRow(iRow).CreateCell(j);
                        sheet.GetRow(iRow).GetCell(j).CellStyle = cStyleTitleSub;
                    }
                    UsExcelSetCellMerge(sheet, iRow, iRow, 3, 6);
                    i = 7;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue(DCourse.Rows[iSend]["课程性质"].ToString());
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleTitleSub;
                    i = 9;
                    for (int j = 8; j <= i; j++)
                    {
                        sheet.GetRow(iRow).CreateCell(j);
                        sheet.GetRow(iRow).GetCell(j).CellStyle = cStyleTitleSub;
                    }
                    UsExcelSetCellMerge(sheet, iRow, iRow, 7, 9);
                    i = 10;
                    sheet.GetRow(iRow).CreateCell(i);
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleTitleSub;
                    #region  设置列的宽度
                    // Widths are in 1/256 of a character, so 2232 is about 8.7 characters. Column
                    // 0 is widened for the left half's 学号 values. Columns 5 and 6 are narrowed
                    // because together they hold the right half's 学号.
                    for (int c = 0; c <= 10; c++)
                    {
                        sheet.SetColumnWidth(c, 2232);
                    }
                    sheet.SetColumnWidth(0, 3256);
                    sheet.SetColumnWidth(5, 1720);
                    sheet.SetColumnWidth(6, 1720);
                    #endregion
                    #region 课程信息 
                    // Course information row with label and value pairs: 开课院(系) followed by
                    // GradeName merged over columns 1-2, then 课程名称, 开课学期, 批准文号 and 课程性质 with their
                    // values.
                    iRow++;
                    sheet.CreateRow(iRow);
                    sheet.GetRow(iRow).Height = 16 * 25;

                    i = 0;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("开课院(系)");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    i = 1;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue(GradeName);
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    i = 2;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    UsExcelSetCellMerge(sheet, iRow, iRow, 1, 2);

                    i = 3;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("课程名称");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    i = 4;
                    // Values here pass through UsExcelDBNull before being written. The 课程性质 value
                    // in the last column uses plain ToString instead.
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue(UsExcelDBNull( drCourse["课程名称"]));
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    i = 5;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("开课学期");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    i = 6;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue(UsExcelDBNull(drCourse["开课学期"]));
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    i = 7;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("批准文号");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    i = 8;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue(UsExcelDBNull( drCourse["批准文号"]));
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    i = 9;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("课程性质");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    i = 10;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue(drCourse["课程性质"].ToString());
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;


                    // Both header rows are created up front because most columns write a cell into
                    // each row and then either merge them vertically or split a label over them.
                    // iRow is left on the first of the two rows. The score section sets its own
                    // absolute start row.
                    iRow++;
                    sheet.CreateRow(iRow);
                    sheet.GetRow(iRow).Height = 16 * 25;
                    sheet.CreateRow(iRow+1);
                    sheet.GetRow(iRow+1).Height = 16 * 25;


                    // Left half, columns 0-4: 班号 and 起始班 each span both rows. 人数 spans columns 2-4
                    // on the top row over 总人数, 实考人数 and 缺考人数.
                    i = 0;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("班号");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    sheet.GetRow(iRow+1).CreateCell(i).SetCellValue("");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow + 1).GetCell(i).CellStyle = cStyleBottom;
                    UsExcelSetCellMerge(sheet, iRow, iRow+1, i, i);
                    i = 1;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("起始班");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    sheet.GetRow(iRow+1).CreateCell(i).SetCellValue("");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow+1).GetCell(i).CellStyle = cStyleBottom;
                    UsExcelSetCellMerge(sheet, iRow, iRow + 1, i, i);
                    i = 2;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("人数");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    sheet.GetRow(iRow+1).CreateCell(i).SetCellValue("总人数");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow + 1).GetCell(i).CellStyle = cStyleBottom;
                    i = 3;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("人数");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    sheet.GetRow(iRow+1).CreateCell(i).SetCellValue("实考人数");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow + 1).GetCell(i).CellStyle = cStyleBottom;
                    i = 4;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("人数");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    sheet.GetRow(iRow + 1).CreateCell(i).SetCellValue("缺考人数");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow + 1).GetCell(i).CellStyle = cStyleBottom;
                    UsExcelSetCellMerge(sheet, iRow, iRow, 2, 4);
                    // Right half, columns 5-10, repeats the left layout shifted by one column. 班号
                    // takes columns 5-6 merged over both rows, matching the merged two-column 学号
                    // cells in the right half's score rows.
                    i = 5;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("班号");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    sheet.GetRow(iRow + 1).CreateCell(i).SetCellValue("");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow + 1).GetCell(i).CellStyle = cStyleBottom;
                    i = 6;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    sheet.GetRow(iRow + 1).CreateCell(i).SetCellValue("");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow + 1).GetCell(i).CellStyle = cStyleBottom;
                    UsExcelSetCellMerge(sheet, iRow, iRow + 1, 5, i);
                    i = 7;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("起始班");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    sheet.GetRow(iRow + 1).CreateCell(i).SetCellValue("");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow + 1).GetCell(i).CellStyle = cStyleBottom;
                    UsExcelSetCellMerge(sheet, iRow, iRow + 1, i, i);
                    i = 8;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("人数");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    sheet.GetRow(iRow + 1).CreateCell(i).SetCellValue("总人数");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow + 1).GetCell(i).CellStyle = cStyleBottom;
                    i = 9;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("人数");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    sheet.GetRow(iRow + 1).CreateCell(i).SetCellValue("实考人数");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow + 1).GetCell(i).CellStyle = cStyleBottom;
                    i = 10;
                    sheet.GetRow(iRow).CreateCell(i).SetCellValue("人数");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow).GetCell(i).CellStyle = cStyleBottom;
                    sheet.GetRow(iRow + 1).CreateCell(i).SetCellValue("缺考人数");
                    //设置单元格样式是距离表头左右边距
                    sheet.GetRow(iRow + 1).GetCell(i).CellStyle = cStyleBottom;
                    UsExcelSetCellMerge(sheet, iRow, iRow, 8, 10);

                    #endregion
                }


                #region 成绩
                //创建成绩
                DataRow[] drS = dScore.Select("ID='" + course.Replace("'", "''") + "'");
                int iLen = drS.Length;
                int no = 0;
                // Score rows always start at row 5, directly below header rows 0-4.
                iRow = 5;
                string stuName = "";
                string stuScore = "";
                string stuSP = "";
                string stuScore22 = "";
                string stuBS6 = "";
                string AddCredit = "";
                // Column offset of the current half: 0 for the left half (columns 0-4) and 6 for
                // the right half (columns 5-10).
                int k = 0;
                // Entries per half, rounded up. For example, 7 scores give iRowM 4: rows 5-8 hold
                // scores 0-3 on the left, and rows 5-7 hold scores 4-6 on the right.
                int iRowM = (drS.Length + 1) / 2;
                for (int j = 0; j < drS.Length; j++)
                {
                    DataRow dr = drS[j];
                    // Only the left half creates rows, and right-half entries reuse them. This
                    // works because the right half never has more entries than iRowM.
                    if (k < 6)
                    {
                        sheet.CreateRow(iRow);
                    }
                    sheet.GetRow(iRow).Height = 16 * 25;
                    stuName = dr["学号"].ToString();
                    no = k;
                    sheet.GetRow(iRow).CreateCell(no).SetCellValue(stuName);
                    sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                    // In the right half, the 学号 value lands in column 6 and again in column 5, and
                    // then columns 5-6 are merged so the value fills the two-column cell under the
                    // header's 班号.
                    if (k >= 6)
                    {
                        no = k - 1;
                        sheet.GetRow(iRow).CreateCell(no).SetCellValue(stuName);
                        sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                        UsExcelSetCellMerge(sheet, iRow, iRow, no, no + 1);
                    }
                    no = k + 1;
                    sheet.GetRow(iRow).CreateCell(no).SetCellValue(dr["姓名"].ToString());
                    sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;

                    stuScore = dr["总评成绩"].ToString();
                    stuScore22 = dr["百分制"].ToString();
                    stuSP = dr["上传"].ToString();
                    stuBS6 = dr["100转6"].ToString();
                    AddCredit = dr["加分"].ToString();

                    // A 加分 value other than "0" replaces the 100转6 value shown in the third score
                    // column. The test is exact string equality, so "0.0" or an empty string count
                    // as nonzero.
                    if (AddCredit != "0")
                    {
                        stuBS6 = AddCredit;
                    }
                    no = k + 2;
                    // Scores are written as one-decimal text rather than numeric cells, so 85
                    // becomes "85.0".
                    sheet.GetRow(iRow).CreateCell(no).SetCellValue(Convert.ToDouble(stuScore).ToString("f1"));
                    sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                    sheet.GetRow(iRow).CreateCell(no + 1).SetCellValue(Convert.ToDouble(stuScore22).ToString("f1"));
                    sheet.GetRow(iRow).GetCell(no + 1).CellStyle = cStyleBottom;
                    // Provisional unstyled cell holding stuBS6. One of the two branches below
                    // always restyles or replaces it.
                    sheet.GetRow(iRow).CreateCell(no + 2).SetCellValue(stuBS6);
                    // With no bonus, 100转6 is shown to one decimal in the normal style. If 上传 is
                    // exactly "0", the cell is recreated in red with the raw unformatted text plus
                    // an asterisk, so 3 gives "3*", not "3.0*".
                    if (AddCredit == "0")
                    {
                        sheet.GetRow(iRow).CreateCell(no + 2).SetCellValue(Convert.ToDouble(stuBS6).ToString("f1"));
                        sheet.GetRow(iRow).GetCell(no + 2).CellStyle = cStyleBottom;
                        if (stuSP == "0")
                        {
                            sheet.GetRow(iRow).CreateCell(no + 2).SetCellValue(stuBS6 + @"*");
                            sheet.GetRow(iRow).GetCell(no + 2).CellStyle = cStyleRed;
                        }
                    }
                    else
                    {
                        // With a bonus, the 加分 text already in the cell is kept and coloured red.
                        sheet.GetRow(iRow).GetCell(no + 2).CellStyle = cStyleRed;
                    }

                    // After the last left-half entry, the cursor jumps back to row 5 and the
                    // offset to 6, so the remaining entries fill the right half from the top.
                    if (j == iRowM - 1)
                    {
                        iRow = 5;
                        k = 6;
                    }
                    else
                    {
                        iRow++;
                    }
                }
                // With an odd count, the last left row has no right-hand partner. After the loop,
                // iRow already points at that row (7 scores end with iRow 8; 1 score ends with
                // iRow 5). Its columns 5-10 get empty bordered cells, with 5-6 merged like the
                // other rows.
                if (drS.Length % 2 == 1)
                {
                    for (int j = 5; j <= 10; j++)
                    {
                        no = j;
                        sheet.GetRow(iRow ).CreateCell(no).SetCellValue("");
                        sheet.GetRow(iRow ).GetCell(no).CellStyle = cStyleBottom;
                    }
                    UsExcelSetCellMerge(sheet, iRow, iRow, 5, 6);
                }
                // Pads the score block to 25 rows (rows 5-29) with empty bordered cells so small
                // classes still print a full grid, then sets iRowM to 25. Classes needing 25 or
                // more rows keep their own count. With no scores, all 25 rows are blank.
                if (iRowM < 25)
                {
                    int iMax = 25;
                    for (int j = iRowM; j < iMax; j++)
                    {
                        iRow = j + 5;
                        sheet.CreateRow(iRow);
                        sheet.GetRow(iRow).Height = 16 * 25;
                        for (int jK = 0; jK <= 10; jK++)
                        {
                            no = jK;
                            sheet.GetRow(iRow ).CreateCell(no).SetCellValue("");
                            sheet.GetRow(iRow ).GetCell(no).CellStyle = cStyleBottom;
                        }
                        UsExcelSetCellMerge(sheet, iRow, iRow, 5, 6);
                    }
                    iRowM = iMax;
                }

                int iCountS = 0;
                int iCountB = 0;
                int iCountC = 0;
                int iCountD = 0;
                int iCountE = 0;

                // Counts for the same course by zpdj grade letter A-E, shown in the summary rows
                // under labels that carry the score bands.
                drS = dScore.Select("ID='" + course.Replace("'", "''") + "' and zpdj='A'");
                iCountS = drS.Length;
                drS = dScore.Select("ID='" + course.Replace("'", "''") + "' and zpdj='B'");
                iCountB = drS.Length;
                drS = dScore.Select("ID='" + course.Replace("'", "''") + "' and zpdj='C'");
                iCountC = drS.Length;
                drS = dScore.Select("ID='" + course.Replace("'", "''") + "' and zpdj='D'");
                iCountD = drS.Length;
                drS = dScore.Select("ID='" + course.Replace("'", "''") + "' and zpdj='E'");
                iCountE = drS.Length;


                // The first summary row directly follows the score block. With padding this is row
                // 30; for 60 scores (iRowM 30) it is row 35.
                iRow = iRowM + 5;
                sheet.CreateRow(iRow);
                sheet.GetRow(iRow).Height = 16 * 25;
                no = 0;
                // Labels and counts alternate across merged column pairs: label in column 0 with
                // its count over 1-2, label over 3-4 with its count over 5-6, label over 7-8 with
                // its count over 9-10. For example, 12 A grades show as "12人".
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("优(90-100)");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                no = 1;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue(iCountS.ToString() + "人");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                no = 2;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                UsExcelSetCellMerge(sheet, iRow, iRow, 1, 2);
                no = 3;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("良(80-89)");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                no = 4;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                UsExcelSetCellMerge(sheet, iRow, iRow, 3, 4);
                no = 5;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue(iCountB.ToString() + "人");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                no = 6;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                UsExcelSetCellMerge(sheet, iRow, iRow, 5, 6);
                no = 7;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("中(70-79)");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                no = 8;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                UsExcelSetCellMerge(sheet, iRow, iRow, 7, 8);
                no = 9;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue(iCountC.ToString() + "人");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                no = 10;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                UsExcelSetCellMerge(sheet, iRow, iRow, 9, 10);

                // Second summary row, using the same column pattern, for grades D and E and a 通过率
                // label whose value cells 9-10 are written empty.
                iRow = iRowM + 6;
                sheet.CreateRow(iRow);
                sheet.GetRow(iRow).Height = 16 * 25;
                no = 0;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("及格(60)");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                no = 1;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue(iCountD.ToString() + "人");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                no = 2;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                UsExcelSetCellMerge(sheet, iRow, iRow, 1, 2);
                no = 3;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("不及格(<60)");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                no = 4;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                UsExcelSetCellMerge(sheet, iRow, iRow, 3, 4);
                no = 5;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue(iCountE.ToString() + "人");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                no = 6;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                UsExcelSetCellMerge(sheet, iRow, iRow, 5, 6);
                no = 7;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("通过率");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                no = 8;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                UsExcelSetCellMerge(sheet, iRow, iRow, 7, 8);
                no = 9;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                no = 10;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue("");
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleBottom;
                UsExcelSetCellMerge(sheet, iRow, iRow, 9, 10);


                // Free-text row for sCourseInfo, 1600 twips (80 pt) tall, merged over all 11
                // columns and left-aligned with wrapping so multi-line text fits.
                iRow = iRowM + 7;
                sheet.CreateRow(iRow);
                sheet.GetRow(iRow).Height = 16 * 100;
                no = 0;
                string Info = sCourseInfo;
                sheet.GetRow(iRow).CreateCell(no).SetCellValue(Info);
                sheet.GetRow(iRow).GetCell(no).CellStyle = cStyleLeft;
                UsExcelSetCellMerge(sheet, iRow, iRow, no, 10);
                #endregion
                // Asks Excel to recalculate formulas when the file is opened. The save that
                // follows runs once per course and overwrites path each time, so the file always
                // holds every sheet made so far, and the final pass holds all of them.
                sheet.ForceFormulaRecalculation = true;
                //声明一个文件流对象
                FileStream fs = File.Create(path);
                //IO流读入文件
                workbook.Write(fs);
                //断开Excel与创建自身的流的连接
                fs.Close();
            }
            #region DataTable转换成Excel文件（IO流输出）          
            #region 导出Excel
            // The export reads the file at path, so it runs only after the loop's final write.
            // With an empty DCourse, this call wrote no file.
            if (uExcel.bExcelToClient)
            {
                // Receives the physical path and the download name, which defaults to userbook
                // plus the day stamp when none was given.
                UsExportExcelOut(path, uExcel.sShowName);
            }
            #endregion

            #endregion
            return iReturn;
        }
    }
}
