/*
 * Builds an .xls grade transcript workbook with NPOI, one sheet for each row of dStudent, and can
 * stream it to the browser. UsExcelDataTableStudentScoreWLStudent first fills in save and display
 * names on the UsExcelSet. That object is passed by ref, so the caller sees those defaults. It
 * then opens a template or blank workbook and creates the cell styles once for all sheets. For
 * each student it writes header rows, then lists terms with their DCourse and dScoreXX courses in
 * up to three six-column groups that wrap at a computed row count, and ends the sheet with
 * practice credits from dPractice and a credit summary. The workbook is rewritten to disk after
 * every sheet, and UsExportExcelOut runs once after the loop when bExcelToClient is set.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Data.SqlClient;
using System.IO;


using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF;
using NPOI.XSSF.UserModel;

using NPOI.HSSF.Util;
using Us.FrameWork;



namespace Us.FrameWork
{
   public partial class UsExcel
   {
      
     
       //登分文件生成-学生名单
       [MethodImpl(MethodImplOptions.NoInlining)] public int UsExcelDataTableStudentScoreWLStudent(ref UsExcelSet uExcel,DataTable dStudent, DataTable DCourse,
           DataTable dScore, DataTable dTerm, DataTable dPractice, DataTable dScoreXX, string sSchoolZ)
       {
           // iResult is never changed below, so the method returns 0 whenever it completes;
           // failures surface as exceptions instead.
           int iResult = 0;
         
           string sSavePath, strBaseDir;
           // uExcel.dt supplies the course-level header values read from its first row further
           // down, so it must hold at least one row.
           DataTable dt = uExcel.dt;       
           int iRow=-1;

           string[] sFS;
           string[] sFVS;

            string sCell = "";
            string sCell2 = "";
            string sCell3 = "";
            double fNum = 0, fNum2 = 0, fNum3 = 0, fNum4 = 0;



           // sSheet gets "0" only as a placeholder; each pass of the student loop replaces it with
           // that sheet's name, so after the call it holds the last sheet's name.
           if (string.IsNullOrEmpty(uExcel.sSheet))
           {
               uExcel.sSheet = "0";
           }
           sSavePath = uExcel.sSavePath;
           // With no path given, a virtual path ending in a yyyyMMddHHmmssffff timestamp and .xls
           // is made and written back to uExcel, so the caller can find the file afterwards.
           if (string.IsNullOrEmpty(uExcel.sSavePath))
           {
               sSavePath = "/easyExport/files/upload/excels/TempX/" + DateTime.Now.ToString("yyyyMMddHHmmssffff") + ".xls";
               uExcel.sSavePath = sSavePath;
           }

           // MapPath turns the virtual path into a physical one under the web application; it
           // needs a live HttpContext, so this method only works inside an ASP.NET request.
           strBaseDir = System.Web.HttpContext.Current.Server.MapPath(sSavePath);

           // sShowName is only the file name handed to UsExportExcelOut at the end; the file on
           // disk keeps the sSavePath name.
           if (string.IsNullOrEmpty(uExcel.sShowName))
           {
               uExcel.sShowName = "TempSave_" + DateTime.Now.ToString("yyyyMMddHHmmssffff") + ".xls";
           }     
          

           // Despite the variable name, this is the directory part of the physical path; creating
           // it here lets File.Create inside the loop succeed.
           string fileName = System.IO.Path.GetDirectoryName(strBaseDir);
           if (!System.IO.Directory.Exists(fileName))
           {//如果不存在文件夹  就创建
               System.IO.Directory.CreateDirectory(fileName);
           }
           ////下面是模板文件读出
           IWorkbook excl;//excl付值
           ISheet sheet;

           // bTemplate decides below whether per-sheet page setup is applied; it is set only when
           // the template file is found.
           bool bTemplate=false;
           string sTemplateName = "ExcelTemplate/sheet.xls";
           string sTemplatePathFile = System.Web.HttpContext.Current.Server.MapPath(sTemplateName);//模式文件完整路径
           // When ExcelTemplate/sheet.xls exists the workbook is read from it and its first sheet
           // removed, so the student sheets are appended after whatever sheets remain; otherwise a
           // blank HSSF workbook in the .xls format is used.
           if (System.IO.File.Exists(sTemplatePathFile))
           {//模板文件是否存在
               FileStream mFS = new FileStream(sTemplatePathFile, FileMode.Open, FileAccess.ReadWrite);               
               excl = new HSSFWorkbook(mFS);               
               excl.RemoveSheetAt(0);
               bTemplate = true;
               
           }
           else
           {
               excl = new HSSFWorkbook();
           }

           // Styles and fonts belong to the workbook, so they are created once here and shared by
           // every student sheet instead of being rebuilt per sheet.
           ICellStyle style1 = excl.CreateCellStyle();//设置表头的样式
           style1.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
           style1.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;
           style1.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
           style1.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
           style1.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
           style1.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
           style1.WrapText = true;
           IFont font1 = excl.CreateFont();
           font1.FontHeightInPoints = 10; font1.FontName = "黑体";
           style1.SetFont(font1);

           // style1left is the bordered, centred, wrapping 10-point style used for every cell of
           // the grid and the summary row.
           ICellStyle style1left = excl.CreateCellStyle();//设置表头的样式
           style1left.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
           style1left.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
           style1left.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
           style1left.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
           style1left.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
           style1left.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
           style1left.WrapText = true;
           IFont fontx = excl.CreateFont();
           fontx.FontHeightInPoints = 10; fontx.FontName = "黑体";
           style1left.SetFont(fontx);

           ICellStyle style1t = excl.CreateCellStyle();
           // style2, used for the column-title row, shares fontx with style1left, so changing that
           // font affects both.
           ICellStyle style2 = excl.CreateCellStyle();
           style2.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
           style2.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
           style2.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
           style2.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
           style2.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
           style2.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
           style2.WrapText = true;
           style2.SetFont(fontx);

           Color fSC = System.Drawing.Color.FromArgb(242, 242, 242);


           
           ICellStyle style3 = excl.CreateCellStyle();//设置表头的样式
           style3.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
           style3.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;
           style3.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
           style3.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
           style3.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
           style3.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
           style3.WrapText = true;
           IFont fontxx = excl.CreateFont();
           fontxx.FontHeightInPoints = 11; fontxx.Color = HSSFColor.Black.Index; fontxx.FontName = "黑体"; fontxx.Boldweight = 700;
           style3.SetFont(fontxx);

           // style4 is the borderless 20-point style of the merged title row.
           ICellStyle style4 = excl.CreateCellStyle();//设置表头的样式
           style4.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
           style4.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;
           style4.BorderBottom = NPOI.SS.UserModel.BorderStyle.None;
           style4.BorderLeft = NPOI.SS.UserModel.BorderStyle.None;
           style4.BorderRight = NPOI.SS.UserModel.BorderStyle.None;
           style4.BorderTop = NPOI.SS.UserModel.BorderStyle.None;
           style4.WrapText = true;
           IFont fontxxx = excl.CreateFont();
           fontxxx.FontHeightInPoints = 20; fontxxx.FontName = "黑体";
           style4.SetFont(fontxxx);

           // style4x is borderless and left-aligned; it is used for the labelled information rows
           // under the title.
           ICellStyle style4x = excl.CreateCellStyle();
           style4x.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
           style4x.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Distributed;
           style4x.BorderBottom = NPOI.SS.UserModel.BorderStyle.None;
           style4x.BorderLeft = NPOI.SS.UserModel.BorderStyle.None;
           style4x.BorderRight = NPOI.SS.UserModel.BorderStyle.None;
           style4x.BorderTop = NPOI.SS.UserModel.BorderStyle.None;
           style4x.WrapText = true;
           IFont fontxx2 = excl.CreateFont();
           fontxx2.FontHeightInPoints = 10; fontxx2.FontName = "黑体";
           style4x.SetFont(fontxx2);

           string biaoti = System.DateTime.Now.ToString("yyyyMMddHHmmssFFFF");

           string qianyuK = "";
           string sCourseKey = "";
           string stuname = "";
           string stunum = "";
           string stuclass = ""; 

           int icout = 0;

           string scoutschname, scoutschnumber, scoursename, scourseteacher, sTeacher,sCourseNumber;

           // These header values come from the first row of uExcel.dt and are the same on every
           // sheet: F_TEACHER is shown after 课程名称, F_NUMBER after 课程班级 and F_COURSENAME after 专业,
           // while F_COURSETEACHER and F_SCHOOLNAME serve only as fallbacks.
           sTeacher = dt.Rows[0]["F_TEACHER"].ToString();
           sCourseNumber = dt.Rows[0]["F_NUMBER"].ToString();
           scoursename = dt.Rows[0]["F_COURSENAME"].ToString();
           scourseteacher = dt.Rows[0]["F_COURSETEACHER"].ToString();
           scoutschname = dt.Rows[0]["F_SCHOOLNAME"].ToString();



           int iout;
           DataRow rowx;
           string stermname, sTCourseNumber;
           // Each row of dStudent yields one sheet; with no rows no sheet is built and nothing is
           // written to disk before the export step.
           for (iout = 0; iout < dStudent.Rows.Count; iout++)
           {
               
               rowx = dStudent.Rows[iout];
               stuclass = rowx["F_CLASSNAME"].ToString();
               stuname = rowx["F_STUDENTNAME"].ToString();
               
               stunum = rowx["F_STUDENTNUM"].ToString();
               // The student's own F_NUMBER and F_SCHOOLNAME fill the 单位 and 教师 labels; when empty
               // they fall back to the values read from uExcel.dt.
               sTCourseNumber = rowx["F_NUMBER"].ToString();
               scoutschnumber = rowx["F_SCHOOLNAME"].ToString();

               // Credit sums restart for each student: fNum collects DCourse credits with
               // F_OPENORNOT "1", fNum3 the other DCourse credits and fNum2 the dScoreXX credits,
               // while fNum4 is assigned from the practice row.
               fNum = 0;
               fNum2 = 0;
               fNum3 = 0;

               // Sheet names join the 1-based position and the student name, e.g. the third
               // student named X gives "3_X"; the prefix keeps students with the same name from
               // producing duplicate sheet names.
               uExcel.sSheet = (iout + 1).ToString() + "_" + stuname;
               sheet = excl.CreateSheet(uExcel.sSheet);


                if (string.IsNullOrEmpty(sTCourseNumber))
                {sTCourseNumber = scourseteacher;}
                if (string.IsNullOrEmpty(scoutschnumber))
                {scoutschnumber = scoutschname;}

               // iRow holds the last row written; starting at -1 makes the first CreateRow use row
               // 0.
               iRow = -1;

               // Page setup is applied only to sheets of a blank workbook; with the template these
               // settings are left as NPOI creates them.
               if (!bTemplate)
               {
                   sheet.SetMargin(MarginType.LeftMargin, 0.2);//设置页边距
                   sheet.SetMargin(MarginType.RightMargin, 0.2);
                   sheet.SetMargin(MarginType.TopMargin, 0.2);
                   sheet.SetMargin(MarginType.BottomMargin, 0.2);


                   sheet.PrintSetup.Landscape = uExcel.Landscape;
                   sheet.PrintSetup.PaperSize = 9;
                   // FitToPage is off, so the 100 percent scale applies and FitHeight and FitWidth
                   // take no effect while it stays false.
                   sheet.FitToPage = false; sheet.PrintSetup.FitHeight = 1; sheet.PrintSetup.FitWidth = 1; sheet.PrintSetup.Scale = 100;               

                   // &P and &N are Excel header codes for the current page number and the page
                   // count.
                   sheet.Header.Right = "第 &P 页,  共 &N 页";
                   // Rows 0 to 3, which are the title, two information rows and the column titles
                   // when all are present, repeat at the top of each printed page.
                   sheet.RepeatingRows = new CellRangeAddress(0, 3, 0, int.MaxValue);//设置打印每页都有标题行  
               }
               
              

               string[] s1 = uExcel.sExcelTitleKey.Split(",".ToCharArray()); string[] s2 = uExcel.sExcelValueKey.Split(",".ToCharArray());

               // The title row is written only when sTitle is set and spans columns 0 to 17, the
               // full width of the three six-column groups below.
               if (!string.IsNullOrEmpty(uExcel.sTitle))
               {
                    iRow += 1;
                   sheet.CreateRow(iRow);
                   // Row heights are in twentieths of a point, so 700 is 35 points; the 360 and
                   // 500 used below are 18 and 25 points.
                   sheet.GetRow(iRow).Height = 700;
                   icout = 0;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue(uExcel.sTitle);
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style4;
                    UsExcelSetCellMerge(sheet, iRow, iRow, 0,17);//合并
               }

               // Everything from here to the column-title row, including column widths, depends on
               // sTitleSub being set; without it no column titles are written, yet the grid below
               // still starts at row 4.
               if (!string.IsNullOrEmpty(uExcel.sTitleSub))
               {
                   iRow += 1;
                   sheet.CreateRow(iRow);
                   sheet.GetRow(iRow).Height = 360;
                   icout = 0;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("单位：" + sTCourseNumber.ToString());
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style4x;
                   icout = 2;

                   // Filler cells get style4x before the merge so the merged block carries one
                   // style across its width; the same pattern repeats before each merge below.
                   for (int jjj = 1; jjj <= icout; jjj++)
                   {
                       sheet.GetRow(iRow).CreateCell(jjj);
                       sheet.GetRow(iRow).GetCell(jjj).CellStyle = style4x;
                   }
                   
                   UsExcelSetCellMerge(sheet, iRow, iRow, 0, icout);//合并

                   icout = 3;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("教师：" + scoutschnumber.ToString());
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style4x;
                   icout = 5;

                   for (int jjj = 4; jjj <= icout; jjj++)
                   {
                       sheet.GetRow(iRow).CreateCell(jjj);
                       sheet.GetRow(iRow).GetCell(jjj).CellStyle = style4x;
                   }

                   UsExcelSetCellMerge(sheet, iRow, iRow, 3, icout);//合并

                   icout = 11;

                   for (int jjj = 6; jjj <= icout; jjj++)
                   {
                       sheet.GetRow(iRow).CreateCell(jjj);
                       sheet.GetRow(iRow).GetCell(jjj).CellStyle = style4x;
                   }


                   icout = 13;
                   // sTitleSub itself is printed as the 日期 value.
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("日期：" + uExcel.sTitleSub.ToString());
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style4x;
                   icout = 17;

                   for (int jjj = 14; jjj <= icout; jjj++)
                   {
                       sheet.GetRow(iRow).CreateCell(jjj);
                       sheet.GetRow(iRow).GetCell(jjj).CellStyle = style4x;
                   }

                   UsExcelSetCellMerge(sheet, iRow, iRow, 13, icout);//合并

                   // Widths are in 1/256 of a character: 1720 is about 6.7 characters, and columns
                   // 0, 6 and 12, the first column of each group where term names begin, widen to
                   // 3768, about 14.7.
                   for (int jjj11 = 0; jjj11 <= 17; jjj11++)
                   {
                       sheet.SetColumnWidth(jjj11, 1720);
                   }sheet.SetColumnWidth(0,3768);
                   sheet.SetColumnWidth(6, 3768);
                   sheet.SetColumnWidth(12, 3768);

                   iRow += 1;
                   sheet.CreateRow(iRow);
                   sheet.GetRow(iRow).Height = 360;
                   icout = 0;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("课程名称：" + sTeacher.ToString());
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style4x;
                   icout = 2;

                   for (int jjj = 1; jjj <= icout; jjj++)
                   {
                       sheet.GetRow(iRow).CreateCell(jjj); 
                       sheet.GetRow(iRow).GetCell(jjj).CellStyle = style4x;
                   }

                   UsExcelSetCellMerge(sheet, iRow, iRow, 0, icout);//合并

                   icout = 3;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("课程班级：" + sCourseNumber.ToString());
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style4x;
                   icout = 6;

                   for (int jjj = 4; jjj <= icout; jjj++)
                   {
                       sheet.GetRow(iRow).CreateCell(jjj);
                       sheet.GetRow(iRow).GetCell(jjj).CellStyle = style4x;
                   }

                   UsExcelSetCellMerge(sheet, iRow, iRow, 3, icout);//合并

                   icout = 7;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("专业：" + scoursename.ToString());
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style4x;
                   icout = 11;

                   for (int jjj = 8; jjj <= icout; jjj++)
                   {
                       sheet.GetRow(iRow).CreateCell(jjj);
                       sheet.GetRow(iRow).GetCell(jjj).CellStyle = style4x;
                   }

                   UsExcelSetCellMerge(sheet, iRow, iRow, 7, icout);//合并

                   icout = 12;
                   // 学制 shows the student's F_CLASSNAME and 班级 the student's F_STUDENTNAME, as
                   // read at the top of the loop.
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("学制：" + stuclass.ToString());
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style4x;
                   icout = 14;

                   for (int jjj = 13; jjj <= icout; jjj++)
                   {
                       sheet.GetRow(iRow).CreateCell(jjj);
                       sheet.GetRow(iRow).GetCell(jjj).CellStyle = style4x;
                   }

                   UsExcelSetCellMerge(sheet, iRow, iRow, 12, icout);//合并

                   icout = 15;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("班级：" + stuname.ToString());
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style4x;
                   icout = 17;

                   for (int jjj = 16; jjj <= icout; jjj++)
                   {
                       sheet.GetRow(iRow).CreateCell(jjj);
                       sheet.GetRow(iRow).GetCell(jjj).CellStyle = style4x;
                   }

                   UsExcelSetCellMerge(sheet, iRow, iRow, 15, icout);//合并

                   iRow += 1;
                   sheet.CreateRow(iRow);           //行
                   sheet.GetRow(iRow).Height = 500; //行高

                   // The three blocks below write the same six titles into columns 0-5, 6-11 and
                   // 12-17, one block for each column group the data wraps into.
                   icout = 0;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("课程性质");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 1;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("成绩标识");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 2;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("学位课");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 3;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("课程名称");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 4;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("考核方式");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 5;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("考试分数");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;

                   //////////////2
                   icout = 6;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("课程性质");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 7;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("成绩标识");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 8;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("学位课");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 9;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("课程名称");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 10;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("考核方式");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 11;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("考试分数");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;

                   //////////////3
                   icout = 12;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("课程性质");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 13;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("成绩标识");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 14;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("学位课");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 15;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("课程名称");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 16;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("考核方式");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
                   icout = 17;
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue("考试分数");
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style2;
               }
               // Courses are picked by matching the student's F_STUDENTNUM against DCourse's
               // F_TEACHER column; SCourseToSkyTerm turns those rows into the term filter used
               // next.
               DataRow[] darrySchoolTeacher = DCourse.Select("F_TEACHER = '" + stunum + "'");
               string sTerm = SCourseToSkyTerm(darrySchoolTeacher);
               
               // The expression is "F_NUNMBER in " + sTerm, so sTerm must be a parenthesised value
               // list that DataTable.Select can parse; matching terms come back sorted by
               // F_CALLNAME and are then read through the F_NUNBER column.
               DataRow[] darryTerm = dTerm.Select("F_NUNMBER in " + sTerm, "F_CALLNAME");
               int icout0 = 0;
               iRow = 3;
               int icoutx = 0;

               // ileng counts the grid lines the sheet needs: one per term heading, one per
               // DCourse row and one per dScoreXX row of that term, plus 2 for the practice
               // heading and its credit line.
               int ileng = darryTerm.Length + 2;
               string stermx = "";
               for (int ix = 0; ix < darryTerm.Length; ix++)
               {
                   stermx = darryTerm[ix]["F_NUNBER"].ToString();

                   DataRow[] darrySchoolTeacherx = DCourse.Select("F_TEACHER = '" + stunum + "' and F_TERM ='" + stermx + "'");


                   DataRow[] darrySchoolTeacherxx = dScoreXX.Select("F_STUDENTNAME = '" + stuclass + "' and F_TERM ='" + stermx + "'");

                   ileng += darrySchoolTeacherx.Length;
                   ileng += darrySchoolTeacherxx.Length;
               }

               // Up to 75 lines fit in 25 rows per group across three groups; beyond that, rows
               // per group is ileng / 3 + 1, e.g. ileng 100 gives 34 rows, and 3 × 34 = 102 covers
               // all 100 lines.
               if (ileng <= 75)
               {icoutx = 25;}
               else
               {icoutx = ileng / 3 + 1;}

               iRow = 3;
               // Rows 4 through icoutx + 3 are created up front with 18 blank styled cells, so
               // later writes into any group can use GetRow without creating rows, and unused
               // slots still show borders.
               for (int i = 0; i < icoutx; i++)
               {
                    iRow += 1;
                   sheet.CreateRow(iRow);

                   sheet.GetRow(iRow).Height = 500;

                   for (int j = 0; j <= 17; j++)
                   {
                       sheet.GetRow(iRow).CreateCell(j).SetCellValue("");
                       sheet.GetRow(iRow).GetCell(j).CellStyle = style1left;
                   }
                   

               }

               // iDataS counts lines placed so far; whenever it reaches a multiple of icoutx the
               // write position moves to the next group, icout0 grows by 6, and iRow returns to 3
               // so the next line lands on row 4.
               int iDataS = 0;
               iRow = 3;
               for (int ix = 0; ix < darryTerm.Length; ix++)
               {
                   stermx = darryTerm[ix]["F_NUNBER"].ToString();

                   DataRow[] darrySchoolTeacherx = DCourse.Select("F_TEACHER = '" + stunum + "' and F_TERM ='" + stermx + "'");

                   iRow += 1;
                   iDataS += 1;
                   icout = icout0;
                   // Each term starts with a heading line whose F_CALLNAME is merged across the
                   // six columns of the current group.
                   sheet.GetRow(iRow).CreateCell(icout).SetCellValue(darryTerm[ix]["F_CALLNAME"].ToString());
                   sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
                   icout = icout0 + 5;

                   for (int j11 = icout0 + 1; j11 <= icout; j11++)
                   {
                       sheet.GetRow(iRow).CreateCell(j11);
                       sheet.GetRow(iRow).GetCell(j11).CellStyle = style1left;
                   }
                    UsExcelSetCellMerge(sheet, iRow, iRow, icout0, icout0 + 5);//合并
                   

                   // Example with icoutx 25: the 25th line fills row 28, then icout0 becomes 6 and
                   // the 26th line goes to row 4, column 6.
                   if (iDataS % icoutx == 0)
                   {
                       icout0 = icout0 + 6;
                       iRow = 3;
                   }

                    // Each DCourse row of this term becomes one line: columns +0 and +1 hold
                    // F_COURSEATTRIBUTES and F_COURSEATTR, +2 the derived attribute, +3 the
                    // credit, +4 the score and +5 the break result.
                    for (int j = 0; j < darrySchoolTeacherx.Length; j++)
                   {
                       iDataS += 1;
                       rowx = darrySchoolTeacherx[j];
                       // The course's F_NUMBER is the key used to find its score in dScore.
                       sCourseKey = UsExcelDBNull(rowx["F_NUMBER"]);

                       iRow += 1;
                       icout = icout0;
                       sheet.GetRow(iRow).CreateCell(icout).SetCellValue(UsExcelDBNull(rowx["F_COURSEATTRIBUTES"]));
                       sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
                       icout = icout0 + 1;
                       sheet.GetRow(iRow).CreateCell(icout).SetCellValue(UsExcelDBNull(rowx["F_COURSEATTR"]));
                       sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;



                       // Column +2 shows F_COURSEATTRIBUTES with 学位课 removed, falling back to
                       // F_COURSEATTR when nothing is left; e.g. "学位课" alone leaves "", so
                       // F_COURSEATTR is shown.
                       qianyuK = UsExcelDBNull(rowx["F_COURSEATTRIBUTES"]);                     
                      

                       qianyuK = qianyuK.Replace("学位课", "");
                       if (string.IsNullOrEmpty(qianyuK))
                       {qianyuK = UsExcelDBNull(rowx["F_COURSEATTR"]);}
                       
                       
                       sCell = UsExcelDBNull(rowx["F_COURSERESULT"]);
                       sCell2 = UsExcelDBNull(rowx["F_OPENORNOT"]);
                        if (string.IsNullOrEmpty(sCell))
                        { sCell = "0"; }

                        // Only F_OPENORNOT equal to "1" counts toward fNum; every other value,
                        // including empty, goes to fNum3.
                        if (sCell2 == "1")
                        { fNum += Convert.ToDouble(sCell); }
                        else
                        { fNum3 += Convert.ToDouble(sCell); }

                       icout = icout0 + 2;
                       sheet.GetRow(iRow).CreateCell(icout).SetCellValue(qianyuK);
                       sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
                       icout = icout0 + 3;
                       sheet.GetRow(iRow).CreateCell(icout).SetCellValue(sCell);
                       sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
                       // The score row is found by the course key and by the student's F_CLASSNAME
                       // in F_STUDENTNUM; only the first match is used.
                       DataRow[] darrSDx = dScore.Select("F_COURSETYPE = '" + sCourseKey + "' and F_STUDENTNUM ='" + stuclass + "'");

                       if (darrSDx.Length > 0)
                       {
                           // Final scores show two decimals, e.g. 85 becomes "85.00". When
                           // F_BREAKGRADE is "1" the last column shows F_BREAKRESULT in place of
                           // the 是 marker; otherwise it stays empty.
                           sCell = Convert.ToDouble(darrSDx[0]["F_FINALSCORE"].ToString()).ToString("#0.00");
                           sCell2 = darrSDx[0]["F_BREAKGRADE"].ToString() == "1" ? "是" : "";
                           if (sCell2 == "是")
                           { sCell2 = darrSDx[0]["F_BREAKRESULT"].ToString(); }
                       }
                       else
                       {
                           // Without a score row the course still appears, with score "0" and an
                           // empty last column.
                           sCell = "0";
                           sCell2 = "";
                       }
                       
                       icout = icout0 + 4;
                       sheet.GetRow(iRow).CreateCell(icout).SetCellValue(sCell);
                       sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
                       icout = icout0 + 5;
                       sheet.GetRow(iRow).CreateCell(icout).SetCellValue(sCell2);
                       sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;

                       if (iDataS % icoutx == 0)
                       {
                           icout0 = icout0 + 6;
                           iRow = 3;
                       }
                   }
                   // dScoreXX rows of the same term follow the DCourse rows in the same layout,
                   // but they carry their own score fields and all their credits go to fNum2.
                   DataRow[] darrySchoolTeacherxx = dScoreXX.Select("F_STUDENTNAME = '" + stuclass + "' and F_TERM ='" + stermx + "'");

                   for (int j = 0; j < darrySchoolTeacherxx.Length; j++)
                   {
                       iDataS += 1;
                       rowx = darrySchoolTeacherxx[j];
                       iRow += 1;
                       icout = icout0;
                       sheet.GetRow(iRow).CreateCell(icout).SetCellValue(UsExcelDBNull(rowx["F_COURSEATTRIBUTES"]));
                       sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
                       icout = icout0 + 1;
                       sheet.GetRow(iRow).CreateCell(icout).SetCellValue(UsExcelDBNull(rowx["F_COURSEATTR"]));
                       sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;


                       qianyuK = UsExcelDBNull(rowx["F_COURSEATTRIBUTES"]);

                       qianyuK = qianyuK.Replace("学位课", "");
                       if (string.IsNullOrEmpty(qianyuK))
                       {
                           qianyuK = UsExcelDBNull(rowx["F_COURSEATTR"]);
                       }
                       sCell3 = UsExcelDBNull(rowx["F_COURSERESULT"]);

                       if (string.IsNullOrEmpty(sCell3))
                       {
                           sCell3 = "0";
                       }
                       fNum2 += Convert.ToDouble(sCell3);

                       icout = icout0 + 2;
                       sheet.GetRow(iRow).CreateCell(icout).SetCellValue(qianyuK);
                       sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
                       icout = icout0 + 3;
                       sheet.GetRow(iRow).CreateCell(icout).SetCellValue(sCell3);
                       sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
                       sCell = Convert.ToDouble(rowx["F_FINALSCORE"].ToString()).ToString("#0.00");
                       sCell2 = rowx["F_BREAKGRADE"].ToString() == "1" ? "是" : "";                      

                       if (sCell2 == "是")
                       {
                           sCell2 = rowx["F_BREAKRESULT"].ToString();
                       }
                       icout = icout0 + 4;
                       sheet.GetRow(iRow).CreateCell(icout).SetCellValue(sCell);
                       sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
                       icout = icout0 + 5;
                       sheet.GetRow(iRow).CreateCell(icout).SetCellValue(sCell2);
                       sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;


                       if (iDataS % icoutx == 0)
                       {
                           icout0 = icout0 + 6;
                           iRow = 3;
                       }
                   }
               }

               string sCellF, sCellFVal;

               // Practice values come from the first dPractice row whose F_STUDENTNAME equals the
               // student's F_CLASSNAME; with no match both become "0".
               DataRow[] darrxx = dPractice.Select("F_STUDENTNAME = '" + stuclass + "'");

               if (darrxx.Length > 0)
               {
                   sCellFVal = darrxx[0]["F_PRACTICENEXT"].ToString();
                   sCellF = darrxx[0]["F_PRACTICE"].ToString();
               }
               else
               {
                   sCellF = "0";
                   sCellFVal = "0";
               }

               // The practice heading and its credit line go right after the last data line of the
               // current group without advancing iDataS or checking the wrap; they are the two
               // lines counted by the extra 2 in ileng.
               iRow += 1;

               icout = icout0;
               sheet.GetRow(iRow).CreateCell(icout).SetCellValue("实践环节");
               sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
               icout = icout0 + 5;
               for (int j = icout0 + 1; j <= icout; j++)
               {
                   sheet.GetRow(iRow).CreateCell(j);
                   sheet.GetRow(iRow).GetCell(j).CellStyle = style1left;
               }
                UsExcelSetCellMerge(sheet, iRow, iRow, icout0, icout0 + 5);//合并


                iRow += 1;

               icout = icout0;
               sheet.GetRow(iRow).CreateCell(icout).SetCellValue("1/2价值学分累积");
               sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
               icout = icout0 + 1;
               sheet.GetRow(iRow).CreateCell(icout).SetCellValue("");
               sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
               icout = icout0 + 2;
               sheet.GetRow(iRow).CreateCell(icout).SetCellValue("");
               sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
               icout = icout0 + 3;
               sheet.GetRow(iRow).CreateCell(icout).SetCellValue(sCellFVal);
               sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
               // F_PRACTICENEXT appears in the credit column and enters the totals as fNum4, so it
               // must parse as a number.
               fNum4=Convert.ToDouble(sCellFVal);
               icout = icout0 + 4;
               sheet.GetRow(iRow).CreateCell(icout).SetCellValue(sCellF);
               sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
               icout = icout0 + 5;
               sheet.GetRow(iRow).CreateCell(icout).SetCellValue("");
               sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;


                // The summary row sits just below the grid at row icoutx + 4, e.g. row 29 when
                // icoutx is 25, whichever group the data ended in.
                iRow = icoutx + 3;
               iRow ++;
               sheet.CreateRow(iRow);
               sheet.GetRow(iRow).Height = 500;

               icout = 0;

               sCell = "总学分：{0}，考试:{1}，考查:{2}，价值:{3}";
               // With fNum3 above zero, the five-slot text gets the sum of all four totals, then
               // fNum, fNum3, fNum2 and fNum4; otherwise the shorter text gets fNum + fNum2 +
               // fNum4 followed by those three, e.g. 20, 5 and 2 give "总学分：27，考试:20，考查:5，价值:2".
               if (fNum3 > 0)
               {
                    sCell = "总学分：{0}，考试:{1}，考查:{2}，已修:{3}，价值:{4}";
                   sCell = string.Format(sCell, fNum + fNum2 + fNum4 + fNum3, fNum, fNum3, fNum2, fNum4);
               }
               else
               {
                   sCell = string.Format(sCell, fNum + fNum2 + fNum4, fNum, fNum2, fNum4);
               }

               sheet.GetRow(iRow).CreateCell(icout).SetCellValue(sCell);
               sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;
               icout = 11;
               for (int j = 1; j <= icout; j++)
               {
                   sheet.GetRow(iRow).CreateCell(j);
                   sheet.GetRow(iRow).GetCell(j).CellStyle = style1left;
               }
                UsExcelSetCellMerge(sheet, iRow, iRow, 0, icout);//合并

               icout = 12;
               // sSchoolZ fills the right part of the summary row, merged over columns 12 to 17.
               sheet.GetRow(iRow).CreateCell(icout).SetCellValue(sSchoolZ);
               sheet.GetRow(iRow).GetCell(icout).CellStyle = style1left;

               icout = 17;
               for (int j = 13; j <= icout; j++)
               {
                   sheet.GetRow(iRow).CreateCell(j);
                   sheet.GetRow(iRow).GetCell(j).CellStyle = style1left;
               }
                UsExcelSetCellMerge(sheet, iRow, iRow, 12, icout);//合并

               // Asks Excel to recalculate any formulas when the file is opened.
               sheet.ForceFormulaRecalculation = true;

               // File.Create creates or truncates the file, and the whole workbook built so far is
               // written on each pass, so after the last student the file holds every sheet.
               FileStream fs = File.Create(strBaseDir);
               excl.Write(fs);
               fs.Close();



           }
           // Runs once after all sheets are built, sending the file at strBaseDir under the name
           // sShowName.
           if (uExcel.bExcelToClient)
           {UsExportExcelOut(strBaseDir, uExcel.sShowName);}



            return iResult;
       }
   }
}
