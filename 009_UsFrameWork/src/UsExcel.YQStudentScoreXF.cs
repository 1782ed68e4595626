/*
 * Builds an .xls score report with one sheet for each row of uExcel.dt, covering the courses in
 * DCourse and the students in dStudent whose CO_TPID matches that row's CO_ID. Each sheet gets
 * optional title rows, an info line, a two-row header, and per-course score and class-rank columns
 * read from dScore, followed by per-course summary rows. Each student's total, average and dense
 * rank are computed by writing them back into the student DataRows, so those rows are changed in
 * place and the output depends on their starting values. The whole workbook is rewritten to the
 * mapped save path after every sheet, and is then optionally sent to the client.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Drawing;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

using NPOI;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.HPSF;



namespace Us.FrameWork
{
    public partial class UsExcel
    {
        /// <summary>
        /// The return value is 0 whenever the method returns. Defaults for sSheet, sSavePath and
        /// sShowName are written back through the ref parameter. The method needs
        /// HttpContext.Current for MapPath. Student rows must have the columns CO_TPID, CO_ID,
        /// CO_Inro, a numeric 成绩/百分 and a 年级排名 whose text is "0.00", because both are read and
        /// overwritten below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UsExcelDataTableYQStudentScoreXF(ref UsExcelSet uExcel, DataTable dStudent, DataTable DCourse, DataTable dScore)
        {
            int iRet = 0;
            string sXP = uExcel.sSavePath;
            int rowIndex = -1;

            // This default only lasts until the loop, where each sheet replaces it with its own
            // numbered name.
            if (string.IsNullOrEmpty(uExcel.sSheet))
            {
                uExcel.sSheet = "sheet1";
            }
            sXP = uExcel.sSavePath;
            // With no save path, a virtual path under /Excel/下载/ is used, stamped to the
            // millisecond, and stored back so the caller can find the file.
            if (string.IsNullOrEmpty(uExcel.sSavePath))
            {
                sXP = "/Excel/下载/" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss-fff") + ".xls";
                uExcel.sSavePath = sXP;

            }
            // From here on sXP is the physical path used for writing, while uExcel.sSavePath keeps
            // the virtual form.
            sXP = HttpContext.Current.Server.MapPath(sXP);
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                uExcel.sShowName = "下载_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss-fff") + ".xls";
            }


            // The folder is created first so that File.Create at the end of each sheet does not
            // fail on a missing directory.
            string path = Path.GetDirectoryName(sXP);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            IWorkbook workbook;
            ISheet sheet;
            bool bModel = false;
            // When the template exists, the workbook is loaded from it and its first sheet is
            // removed, so only sheets created here are added after anything else the template
            // holds.
            string sModel = HttpContext.Current.Server.MapPath("/excel/excel/空模板.xls");
            if (File.Exists(sModel))
            {
                FileStream rs = new FileStream(sModel, FileMode.Open, FileAccess.ReadWrite);
                workbook = new HSSFWorkbook(rs);
                workbook.RemoveSheetAt(0);
                bModel = false;

            }
            else
            {
                workbook = new HSSFWorkbook();
            }

            string sColumsHeadKey = "学号,姓名,班级,学号姓名,班级学号姓名,打印时间";
            // The default list above is replaced, so sExcelValueKey names the dScore column that
            // every score is read from.
            sColumsHeadKey = uExcel.sExcelValueKey;
            string sPrintTime = DateTime.Now.ToString("成绩详细 MM-dd HH:mm");
            string sCourseTile = "";
            // Each row of uExcel.dt becomes one sheet. Its CO_ID selects the matching courses and
            // students, and its other fields feed the info line.
            for (int i = 0; i < uExcel.dt.Rows.Count; i++)
            {
                DataRow drRP = uExcel.dt.Rows[i];
                string sCOID = drRP["CO_ID"].ToString();
                string sCOName = drRP["CO_Name"].ToString();
                string sCOInfo = drRP["CO_Inro"].ToString();
                string sCOFZ = drRP["CO_FZ"].ToString();
                string sCOSZ = drRP["CO_SZ"].ToString();
                // Sheet names are the 1-based position followed by CO_Name, e.g. the second row
                // named Math gives "2.Math".
                uExcel.sSheet = (i + 1).ToString() + "." + sCOName;
                sheet = workbook.CreateSheet(uExcel.sSheet);
                rowIndex = -1;
                // All styles and fonts are rebuilt for every sheet. Apart from the two title
                // styles they use 11-point 宋体 with thin borders, and cellStyle9Bold adds a solid
                // grey fill that marks failing scores.
                ICellStyle cellStyle10Bold = workbook.CreateCellStyle();
                cellStyle10Bold.Alignment = HorizontalAlignment.Center;
                cellStyle10Bold.VerticalAlignment = VerticalAlignment.Distributed;
                cellStyle10Bold.BorderBottom = BorderStyle.Thin;
                cellStyle10Bold.BorderLeft = BorderStyle.Thin;
                cellStyle10Bold.BorderRight = BorderStyle.Thin;
                cellStyle10Bold.BorderTop = BorderStyle.Thin;
                cellStyle10Bold.WrapText = true;
                IFont font1 = workbook.CreateFont();
                font1.FontHeightInPoints = 11;
                font1.FontName = "宋体";
                cellStyle10Bold.SetFont(font1);

                ICellStyle cellStyle = workbook.CreateCellStyle();
                cellStyle.Alignment = HorizontalAlignment.Center;
                cellStyle.VerticalAlignment = VerticalAlignment.Center;
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;
                cellStyle.WrapText = true;
                IFont font2 = workbook.CreateFont();
                font2.FontHeightInPoints = 11;
                font2.FontName = "宋体";
                cellStyle.SetFont(font2);
                ICellStyle cellStyle9Bold = workbook.CreateCellStyle();
                cellStyle9Bold.Alignment = HorizontalAlignment.Center;
                cellStyle9Bold.VerticalAlignment = VerticalAlignment.Center;
                cellStyle9Bold.BorderBottom = BorderStyle.Thin;
                cellStyle9Bold.BorderLeft = BorderStyle.Thin;
                cellStyle9Bold.BorderRight = BorderStyle.Thin;
                cellStyle9Bold.BorderTop = BorderStyle.Thin;
                cellStyle9Bold.WrapText = true;
                cellStyle9Bold.FillForegroundColor = HSSFColor.Grey50Percent.Index;
                cellStyle9Bold.FillPattern = FillPattern.SolidForeground;

                IFont font3 = workbook.CreateFont();
                font3.FontHeightInPoints = 11;
                font3.FontName = "宋体";
                cellStyle9Bold.SetFont(font3);

                ICellStyle cellStyleNumb = workbook.CreateCellStyle();
                // The 0.00 number format is set on cellStyle, so every cell that uses cellStyle
                // shows two decimals.
                cellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");

                ICellStyle cellStyle12Bold = workbook.CreateCellStyle();
                cellStyle12Bold.Alignment = HorizontalAlignment.Left;
                cellStyle12Bold.VerticalAlignment = VerticalAlignment.Center;
                cellStyle12Bold.BorderBottom = BorderStyle.Thin;
                cellStyle12Bold.BorderLeft = BorderStyle.Thin;
                cellStyle12Bold.BorderRight = BorderStyle.Thin;
                cellStyle12Bold.BorderTop = BorderStyle.Thin;
                cellStyle12Bold.WrapText = true;
                IFont font4 = workbook.CreateFont();
                font4.FontHeightInPoints = 11;
                font4.FontName = "宋体";
                cellStyle12Bold.SetFont(font4);
                ICellStyle cellStyleTitle = workbook.CreateCellStyle();
                cellStyleTitle.Alignment = HorizontalAlignment.Center;
                cellStyleTitle.VerticalAlignment = VerticalAlignment.Distributed;
                cellStyleTitle.BorderBottom = BorderStyle.Thin;
                cellStyleTitle.BorderLeft = BorderStyle.Thin;
                cellStyleTitle.BorderRight = BorderStyle.Thin;
                cellStyleTitle.BorderTop = BorderStyle.Thin;
                cellStyleTitle.WrapText = true;
                IFont fontTitle = workbook.CreateFont();
                fontTitle.FontHeightInPoints = 11;
                fontTitle.Color = HSSFColor.Black.Index;
                fontTitle.FontName = "宋体";
                fontTitle.Boldweight = (Int16)FontBoldWeight.Bold;
                cellStyleTitle.SetFont(fontTitle);

                ICellStyle cellStyleTitleOne = workbook.CreateCellStyle();
                cellStyleTitleOne.Alignment = HorizontalAlignment.Center;
                cellStyleTitleOne.VerticalAlignment = VerticalAlignment.Distributed;
                cellStyleTitleOne.BorderBottom = BorderStyle.None;
                cellStyleTitleOne.BorderLeft = BorderStyle.None;
                cellStyleTitleOne.BorderRight = BorderStyle.None;
                cellStyleTitleOne.BorderTop = BorderStyle.None;
                cellStyleTitleOne.WrapText = true;
                IFont fontTitleOne = workbook.CreateFont();
                fontTitleOne.FontHeightInPoints = 20;
                fontTitleOne.FontName = "隶书";
                cellStyleTitleOne.SetFont(fontTitleOne);

                ICellStyle cellStyleTitleTwo = workbook.CreateCellStyle();
                cellStyleTitleTwo.Alignment = HorizontalAlignment.Center;
                cellStyleTitleTwo.VerticalAlignment = VerticalAlignment.Distributed;
                cellStyleTitleTwo.BorderBottom = BorderStyle.None;
                cellStyleTitleTwo.BorderLeft = BorderStyle.None;
                cellStyleTitleTwo.BorderRight = BorderStyle.None;
                cellStyleTitleTwo.BorderTop = BorderStyle.None;
                cellStyleTitleTwo.WrapText = true;
                IFont fontTitleTwo = workbook.CreateFont();
                fontTitleTwo.FontHeightInPoints = 11;
                fontTitleTwo.FontName = "隶书";
                cellStyleTitleTwo.SetFont(fontTitleTwo);

                ICellStyle cellStyleTitleSub = workbook.CreateCellStyle();
                cellStyleTitleSub.Alignment = HorizontalAlignment.Left;
                cellStyleTitleSub.VerticalAlignment = VerticalAlignment.Distributed;
                cellStyleTitleSub.BorderBottom = BorderStyle.None;
                cellStyleTitleSub.BorderLeft = BorderStyle.None;
                cellStyleTitleSub.BorderRight = BorderStyle.None;
                cellStyleTitleSub.BorderTop = BorderStyle.None;
                cellStyleTitleSub.WrapText = true;
                IFont fontTitleSub = workbook.CreateFont();
                fontTitleSub.FontHeightInPoints = 11;
                fontTitleSub.FontName = "宋体";
                cellStyleTitleSub.SetFont(fontTitleSub);

                sheet.PrintSetup.Landscape = uExcel.Landscape;
                // bModel is false after both branches above, so this print setup runs for each
                // sheet.
                if (!bModel)
                {
                    sheet.SetMargin(MarginType.LeftMargin, 0.2);
                    sheet.SetMargin(MarginType.RightMargin, 0.2);
                    sheet.SetMargin(MarginType.TopMargin, 0.6);
                    sheet.SetMargin(MarginType.BottomMargin, 0.3);
                    sheet.PrintSetup.Copies = 4;
                    sheet.PrintSetup.Landscape = uExcel.Landscape;
                    sheet.PrintSetup.PaperSize = 9;
                    sheet.PrintSetup.LeftToRight = true;
                    sheet.FitToPage = false;
                    sheet.PrintSetup.FitHeight = 1;
                    sheet.PrintSetup.FitWidth = 1;
                    if (uExcel.iReapterRow != 0)
                    {
                        // When iReapterRow is set, rows 0 through iReapterRow repeat at the top of
                        // every printed page.
                        sheet.RepeatingRows = new CellRangeAddress(0, uExcel.iReapterRow, 0, int.MaxValue);
                    }
                }

                // Layout arithmetic: with 3 courses, iRowCount is 3*2+6 = 12 columns. Columns 2–7
                // hold the three course pairs, and iRowSZ = 8 starts the four trailing columns at
                // 8–11. The titles merge across columns 0–11.
                int iCSCount = 6;
                int iWeight1820 = 1820;
                // Single quotes are doubled so that an id containing a quote cannot break the
                // DataTable filter expression.
                DataRow[] drSC = DCourse.Select("CO_TPID = '" + sCOID.Replace("'", "''") + "'");
                int iColumCount = drSC.Length;
                int iRowCount = iColumCount * 2 + iCSCount;
                int iRowSZ = iRowCount - 4;
                // Each title and subtitle row is added only when its text is set, and spans the
                // full computed width.
                if (!string.IsNullOrEmpty(uExcel.sTitle))
                {
                    rowIndex++;
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 600;
                    sheet.GetRow(rowIndex).CreateCell(0).SetCellValue(uExcel.sTitle);
                    sheet.GetRow(rowIndex).GetCell(0).CellStyle = cellStyleTitleOne;
                    UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, iRowCount - 1);
                }
                if (!string.IsNullOrEmpty(uExcel.sTitleSub))
                {
                    rowIndex++;
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 400;
                    sheet.GetRow(rowIndex).CreateCell(0).SetCellValue(uExcel.sTitleSub);
                    sheet.GetRow(rowIndex).GetCell(0).CellStyle = cellStyleTitleTwo;
                    UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, iRowCount - 1);
                }


                // The info line always follows the titles. It combines the uExcel.dt row's CO_SZ,
                // CO_FZ, CO_Name and CO_Inro with the print-time text.
                string sTitleText = "年级：" + sCOSZ + "  考试名称：" + sCOFZ + "  考试类型：" + sCOName + "  统计学科：" + sCOInfo + "  说明信息：" + sPrintTime;
                rowIndex++;
                sheet.CreateRow(rowIndex);
                sheet.GetRow(rowIndex).Height = 400;
                sheet.GetRow(rowIndex).CreateCell(0).SetCellValue(sTitleText);
                sheet.GetRow(rowIndex).GetCell(0).CellStyle = cellStyleTitleSub;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, iRowCount - 1);

                DataRow[] drStudent = dStudent.Select("CO_TPID = '" + sCOID.Replace("'", "''") + "'");
                int iStudentCount = drStudent.Length;
                int j = 0;
                // The header always starts at row 3 and student data at row 5, whatever number of
                // title rows came before.
                rowIndex = 3;
                sheet.CreateRow(rowIndex);
                sheet.GetRow(rowIndex).Height = 800;
                sheet.CreateRow(rowIndex + 1);
                sheet.GetRow(rowIndex + 1).Height = 400;
                j = 0;
                sheet.GetRow(rowIndex).CreateCell(j).SetCellValue("序号");
                // Widths are in 1/256 of a character: 1024 is 4 characters, 3328 is 13, and 1820
                // is about 7.
                sheet.SetColumnWidth(j, 1024);
                sheet.GetRow(rowIndex).GetCell(j).CellStyle = cellStyle;
                sheet.GetRow(rowIndex + 1).CreateCell(j).SetCellValue("");
                sheet.GetRow(rowIndex + 1).GetCell(j).CellStyle = cellStyle;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, j, j);

                j = 1;
                string sUserInfo = "班级    姓名";
                sheet.GetRow(rowIndex).CreateCell(j).SetCellValue(sUserInfo);
                sheet.SetColumnWidth(j, 3328);
                sheet.GetRow(rowIndex).GetCell(j).CellStyle = cellStyle12Bold;
                sheet.GetRow(rowIndex + 1).CreateCell(j).SetCellValue("");
                sheet.GetRow(rowIndex + 1).GetCell(j).CellStyle = cellStyle12Bold;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, j, j);

                // Two solid line shapes are anchored inside the merged column-1 header cell across
                // rows 3–4, next to the 班级 姓名 text. HSSF anchor offsets run 0–1023 across a cell
                // and 0–255 down it.
                HSSFPatriarch patriarch = (HSSFPatriarch)sheet.CreateDrawingPatriarch();
                HSSFClientAnchor anchor1 = new HSSFClientAnchor(300, 0, 1023, 255, 1, 3, 1, 3);
                var simpleShape = patriarch.CreateSimpleShape(anchor1);
                simpleShape.ShapeType = 20;
                simpleShape.LineStyle = NPOI.SS.UserModel.LineStyle.Solid;
                simpleShape.LineWidth = 12700;
                HSSFClientAnchor anchor = new HSSFClientAnchor(0, 225, 1023, 255, 1, 3, 1, 4);
                var simpleShape2 = patriarch.CreateSimpleShape(anchor);
                simpleShape2.ShapeType = 20;
                simpleShape2.LineStyle = NPOI.SS.UserModel.LineStyle.Solid;
                simpleShape2.LineWidth = 12700;


                // The four trailing header cells start at iRowSZ and span both header rows. The
                // data loop below fills only the first three of them for each student.
                j = iRowSZ;
                sheet.GetRow(rowIndex).CreateCell(j).SetCellValue("成绩/百分");
                sheet.SetColumnWidth(j, iWeight1820);
                sheet.GetRow(rowIndex).GetCell(j).CellStyle = cellStyle;
                sheet.GetRow(rowIndex + 1).CreateCell(j).SetCellValue("");
                sheet.GetRow(rowIndex + 1).GetCell(j).CellStyle = cellStyle;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, j, j);
                j = iRowSZ + 1;
                sheet.GetRow(rowIndex).CreateCell(j).SetCellValue("班级排名");
                sheet.SetColumnWidth(j, iWeight1820);
                sheet.GetRow(rowIndex).GetCell(j).CellStyle = cellStyle;
                sheet.GetRow(rowIndex + 1).CreateCell(j).SetCellValue("");
                sheet.GetRow(rowIndex + 1).GetCell(j).CellStyle = cellStyle;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, j, j);
                j = iRowSZ + 2;
                sheet.GetRow(rowIndex).CreateCell(j).SetCellValue("年级排名");
                sheet.SetColumnWidth(j, iWeight1820);
                sheet.GetRow(rowIndex).GetCell(j).CellStyle = cellStyle;
                sheet.GetRow(rowIndex + 1).CreateCell(j).SetCellValue("");
                sheet.GetRow(rowIndex + 1).GetCell(j).CellStyle = cellStyle;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, j, j);
                j = iRowSZ + 3;
                sheet.GetRow(rowIndex).CreateCell(j).SetCellValue("总分");
                sheet.SetColumnWidth(j, iWeight1820);
                sheet.GetRow(rowIndex).GetCell(j).CellStyle = cellStyle;
                sheet.GetRow(rowIndex + 1).CreateCell(j).SetCellValue("");
                sheet.GetRow(rowIndex + 1).GetCell(j).CellStyle = cellStyle;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, j, j);

                rowIndex = 4;
                // Student rows start at row 5, each with a 1-based serial number in column 0 and
                // the student's CO_Inro in column 1.
                for (int jj = 0; jj < drStudent.Length; jj++)
                {
                    rowIndex++;
                    DataRow dr01 = drStudent[jj];
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 400;
                    j = 0;
                    sheet.GetRow(rowIndex).CreateCell(j).SetCellValue((jj + 1).ToString());
                    sheet.GetRow(rowIndex).GetCell(j).CellStyle = cellStyle;
                    j = 1;
                    sheet.GetRow(rowIndex).CreateCell(j).SetCellValue(dr01["CO_Inro"].ToString());
                    sheet.GetRow(rowIndex).GetCell(j).CellStyle = cellStyle;
                }

                // The three summary rows sit directly below the last student. Their labels are
                // merged over columns 0–1, and each course fills its own score column on them.
                rowIndex = iStudentCount + 5;
                sheet.CreateRow(rowIndex);
                sheet.GetRow(rowIndex).Height = 400;
                sheet.GetRow(rowIndex).CreateCell(0).SetCellValue("班级排名");
                sheet.GetRow(rowIndex).GetCell(0).CellStyle = cellStyle;
                sheet.GetRow(rowIndex).CreateCell(1).CellStyle = cellStyle;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, 1);

                rowIndex = iStudentCount + 6;
                sheet.CreateRow(rowIndex);
                sheet.GetRow(rowIndex).Height = 400;
                sheet.GetRow(rowIndex).CreateCell(0).SetCellValue("及格");
                sheet.GetRow(rowIndex).GetCell(0).CellStyle = cellStyle;
                sheet.GetRow(rowIndex).CreateCell(1).CellStyle = cellStyle;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, 1);
                rowIndex = iStudentCount + 7;
                sheet.CreateRow(rowIndex);
                sheet.GetRow(rowIndex).Height = 400;
                sheet.GetRow(rowIndex).CreateCell(0).SetCellValue("优及率");
                sheet.GetRow(rowIndex).GetCell(0).CellStyle = cellStyle;
                sheet.GetRow(rowIndex).CreateCell(1).CellStyle = cellStyle;
                UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, 1);
                // The border range covers row 4 through iStudentCount+7 and columns 2 to
                // iRowCount-1. With 40 students that is rows 4–47.
                UsExcelSetCellBorder(sheet, cellStyle, 4, 8 + iStudentCount - 1, 2, iRowCount - 1);
                rowIndex = 3;
                double dJE1 = 0.00;
                int iSumYXCount00 = 0;
                int iSumJGCount00 = 0;
                // A score of 60 or more counts as a pass and 85 or more as excellent.
                int iJGFZ = 60;
                int iYXFZ = 85;
                for (int i1 = 0; i1 < drSC.Length; i1++)
                {
                    DataRow dr1 = drSC[i1];
                    sCourseTile = dr1["CO_Name"].ToString();

                    string sCOID1 = dr1["CO_ID"].ToString();
                    // Each course takes a column pair starting at 2+2*i1, so the third course uses
                    // columns 6 and 7.
                    j = 2 + i1 * 2;
                    // The merged course header shows the course's CO_ID. CO_Name is instead used
                    // as a column name when searching dScore.
                    sheet.GetRow(rowIndex).CreateCell(j).SetCellValue(sCOID1);
                    sheet.SetColumnWidth(j, iWeight1820);
                    sheet.GetRow(rowIndex).GetCell(j).CellStyle = cellStyle;
                    sheet.GetRow(rowIndex).CreateCell(j + 1).SetCellValue("");
                    sheet.SetColumnWidth(j + 1, iWeight1820);
                    sheet.GetRow(rowIndex).GetCell(j + 1).CellStyle = cellStyle;
                    UsExcelSetCellMerge(sheet, rowIndex, rowIndex, j, j + 1);
                    sheet.GetRow(rowIndex + 1).CreateCell(j).SetCellValue("成绩/百分");
                    sheet.GetRow(rowIndex + 1).GetCell(j).CellStyle = cellStyle;
                    sheet.GetRow(rowIndex + 1).CreateCell(j + 1).SetCellValue("班级排名");
                    sheet.GetRow(rowIndex + 1).GetCell(j + 1).CellStyle = cellStyle;

                    dJE1 = 0.00;
                    iSumYXCount00 = 0;
                    iSumJGCount00 = 0;
                    string sUserId = "";
                    string sCJ = "";
                    for (int i2 = 0; i2 < iStudentCount; i2++)
                    {
                        sUserId = drStudent[i2]["CO_ID"].ToString();
                        // The filter uses the course name unbracketed as a dScore column and
                        // matches rows whose value ends with the student id. Only the first match
                        // is read.
                        DataRow[] dr02 = dScore.Select("" + sCourseTile + " like '%" + sUserId.Replace("'", "''") + "'");
                        if (dr02.Length > 0)
                        {
                            sCJ = dr02[0][sColumsHeadKey].ToString();
                        }
                        else
                        {
                            // A student with no matching score row is scored as 0, which counts as
                            // a fail.
                            sCJ = "0.00";
                        }
                        double dCJ = Convert.ToDouble(sCJ);
                        sheet.GetRow(5 + i2).CreateCell(j).SetCellValue(dCJ);
                        // A class rank from CO_RankClass is written only for passing scores. A
                        // score of 60 or more cannot come from the 0.00 fallback, so dr02 always
                        // has a row here.
                        if (dCJ >= 60.00)
                        {
                            sheet.GetRow(5 + i2).GetCell(j).CellStyle = cellStyle;
                            sheet.GetRow(5 + i2).CreateCell(j + 1).SetCellValue(dr02[0]["CO_RankClass"].ToString());
                            sheet.GetRow(5 + i2).GetCell(j + 1).CellStyle = cellStyle;
                        }
                        else
                        {//不及格
                            sheet.GetRow(5 + i2).GetCell(j).CellStyle = cellStyle9Bold;
                        }
                        // This sets DataFormat on the shared style object itself, not on the cell,
                        // so every cell using cellStyle or cellStyle9Bold shows two decimals.
                        sheet.GetRow(5 + i2).GetCell(j).CellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");
                        // Each course's score is added into the student row's 成绩/百分 field, which
                        // must start as a number such as 0. After the course loop it holds the
                        // student's total across all courses on this sheet.
                        drStudent[i2]["成绩/百分"] = Convert.ToDouble(drStudent[i2]["成绩/百分"]) + dCJ;//总分
                        if (dCJ >= iJGFZ)
                        {
                            iSumJGCount00++;
                        }
                        if (dCJ >= iYXFZ)
                        {
                            iSumYXCount00++;
                        }
                        dJE1 += dCJ;
                    }
                    double dSumYQL = 0.0;
                    double dSumYXL = 0.0;
                    double dSumJGL = 0.0;
                    // With no students the mean and rates stay 0. For scores 90, 70 and 50 the
                    // mean is 70.00, the pass rate is "66.67%" and the excellent rate is "33.33%".
                    if (iStudentCount > 0)
                    {
                        dSumYQL = (dJE1 * 1) / iStudentCount;
                        dSumYXL = (iSumYXCount00 * 1.0) / iStudentCount;
                        dSumJGL = (iSumJGCount00 * 1.0) / iStudentCount;
                    }
                    // Summary rows below the students hold the average at iStudentCount+5, the
                    // pass rate at +6 and the excellent rate at +7, all written as text. For
                    // example, 2 of 40 students at 85 or more gives "5.00%".
                    sheet.GetRow(5 + iStudentCount).CreateCell(j).SetCellValue(dSumYQL.ToString("0.00"));
                    sheet.GetRow(5 + iStudentCount).GetCell(j).CellStyle = cellStyle;
                    sheet.GetRow(5 + iStudentCount + 1).CreateCell(j).SetCellValue(dSumJGL.ToString("0.00%"));
                    sheet.GetRow(5 + iStudentCount + 1).GetCell(j).CellStyle = cellStyle;
                    sheet.GetRow(5 + iStudentCount + 2).CreateCell(j).SetCellValue(dSumYXL.ToString("0.00%"));
                    sheet.GetRow(5 + iStudentCount + 2).GetCell(j).CellStyle = cellStyle;
                }
                // Each pass picks the highest total among rows whose 年级排名 still reads "0.00" and
                // gives it the counter i3. Because i3 is stepped back on a total equal to the
                // previous one, totals 250, 250, 240 rank 1, 1, 2. Among equal totals, the earlier
                // row is ranked first.
                int i3 = 0;
                double dcpl = -100.00;
                double dep3 = -100.00;
                int ii11 = 0;
                for (int jj = 0; jj < drStudent.Length; jj++)
                {
                    dep3 = -100.00;
                    ii11 = 0;
                    i3++;
                    for (int jjj = 0; jjj < drStudent.Length; jjj++)
                    {
                        DataRow dr31 = drStudent[jjj];
                        // Totals must be above -100 to be picked. Once a row gets an integer rank
                        // its text is no longer "0.00", so it drops out of later passes.
                        if (dep3 < Convert.ToDouble(dr31["成绩/百分"]) && dr31["年级排名"].ToString() == "0.00")
                        {
                            dep3 = Convert.ToDouble(dr31["成绩/百分"]);
                            ii11 = jjj;
                        }
                    }
                    // A tie with the previously ranked total cancels this pass's increment, so the
                    // tied student shares the same rank.
                    if (Convert.ToDouble(drStudent[ii11]["成绩/百分"]) == dcpl)
                    {
                        i3--;
                    }
                    dcpl = Convert.ToDouble(drStudent[ii11]["成绩/百分"]);
                    drStudent[ii11]["年级排名"] = i3;
                }
                // Results go to the same rows the student loop created, starting at row 5 and in
                // drStudent order.
                rowIndex = 4;
                for (int jj = 0; jj < drStudent.Length; jj++)
                {
                    rowIndex++;
                    DataRow dr01 = drStudent[jj];
                    // The cell is fetched with GetCell rather than created, so it must already
                    // exist by this point, or the call fails.
                    sheet.GetRow(rowIndex).GetCell(iRowSZ).SetCellValue(Convert.ToDouble(dr01["成绩/百分"]));
                    sheet.GetRow(rowIndex).GetCell(iRowSZ).CellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");
                    if (iColumCount != 0)
                    {
                        // The average is the total divided by the number of courses, e.g. 255 over
                        // 3 gives "85.00". It is stored as text in the 班级排名 field and converted
                        // back to a number on the next line. With no courses, the field keeps its
                        // earlier value.
                        dr01["班级排名"] = (Convert.ToDouble(dr01["成绩/百分"]) / iColumCount).ToString("0.00");
                    }
                    sheet.GetRow(rowIndex).GetCell(iRowSZ + 1).SetCellValue(Convert.ToDouble(dr01["班级排名"]));
                    sheet.GetRow(rowIndex).GetCell(iRowSZ + 1).CellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");
                    // The computed rank goes into the third trailing column. The fourth trailing
                    // column keeps only its header.
                    sheet.GetRow(rowIndex).GetCell(iRowSZ + 2).SetCellValue(Convert.ToDouble(dr01["年级排名"]));
                }
                sheet.ForceFormulaRecalculation = true;
                // The file is rewritten after every sheet, so the last write holds all sheets.
                // When uExcel.dt has no rows, nothing is saved here.
                FileStream fs = File.Create(sXP);
                workbook.Write(fs);
                fs.Close();
            }

            // When requested, the saved physical path and the display name are passed to
            // UsExportExcelOut.
            if (uExcel.bExcelToClient)
            {
                UsExportExcelOut(sXP, uExcel.sShowName);
            }
            return iRet;
        }
    }
}
