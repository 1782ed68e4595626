/*
 * Builds a class attendance register as an .xls workbook with NPOI, saves it under the web
 * application and can then pass it to the client. UsExcelDataTableTRAttendance first writes
 * defaults back into the caller's UsExcelSet. It then loads a template workbook if one exists and
 * lays out the sheet in this order: optional title rows, a two-row header with four fixed columns
 * and one column per lesson, and one row per student from uExcel.dt. When stype is "A", a second
 * pass writes each lesson's date into the header and each student's mark from dtAttendanceDetail,
 * walking students in the same order as the first pass. One row counter, iRow, is shared by all
 * steps, so their order decides where each block lands, and the code needs a live HttpContext to
 * map paths.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using System.Runtime.CompilerServices;
using Us.FrameWork;
/// <summary>     
/// 要使用需添加NPOI项目dll
/// 操作Excel帮助类(支持导出及导入操作)
/// 注意:使用【class.method】或【工作表名称.字段名称】来标识Excel名称列
/// </summary>
namespace Us.FrameWork
{
    public partial class UsExcel
    {
        #region 绘制表格 新 +UsExcelDataTableTRAttendance(ref UsExcelSet uExcel, DataTable dtAttendance, DataTable dtAttendanceDetail, string stype, string sSkyDepartCourseID, string sSkyCID,string sCourseName)
        /// <summary>
        /// DataTable数据导出Excel组件新方法TR
        ///     应用于上课登记表。2016.1.24.
        /// </summary>
        /// <param name="uExcel">Excel属性类</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UsExcelDataTableTRAttendance(ref UsExcelSet uExcel, DataTable dtAttendance, DataTable dtAttendanceDetail, string stype, string sSkyDepartCourseID, string sSkyCID, string sCourseName)
        #region 方法内容
        {
            //定义默认值
            int iOutPut = 0;
            // sPath holds the virtual save path at first and the physical path after MapPath; the
            // file write and the client export both use the physical form.
            string sPath;
            //1.设置导出参数
            {
                //1.1设置表名
                if (string.IsNullOrEmpty(uExcel.sSheet))
                {
                    // This default is replaced inside the sheet loop, which always names the sheet
                    // after the course.
                    uExcel.sSheet = "Sheet1";
                }
                //1.2设置默认保存路径
                sPath = uExcel.sSavePath;
                if (string.IsNullOrEmpty(uExcel.sSavePath))
                {
                    // The default name is stamped to the second, so two exports in the same second
                    // get the same path, and the later File.Create truncates the earlier file.
                    sPath = "/Temp/Export/" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
                    // The generated path is written back through the ref parameter, so the caller
                    // learns which virtual path was used.
                    uExcel.sSavePath = sPath;
                }
                // MapPath resolves against the current request; outside a request
                // HttpContext.Current is null and this line throws.
                sPath = System.Web.HttpContext.Current.Server.MapPath(sPath);
                //1.3设置文件名称
                if (string.IsNullOrEmpty(uExcel.sShowName))
                {
                    // The download name is chosen on its own and need not match the file name in
                    // sPath.
                    uExcel.sShowName = "报表表_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
                }
            }
            //1.4检查路径的文件夹是否存在，没有则新建
            {
                string sDirectory = Path.GetDirectoryName(sPath);
                // CreateDirectory creates every missing folder in the chain, not only the last
                // one.
                if (!System.IO.Directory.Exists(sDirectory))
                {
                    System.IO.Directory.CreateDirectory(sDirectory);
                }
            }
            //2.读取模版
            IWorkbook oWb;
            ISheet oSheet;
            bool bReadTemplate = false;
            // The template is looked up at a fixed path under the application root; when it is
            // absent, the workbook is built from scratch.
            string sExcelTemplatePath = System.Web.HttpContext.Current.Server.MapPath("~/UsFiles/Template/Excel/TRAttendance.xls");
            FileStream fileTemplate;
            if (File.Exists(sExcelTemplatePath))
            {
                //获取Excel文档
                fileTemplate = new FileStream(sExcelTemplatePath, FileMode.Open, FileAccess.ReadWrite);
                oWb = new HSSFWorkbook(fileTemplate);
                // The workbook is built from the stream inside the constructor, so the template
                // file can be closed before the sheet is added.
                fileTemplate.Close();
                // The template's first sheet is dropped, and this needs at least one sheet in it.
                // Any other template sheets stay, and the new sheet is added after them.
                oWb.RemoveSheetAt(0);
                // The flag makes the sheet setup below skip margins, print setup, the page header
                // and repeating rows.
                bReadTemplate = true;
            }
            else
            {
                // Without a template, all page setup comes from the block that runs when
                // bReadTemplate is false.
                oWb = new HSSFWorkbook();
            }
            // The loop runs exactly once; iSheet only feeds the sheet name, giving "1 班级："
            // followed by the course name.
            for (int iSheet = 0; iSheet < 1; iSheet++)
            {
                //2.默认单个工作表
                {
                    uExcel.sSheet = (iSheet + 1).ToString() + " 班级：" + sCourseName;
                    oSheet = oWb.CreateSheet(uExcel.sSheet);
                }
                //3.设置表格数据
                //设置行的位置
                int iRow = -1;
                //单元格样式
                ICellStyle styleCell = oWb.CreateCellStyle();
                // styleCell is applied to every header and data cell: centred, thin border on all
                // four sides, wrapped text, 10 pt 宋体.
                styleCell.Alignment = HorizontalAlignment.Center;
                styleCell.VerticalAlignment = VerticalAlignment.Center;
                styleCell.BorderBottom = BorderStyle.Thin;
                styleCell.BorderLeft = BorderStyle.Thin;
                styleCell.BorderRight = BorderStyle.Thin;
                styleCell.BorderTop = BorderStyle.Thin;
                styleCell.WrapText = true;
                IFont fontCell = oWb.CreateFont();
                fontCell.FontHeightInPoints = 10;
                fontCell.FontName = "宋体";
                styleCell.SetFont(fontCell);
                //标题样式
                ICellStyle styleTitle = oWb.CreateCellStyle();
                // styleTitle has no borders and a 20 pt font and is used only for the main title
                // row.
                styleTitle.Alignment = HorizontalAlignment.Center;
                styleTitle.VerticalAlignment = VerticalAlignment.Distributed;
                styleTitle.BorderBottom = BorderStyle.None;
                styleTitle.BorderLeft = BorderStyle.None;
                styleTitle.BorderRight = BorderStyle.None;
                styleTitle.BorderTop = BorderStyle.None;
                styleTitle.WrapText = true;
                IFont fontTitle = oWb.CreateFont();
                fontTitle.FontHeightInPoints = 20;
                fontTitle.FontName = "宋体";
                styleTitle.SetFont(fontTitle);
                //标题2样式
                ICellStyle styleTitle2 = oWb.CreateCellStyle();
                // styleTitle2 matches styleTitle but uses a 10 pt font, for the subtitle row.
                styleTitle2.Alignment = HorizontalAlignment.Center;
                styleTitle2.VerticalAlignment = VerticalAlignment.Distributed;
                styleTitle2.BorderBottom = BorderStyle.None;
                styleTitle2.BorderLeft = BorderStyle.None;
                styleTitle2.BorderRight = BorderStyle.None;
                styleTitle2.BorderTop = BorderStyle.None;
                styleTitle2.WrapText = true;
                IFont fontTitle2 = oWb.CreateFont();
                fontTitle2.FontHeightInPoints = 10;
                fontTitle2.FontName = "宋体";
                styleTitle2.SetFont(fontTitle2);
                if (!bReadTemplate)
                {
                    ///设置页边距
                    oSheet.SetMargin(MarginType.LeftMargin, 0.4);
                    // NPOI margins are given in inches: 0.4 left and right, 0.6 top and bottom,
                    // and 1.14 for the header.
                    oSheet.SetMargin(MarginType.RightMargin, 0.4);
                    oSheet.SetMargin(MarginType.TopMargin, 0.6);
                    oSheet.SetMargin(MarginType.BottomMargin, 0.6);
                    oSheet.SetMargin(MarginType.HeaderMargin, 1.14);

                    ///打印设置:打印方向的内容
                    oSheet.PrintSetup.Copies = 1; //打印份数
                    // Orientation follows the caller's Landscape flag; every other print setting
                    // here is fixed.
                    oSheet.PrintSetup.Landscape = uExcel.Landscape; //设置打印方向
                    // Paper size code 9 is A4 in Excel's paper-size numbering.
                    oSheet.PrintSetup.PaperSize = 9;          //A4纸9:报表打印(Legal)                
                    // With FitToPage off, the FitHeight and FitWidth values are stored but
                    // printing follows Scale 100.
                    oSheet.FitToPage = false;//设置是否自适应页面
                    oSheet.PrintSetup.FitHeight = 1; //页高
                    oSheet.PrintSetup.FitWidth = 1;//页宽
                    oSheet.PrintSetup.Scale = 100;//打印缩放比例

                    ///打印设置:Excel打印页的页眉内容,但不能设置样式
                    oSheet.Header.Right = "第 &P 页 / 共 &N 页";
                    ///重复行标题
                    oSheet.RepeatingRows = new CellRangeAddress(0, 3, 0, int.MaxValue);
                }
                //Excel标题
                string[] vStrExcelTitleKeys = uExcel.sExcelTitleKey.Split("$".ToCharArray());
                string[] vStrExcelValueKeys = uExcel.sExcelValueKey.Split("$".ToCharArray());
                //列 对应的课程数
                int iValueNum = 12;
                // iValueNum is the number of lesson columns. It is at least 12 and grows to the
                // attendance row count only for stype "A". For example, 15 attendance rows give
                // lesson columns 4–18, and any other stype always gets 12 blank lesson columns.
                if (stype == "A")
                {
                    if (iValueNum < dtAttendance.Rows.Count)
                    {
                        iValueNum = dtAttendance.Rows.Count;
                    }
                }
                #region 标题1
                //标题
                if (!string.IsNullOrEmpty(uExcel.sTitle))
                {
                    // Each optional title takes the next row, so iRow is -1, 0 or 1 when the
                    // header starts.
                    iRow++;
                    oSheet.CreateRow(iRow);
                    // Row height is in twentieths of a point: 28 * 25 = 700, which is 35 points,
                    // and the 400 used elsewhere is 20 points.
                    oSheet.GetRow(iRow).Height = 28 * 25;
                    HSSFCell hCell1 = (HSSFCell)oSheet.GetRow(iRow).CreateCell(0);
                    hCell1.SetCellValue(uExcel.sTitle);
                    hCell1.CellStyle = styleTitle;
                    // The span 0 to iValueNum + 3 covers the four fixed columns and every lesson
                    // column; with iValueNum 12 it is columns 0–15.
                    UsExcelSetCellMerge(oSheet, iRow, iRow, 0, iValueNum + 3);
                }
                #endregion
                #region 标题2
                //标题2
                if (!string.IsNullOrEmpty(uExcel.sTitleSub))
                {
                    iRow++;
                    oSheet.CreateRow(iRow);
                    oSheet.GetRow(iRow).Height = 400;
                    HSSFCell hCell = (HSSFCell)oSheet.GetRow(iRow).CreateCell(0);
                    hCell.SetCellValue(uExcel.sTitleSub);
                    hCell.CellStyle = styleTitle2;
                    UsExcelSetCellMerge(oSheet, iRow, iRow, 0, iValueNum + 3);
                }
                #endregion
                #region 表头
                // The two header rows land at rows 2 and 3 only when both title and subtitle are
                // set. Step 4 starts students right after them, step 5 writes into them, and
                // RepeatingRows repeats rows 0–3 on every page.
                int vStrExcelTitleKeyPos = 0;
                //表头                                
                iRow++;
                // iHeadRow marks the first header row. The student rows and the stype "A" pass
                // both work out their rows from it rather than carrying iRow forward.
                int iHeadRow = iRow;
                oSheet.CreateRow(iRow);
                oSheet.GetRow(iRow).Height = 400;
                // The second header row is created now so the vertical merges, and later the
                // lesson dates, have cells to land in.
                oSheet.CreateRow(iRow + 1);
                oSheet.GetRow(iRow + 1).Height = 400;
                vStrExcelTitleKeyPos = 0;
                {
                    //标题 - 第1行                    
                    //组
                    vStrExcelTitleKeyPos = 0;
                    oSheet.GetRow(iRow).CreateCell(vStrExcelTitleKeyPos).SetCellValue("列");
                    oSheet.GetRow(iRow).GetCell(vStrExcelTitleKeyPos).CellStyle = styleCell;
                    // Blank styled cells in the second header row give the lower half of each
                    // merged header the same borders as the upper half.
                    oSheet.GetRow(iRow + 1).CreateCell(vStrExcelTitleKeyPos).SetCellValue("");
                    oSheet.GetRow(iRow + 1).GetCell(vStrExcelTitleKeyPos).CellStyle = styleCell;
                    UsExcelSetCellMerge(oSheet, iRow, iRow + 1, vStrExcelTitleKeyPos, vStrExcelTitleKeyPos);
                    //课程
                    vStrExcelTitleKeyPos = 1;
                    oSheet.GetRow(iRow).CreateCell(vStrExcelTitleKeyPos).SetCellValue("课程");
                    oSheet.GetRow(iRow).GetCell(vStrExcelTitleKeyPos).CellStyle = styleCell;
                    oSheet.GetRow(iRow + 1).CreateCell(vStrExcelTitleKeyPos).SetCellValue("");
                    oSheet.GetRow(iRow + 1).GetCell(vStrExcelTitleKeyPos).CellStyle = styleCell;
                    UsExcelSetCellMerge(oSheet, iRow, iRow + 1, vStrExcelTitleKeyPos, vStrExcelTitleKeyPos);

                    //姓名
                    vStrExcelTitleKeyPos = 2;
                    oSheet.GetRow(iRow).CreateCell(vStrExcelTitleKeyPos).SetCellValue("姓名");
                    oSheet.GetRow(iRow).GetCell(vStrExcelTitleKeyPos).CellStyle = styleCell;
                    oSheet.GetRow(iRow + 1).CreateCell(vStrExcelTitleKeyPos).SetCellValue("");
                    oSheet.GetRow(iRow + 1).GetCell(vStrExcelTitleKeyPos).CellStyle = styleCell;
                    UsExcelSetCellMerge(oSheet, iRow, iRow + 1, vStrExcelTitleKeyPos, vStrExcelTitleKeyPos);
                    //性别
                    vStrExcelTitleKeyPos = 3;
                    oSheet.GetRow(iRow).CreateCell(vStrExcelTitleKeyPos).SetCellValue("性别");
                    oSheet.GetRow(iRow).GetCell(vStrExcelTitleKeyPos).CellStyle = styleCell;
                    oSheet.GetRow(iRow + 1).CreateCell(vStrExcelTitleKeyPos).SetCellValue("");
                    oSheet.GetRow(iRow + 1).GetCell(vStrExcelTitleKeyPos).CellStyle = styleCell;
                    UsExcelSetCellMerge(oSheet, iRow, iRow + 1, vStrExcelTitleKeyPos, vStrExcelTitleKeyPos);

                    //动态表头
                    for (int iValueNumPos = 0; iValueNumPos < iValueNum; iValueNumPos++)
                    {
                        // Lesson n goes to column n + 3, labelled 第n次课; its second header cell
                        // stays blank unless the stype "A" pass writes a date there.
                        vStrExcelTitleKeyPos = iValueNumPos + 4;
                        oSheet.GetRow(iRow).CreateCell(vStrExcelTitleKeyPos).SetCellValue("第" + (iValueNumPos + 1).ToString() + "次课");
                        oSheet.GetRow(iRow).GetCell(vStrExcelTitleKeyPos).CellStyle = styleCell;
                        oSheet.GetRow(iRow + 1).CreateCell(vStrExcelTitleKeyPos).SetCellValue("");
                        oSheet.GetRow(iRow + 1).GetCell(vStrExcelTitleKeyPos).CellStyle = styleCell;
                    }
                }
                #endregion
                //设置列宽
                for (int iTitleKeyNum = 0; iTitleKeyNum <= (iValueNum + 4); iTitleKeyNum++)
                {
                    // Width units are 1/256 of a character: 36 * 62 = 2232, about 8.7 characters.
                    // Columns 0, 1 and 3 are resized right after this loop, so the loop must run
                    // first or it would undo those widths.
                    oSheet.SetColumnWidth(iTitleKeyNum, 36 * 62);
                }
                //重置第一列
                oSheet.SetColumnWidth(0, 1464);
                //重置第二列
                oSheet.SetColumnWidth(1, 3256);
                //性别
                oSheet.SetColumnWidth(3, 1720);

                //4.遍历DataTable,添加数据
                //获取所有学生

                DataRow[] drSkyDepartCourseIDs = uExcel.dt.Select("fcDepartCourseID=" + sSkyCID + " and fSkyT3_Value<=1072864");
                // Student rows start at iHeadRow + 2, because iRow is set to the second header row
                // and raised before each student. iCellPos is used only by the stype "A" pass.
                int iCellPos = 0;
                //行数
                iRow = iHeadRow + 1;
                string sCourseIDSky = "";

                // The student Select also drops rows whose fSkyT3_Value is above 1072864, and the
                // detail lookup in step 5 applies the same bound.
                int vStrExcelValueKeyPos = 0;
                // Students are the rows of uExcel.dt whose fcDepartCourseID equals sSkyCID.
                // sSkyCID goes into the filter unquoted, so it must be a numeric literal. Students
                // fill sheet rows from the one after the header onward in Select order, and row iR
                // shows the number iR + 1.
                for (int iR = 0; iR < drSkyDepartCourseIDs.Length; iR++)
                {
                    // Step 5 reads these rows back with GetRow and GetCell without creating
                    // anything. So each student row and all iValueNum lesson cells must exist
                    // before that pass runs.
                    iRow++;
                    oSheet.CreateRow(iRow);
                    oSheet.GetRow(iRow).Height = 400;
                    //遍历每一个属性

                    sCourseIDSky = drSkyDepartCourseIDs[iR]["fcSkyDepartCourseID"].ToString();
                    vStrExcelValueKeyPos = 0;
                    // Column 0, under the header 列, holds the 1-based serial number of the
                    // student.
                    oSheet.GetRow(iRow).CreateCell(vStrExcelValueKeyPos).SetCellValue(((iR + 1)).ToString());
                    oSheet.GetRow(iRow).GetCell(vStrExcelValueKeyPos).CellStyle = styleCell;

                    vStrExcelValueKeyPos = 1;
                    // Column 1 shows the student's fcSkyDepartCourseID, and step 5 uses the same
                    // value to find that student's detail rows.
                    oSheet.GetRow(iRow).CreateCell(vStrExcelValueKeyPos).SetCellValue(sCourseIDSky);
                    oSheet.GetRow(iRow).GetCell(vStrExcelValueKeyPos).CellStyle = styleCell;

                    vStrExcelValueKeyPos = 2;
                    oSheet.GetRow(iRow).CreateCell(vStrExcelValueKeyPos).SetCellValue(drSkyDepartCourseIDs[iR]["fUserName"].ToString());
                    oSheet.GetRow(iRow).GetCell(vStrExcelValueKeyPos).CellStyle = styleCell;

                    vStrExcelValueKeyPos = 3;
                    // Column 3 shows the raw fSkyT3_Value of the student row as text.
                    oSheet.GetRow(iRow).CreateCell(vStrExcelValueKeyPos).SetCellValue(drSkyDepartCourseIDs[iR]["fSkyT3_Value"].ToString());
                    oSheet.GetRow(iRow).GetCell(vStrExcelValueKeyPos).CellStyle = styleCell;


                    for (int iValueNumPos = 0; iValueNumPos < iValueNum; iValueNumPos++)
                    {
                        vStrExcelValueKeyPos = iValueNumPos + 4;
                        // Empty styled cells keep borders on lessons with no mark and give step 5
                        // existing cells to overwrite.
                        oSheet.GetRow(iRow).CreateCell(vStrExcelValueKeyPos).SetCellValue("");
                        oSheet.GetRow(iRow).GetCell(vStrExcelValueKeyPos).CellStyle = styleCell;
                    }

                }
                //5.输出数据
                if (stype == "A")
                {
                    string sName = "";
                    //考勤表
                    for (int i = 0; i < dtAttendance.Rows.Count; i++)
                    {
                        // Each attendance row is one lesson, numbered in the table's row order.
                        // Because iValueNum was raised to at least the row count, column i + 4
                        // always exists here.
                        DataRow dr = dtAttendance.Rows[i];
                        //获取当次课的日期
                        iRow = iHeadRow - 1;
                        // Lesson i goes to column i + 4, matching the header and the cells created
                        // in step 4. Its date goes to the second header row as "MM月dd日", and dAttendDate must
                        // parse as a date or Convert.ToDateTime throws.
                        iCellPos = i + 4;
                        string sDateSplit = Convert.ToDateTime(dr["dAttendDate"].ToString()).ToString("MM月dd日");
                        sName = dr["fc_User_NickName"].ToString();
                        iRow++;
                        // The label rewritten here is the same 第n次课 text the header loop already
                        // placed in this column.
                        oSheet.GetRow(iRow).GetCell(iCellPos).SetCellValue("第" + (i + 1).ToString() + "次课");
                        //表头日期
                        iRow++;
                        oSheet.GetRow(iRow).GetCell(iCellPos).SetCellValue(sDateSplit);
                        //内容开始
                        //遍历每一个属性                        
                        for (int iD = 0; iD < drSkyDepartCourseIDs.Length; iD++)
                        {
                            // Students are walked in the same order as in step 4, so row iD after
                            // the header belongs to the same student.
                            iRow++;
                            sCourseIDSky = drSkyDepartCourseIDs[iD]["fcSkyDepartCourseID"].ToString();
                            string sResult = "";
                            // The filter is rebuilt for every student and lesson, so Select scans
                            // the detail table lessons × students times. Apostrophes in the date
                            // text are doubled so they cannot end the quoted literal. The two IDs
                            // go in unquoted and so must be numeric.
                            DataRow[] drDepartCourseDetails = dtAttendanceDetail.Select("fcSkyDepartCourseID=" + sSkyDepartCourseID +
                                                                                         " and dAttendDate='" + dr["dAttendDate"].ToString().Replace("'", "''") +
                                                                                         "' and fcSkyDepartCourseID=" + sCourseIDSky + " and fSkyT3_Value<=1072864");
                            if (drDepartCourseDetails.Length > 0)
                            {
                                // Only the first matching detail row counts, in the order Select
                                // returns them; extra matches for the same date are ignored.
                                sResult = drDepartCourseDetails[0]["fSkyT1_Value"].ToString();
                            }
                            else
                            {
                                sResult = "";
                            }
                            // A student with no matching detail row gets an empty string, which
                            // leaves the placeholder cell blank.
                            oSheet.GetRow(iRow).GetCell(iCellPos).SetCellValue(sResult);
                        }
                    }
                }
                //强行更新值
                oSheet.ForceFormulaRecalculation = true;
                // File.Create truncates any existing file at sPath, and the workbook is written
                // and closed before the client export runs.
                FileStream file = File.Create(sPath);
                oWb.Write(file);
                //关闭
                file.Close();
            }// for (int iSheet = 0; iSheet < 1; iSheet++)
            //6.导出到客户端
            if (uExcel.bExcelToClient == true)
            {
                // The physical path and download name are passed on only after the file has been
                // fully written and closed.
                UsExportExcelOut(sPath, uExcel.sShowName);
            }
            // iOutPut is never changed, so a completed call returns 0, and failures show up as
            // exceptions instead.
            return iOutPut;
        }
        #endregion
        #endregion        

    }
}
