/*
 * Builds an HSSF (.xls) workbook with NPOI, holding one score sheet for each row of the course
 * table, and saves it to a path mapped through the current HTTP request. The single method first
 * settles the save path, display name and sheet name in the caller's settings object. It then
 * opens the template workbook if one exists, or else starts an empty one. For each course it draws
 * a title and header block, lays the course's students out in two side-by-side halves of one grid,
 * pads the grid to a fixed height, and adds summary counts and a course note below. When the
 * settings ask for it, the finished file goes to UsExportExcelOut.
 */
namespace Us.FrameWork {
    using NPOI.HSSF.UserModel;
    using NPOI.HSSF.Util;
    using NPOI.SS.UserModel;
    using NPOI.SS.Util;
    using NPOI.Util;
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Web;

    public partial class UsExcel {
        /// <summary>
        /// Fills one sheet per DCourse row, takes that course's students from dStudent and their
        /// scores from dScore, and saves the workbook. uExcel is passed by ref, and sSheet,
        /// sShowName and, when empty, sSavePath are written back, so the caller sees the generated
        /// save path in unmapped form and the last sheet's name. sCourseInfo is the same note text
        /// on every sheet. Every path is mapped through HttpContext.Current, so the method must run
        /// inside an ASP.NET request. It returns 0 whenever it returns, and errors from NPOI, file
        /// I/O or number parsing propagate as exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UsExcelDataTableStudentScoreWLClass(ref UsExcelSet uExcel, DataTable dStudent, DataTable DCourse, DataTable dScore, string sCourseInfo) {
            int iResult = 0;
            // Starts at -1 so each optional header row is reached by incrementing first, which
            // puts the title on row 0.
            int rowIndex = -1;
            if (string.IsNullOrEmpty(uExcel.sSheet)) {
                // This default name survives only when DCourse has no rows, because each course
                // overwrites sSheet below.
                uExcel.sSheet = ResourceContainer.StringLookup.GetString(0x3a4e);
            }
            string sSavePath = uExcel.sSavePath;
            // When the caller gave no path, a name is built from a prefix, the current time in a
            // fixed format and a suffix. It is stored back into uExcel so the caller can find the
            // file later.
            if (string.IsNullOrEmpty(uExcel.sSavePath)) {
                sSavePath = ResourceContainer.StringLookup.GetString(0x3a5e) + DateTime.Now.ToString(ResourceContainer.StringLookup.GetString(0x3a9a)) + ResourceContainer.StringLookup.GetString(0x3ac4);
                uExcel.sSavePath = sSavePath;
            }
            // From here on the local sSavePath is the physical server path, while uExcel.sSavePath
            // keeps the virtual form.
            sSavePath = HttpContext.Current.Server.MapPath(sSavePath);
            if (string.IsNullOrEmpty(uExcel.sShowName)) {
                // The display name uses the same timestamp format as the generated save path, but
                // it reads DateTime.Now separately, so the two stamps can differ if the clock
                // moves between the calls.
                uExcel.sShowName = ResourceContainer.StringLookup.GetString(0x3ad0) + DateTime.Now.ToString(ResourceContainer.StringLookup.GetString(0x3a9a)) + ResourceContainer.StringLookup.GetString(0x3ac4);
            }
            string directoryName = Path.GetDirectoryName(sSavePath);
            // Directory.CreateDirectory builds every missing folder along the path, so a deep save
            // path works on first use.
            if (!Directory.Exists(directoryName)) {
                Directory.CreateDirectory(directoryName);
            }
            bool bTemplate = false;
            IWorkbook workbook;
            // When the template exists, its sheet 0 is dropped and new sheets are added to that
            // workbook. bTemplate then records the template case, which turns off the page setup for
            // every sheet.
            string sTemplatePath = HttpContext.Current.Server.MapPath(ResourceContainer.StringLookup.GetString(0x3adc));
            if (File.Exists(sTemplatePath)) {
                // The template is opened read-write and parsed as an HSSF workbook.
                // RemoveSheetAt(0) needs the template to contain at least one sheet. Any further
                // template sheets stay in front of the sheets created below.
                FileStream stream = new FileStream(sTemplatePath, FileMode.Open, FileAccess.ReadWrite);
                workbook = new HSSFWorkbook(stream);
                workbook.RemoveSheetAt(0);
                bTemplate = true;
            } else {
                // Without a template, the workbook starts empty and every new sheet receives the
                // page setup further down.
                workbook = new HSSFWorkbook();
            }
            // str6 holds the course key used to match dScore rows, both for each student's score
            // and for the summary counts.
            string str6 = "";
            // One sheet is made per course row, in table order. With no course rows, no sheet is
            // created and no file is written.
            for (int i = 0; i < DCourse.Rows.Count; i++) {
                DataRow drCourse = DCourse.Rows[i];
                str6 = drCourse[ResourceContainer.StringLookup.GetString(0x4910)].ToString();
                // str3 is the key that picks this course's students out of dStudent.
                string str3 = drCourse[ResourceContainer.StringLookup.GetString(0x484a)].ToString();
                // str is the text placed in the middle group of the info row.
                string str = drCourse[ResourceContainer.StringLookup.GetString(0x3dd2)].ToString();
                string itemCodeT = drCourse[ResourceContainer.StringLookup.GetString(0x5230)].ToString();
                string name = drCourse[ResourceContainer.StringLookup.GetString(0x3d1a)].ToString();
                // The 1-based position prefix keeps sheet names distinct when two courses share a
                // name. For the second course, the name is "2", a separator and the course name.
                uExcel.sSheet = (i + 1).ToString() + ResourceContainer.StringLookup.GetString(0x3b34) + name;
                ISheet sheet = workbook.CreateSheet(uExcel.sSheet);
                // Reset for each sheet so that every course's header rows start again at row 0.
                rowIndex = -1;
                // Styles and fonts are created afresh for each course, so the workbook gains eight
                // cell styles and six fonts per sheet.
                ICellStyle cellStyle = workbook.CreateCellStyle();
                cellStyle.Alignment = HorizontalAlignment.Center;
                cellStyle.VerticalAlignment = VerticalAlignment.Distributed;
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderTop = BorderStyle.Thin;
                cellStyle.WrapText = true;
                IFont font = workbook.CreateFont();
                font.FontHeightInPoints = 10;
                font.FontName = ResourceContainer.StringLookup.GetString(0x3b3a);
                cellStyle.SetFont(font);
                // style3 is the bordered, centred 10-point style used for all header labels, grid
                // cells and summary cells.
                ICellStyle style3 = workbook.CreateCellStyle();
                style3.Alignment = HorizontalAlignment.Center;
                style3.VerticalAlignment = VerticalAlignment.Center;
                style3.BorderBottom = BorderStyle.Thin;
                style3.BorderLeft = BorderStyle.Thin;
                style3.BorderRight = BorderStyle.Thin;
                style3.BorderTop = BorderStyle.Thin;
                style3.WrapText = true;
                IFont font2 = workbook.CreateFont();
                font2.FontHeightInPoints = 10;
                font2.FontName = ResourceContainer.StringLookup.GetString(0x3b3a);
                style3.SetFont(font2);
                ICellStyle style4 = workbook.CreateCellStyle();
                // style5 has no borders and aligns left. It formats the course note at the bottom
                // and shares font2 with style3.
                ICellStyle style5 = workbook.CreateCellStyle();
                style5.Alignment = HorizontalAlignment.Left;
                style5.VerticalAlignment = VerticalAlignment.Center;
                style5.WrapText = true;
                style5.SetFont(font2);
                // style6 is style3 with a red font. It marks third-column scores that are shown as
                // raw text or with a suffix.
                ICellStyle style6 = workbook.CreateCellStyle();
                style6.Alignment = HorizontalAlignment.Center;
                style6.VerticalAlignment = VerticalAlignment.Center;
                style6.BorderBottom = BorderStyle.Thin;
                style6.BorderLeft = BorderStyle.Thin;
                style6.BorderRight = BorderStyle.Thin;
                style6.BorderTop = BorderStyle.Thin;
                style6.WrapText = true;
                IFont font3 = workbook.CreateFont();
                font3.FontHeightInPoints = 10;
                font3.Color = HSSFColor.Red.Index;
                font3.FontName = ResourceContainer.StringLookup.GetString(0x3b3a);
                style6.SetFont(font3);
                ICellStyle style7 = workbook.CreateCellStyle();
                style7.Alignment = HorizontalAlignment.Center;
                style7.VerticalAlignment = VerticalAlignment.Distributed;
                style7.BorderBottom = BorderStyle.Thin;
                style7.BorderLeft = BorderStyle.Thin;
                style7.BorderRight = BorderStyle.Thin;
                style7.BorderTop = BorderStyle.Thin;
                style7.WrapText = true;
                IFont font4 = workbook.CreateFont();
                font4.FontHeightInPoints = 10;
                font4.Color = HSSFColor.Black.Index;
                font4.FontName = ResourceContainer.StringLookup.GetString(0x3b3a);
                font4.Boldweight = 700;
                style7.SetFont(font4);
                // style8 is the borderless 20-point style for the title row.
                ICellStyle style8 = workbook.CreateCellStyle();
                style8.Alignment = HorizontalAlignment.Center;
                style8.VerticalAlignment = VerticalAlignment.Distributed;
                style8.BorderBottom = BorderStyle.None;
                style8.BorderLeft = BorderStyle.None;
                style8.BorderRight = BorderStyle.None;
                style8.BorderTop = BorderStyle.None;
                style8.WrapText = true;
                IFont font5 = workbook.CreateFont();
                font5.FontHeightInPoints = 20;
                font5.FontName = ResourceContainer.StringLookup.GetString(0x3b3a);
                style8.SetFont(font5);
                // style9 is the borderless 10-point style for the info row under the title.
                ICellStyle style9 = workbook.CreateCellStyle();
                style9.Alignment = HorizontalAlignment.Center;
                style9.VerticalAlignment = VerticalAlignment.Distributed;
                style9.BorderBottom = BorderStyle.None;
                style9.BorderLeft = BorderStyle.None;
                style9.BorderRight = BorderStyle.None;
                style9.BorderTop = BorderStyle.None;
                style9.WrapText = true;
                IFont font6 = workbook.CreateFont();
                font6.FontHeightInPoints = 10;
                font6.FontName = ResourceContainer.StringLookup.GetString(0x3b3a);
                style9.SetFont(font6);
                // Page setup is applied only to fresh workbooks. Margins are in inches,
                // orientation comes from uExcel.Landscape, and the header text goes in the right
                // section of the printed page header.
                if (!bTemplate) {
                    sheet.SetMargin(MarginType.LeftMargin, 0.4);
                    sheet.SetMargin(MarginType.RightMargin, 0.4);
                    sheet.SetMargin(MarginType.TopMargin, 0.6);
                    sheet.SetMargin(MarginType.BottomMargin, 0.6);
                    sheet.SetMargin(MarginType.HeaderMargin, 1.14);
                    sheet.PrintSetup.Copies = 1;
                    sheet.PrintSetup.Landscape = uExcel.Landscape;
                    sheet.PrintSetup.PaperSize = 9;
                    sheet.FitToPage = false;
                    sheet.PrintSetup.FitHeight = 1;
                    sheet.PrintSetup.FitWidth = 1;
                    sheet.PrintSetup.Scale = 100;
                    sheet.Header.Right = ResourceContainer.StringLookup.GetString(0x3b42);
                    // Rows 0 to 4, the title and header block, repeat at the top of each printed
                    // page.
                    sheet.RepeatingRows = new CellRangeAddress(0, 4, 0, 0x7fffffff);
                }
                string[] strArray = uExcel.sExcelTitleKey.Split(ResourceContainer.StringLookup.GetString(0x1522).ToCharArray());
                string[] strArray2 = uExcel.sExcelValueKey.Split(ResourceContainer.StringLookup.GetString(0x1522).ToCharArray());
                DataRow[] rowArray = DCourse.Select(ResourceContainer.StringLookup.GetString(0x3b90) + str3 + ResourceContainer.StringLookup.GetString(0x36b6));
                int cellIndex;
                if (!string.IsNullOrEmpty(uExcel.sTitle)) {
                    // Row heights are in twips, so 700 is 35 points. The title sits in column 0
                    // and is merged across columns 0 to 10, the full width of the grid.
                    rowIndex++;
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 700;
                    sheet.GetRow(rowIndex).CreateCell(0).SetCellValue(uExcel.sTitle);
                    sheet.GetRow(rowIndex).GetCell(0).CellStyle = style8;
                    this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, 10);
                }
                // The info row and column header are drawn only when sTitleSub is set. Its own
                // text is never written; it only acts as the switch. The block takes four rows
                // after the title: three merged groups, then label and value pairs, then a two-row
                // column header.
                if (!string.IsNullOrEmpty(uExcel.sTitleSub)) {
                    rowIndex++;
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 400;
                    cellIndex = 0;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(drCourse[ResourceContainer.StringLookup.GetString(0x3fee)].ToString());
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style9;
                    cellIndex = 2;
                    // Columns 1 and 2 get empty cells in the same style before columns 0 to 2 are
                    // merged. The value stays in column 0.
                    for (int k = 1; k <= cellIndex; k++) {
                        sheet.GetRow(rowIndex).CreateCell(k);
                        sheet.GetRow(rowIndex).GetCell(k).CellStyle = style9;
                    }
                    this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 0, cellIndex);
                    cellIndex = 3;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(str);
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style9;
                    // The same pattern follows: columns 3 to 6 hold str, columns 7 to 9 hold
                    // another course field, and column 10 is left empty.
                    cellIndex = 6;
                    for (int k = 4; k <= cellIndex; k++) {
                        sheet.GetRow(rowIndex).CreateCell(k);
                        sheet.GetRow(rowIndex).GetCell(k).CellStyle = style9;
                    }
                    this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 3, cellIndex);
                    cellIndex = 7;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(drCourse[ResourceContainer.StringLookup.GetString(0x4e28)].ToString());
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style9;
                    cellIndex = 9;
                    for (int k = 8; k <= cellIndex; k++) {
                        sheet.GetRow(rowIndex).CreateCell(k);
                        sheet.GetRow(rowIndex).GetCell(k).CellStyle = style9;
                    }
                    this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 7, cellIndex);
                    cellIndex = 10;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex);
                    // Calling CreateCell again on the same column replaces the cell just made, so
                    // only this empty-valued cell remains.
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style9;
                    // Widths are in 1/256 of a character. All eleven columns get one width, then
                    // column 0 is widened and columns 5 and 6 are narrowed. These widths are set
                    // only when this block is drawn.
                    for (int k = 0; k <= 10; k++) {
                        sheet.SetColumnWidth(k, 0x8b8);
                    }
                    sheet.SetColumnWidth(0, 0xcb8);
                    sheet.SetColumnWidth(5, 0x6b8);
                    sheet.SetColumnWidth(6, 0x6b8);
                    // This row holds label and value pairs, with labels in columns 0, 3, 5, 7 and
                    // 9 and a value after each. The course name in column 1 is merged over column
                    // 2.
                    rowIndex++;
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 400;
                    cellIndex = 0;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x3cbe));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    cellIndex = 1;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(name);
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    cellIndex = 2;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 1, 2);
                    cellIndex = 3;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x5244));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    cellIndex = 4;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(this.UsExcelDBNull(drCourse[ResourceContainer.StringLookup.GetString(0x3f12)]));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    cellIndex = 5;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x3e70));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    cellIndex = 6;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(this.UsExcelDBNull(drCourse[ResourceContainer.StringLookup.GetString(0x5250)]));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    cellIndex = 7;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x5274));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    cellIndex = 8;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(this.UsExcelDBNull(drCourse[ResourceContainer.StringLookup.GetString(0x3d68)]));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    cellIndex = 9;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x5280));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    cellIndex = 10;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(drCourse[ResourceContainer.StringLookup.GetString(0x3bb4)].ToString());
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    // rowIndex stays on the upper of the two header rows, and rowIndex + 1 is the
                    // lower one. Vertically merged cells span both.
                    rowIndex++;
                    sheet.CreateRow(rowIndex);
                    sheet.GetRow(rowIndex).Height = 400;
                    sheet.CreateRow(rowIndex + 1);
                    sheet.GetRow(rowIndex + 1).Height = 400;
                    // Left half of the header, columns 0 to 4. Columns 0 and 1 span both rows,
                    // while columns 2 to 4 share one merged label on top with a separate sub-label
                    // under each.
                    cellIndex = 0;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x3b5c));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    sheet.GetRow(rowIndex + 1).CreateCell(cellIndex).SetCellValue("");
                    sheet.GetRow(rowIndex + 1).GetCell(cellIndex).CellStyle = style3;
                    this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, cellIndex, cellIndex);
                    cellIndex = 1;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x3b64));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    sheet.GetRow(rowIndex + 1).CreateCell(cellIndex).SetCellValue("");
                    sheet.GetRow(rowIndex + 1).GetCell(cellIndex).CellStyle = style3;
                    this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, cellIndex, cellIndex);
                    cellIndex = 2;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x40f4));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    sheet.GetRow(rowIndex + 1).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x528c));
                    sheet.GetRow(rowIndex + 1).GetCell(cellIndex).CellStyle = style3;
                    cellIndex = 3;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x40f4));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    sheet.GetRow(rowIndex + 1).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x5294));
                    sheet.GetRow(rowIndex + 1).GetCell(cellIndex).CellStyle = style3;
                    cellIndex = 4;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x40f4));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    sheet.GetRow(rowIndex + 1).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x529c));
                    sheet.GetRow(rowIndex + 1).GetCell(cellIndex).CellStyle = style3;
                    this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 2, 4);
                    // The right half repeats the left labels shifted by one extra column. Its
                    // first label spans columns 5 and 6 over both rows, column 7 spans both rows,
                    // and columns 8 to 10 mirror 2 to 4. This matches the grid, where each
                    // right-half key sits in a 5–6 merge.
                    cellIndex = 5;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x3b5c));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    sheet.GetRow(rowIndex + 1).CreateCell(cellIndex).SetCellValue("");
                    sheet.GetRow(rowIndex + 1).GetCell(cellIndex).CellStyle = style3;
                    cellIndex = 6;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    sheet.GetRow(rowIndex + 1).CreateCell(cellIndex).SetCellValue("");
                    sheet.GetRow(rowIndex + 1).GetCell(cellIndex).CellStyle = style3;
                    this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, 5, cellIndex);
                    cellIndex = 7;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x3b64));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    sheet.GetRow(rowIndex + 1).CreateCell(cellIndex).SetCellValue("");
                    sheet.GetRow(rowIndex + 1).GetCell(cellIndex).CellStyle = style3;
                    this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex + 1, cellIndex, cellIndex);
                    cellIndex = 8;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x40f4));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    sheet.GetRow(rowIndex + 1).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x528c));
                    sheet.GetRow(rowIndex + 1).GetCell(cellIndex).CellStyle = style3;
                    cellIndex = 9;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x40f4));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    sheet.GetRow(rowIndex + 1).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x5294));
                    sheet.GetRow(rowIndex + 1).GetCell(cellIndex).CellStyle = style3;
                    cellIndex = 10;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x40f4));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    sheet.GetRow(rowIndex + 1).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x529c));
                    sheet.GetRow(rowIndex + 1).GetCell(cellIndex).CellStyle = style3;
                    this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 8, 10);
                }
                // Students are chosen with the same key filter that matches DCourse and are placed
                // in the order Select returns them.
                DataRow[] drStudents = dStudent.Select(ResourceContainer.StringLookup.GetString(0x3b90) + str3 + ResourceContainer.StringLookup.GetString(0x36b6));
                cellIndex = 0;
                // The grid always starts on row 5, directly below the header block, whether or not
                // the title and header rows were drawn.
                rowIndex = 5;
                // s, str12 and str13 feed the three score columns. str14 can replace str13, and
                // str15 decides whether str13 gets a suffix.
                string cellValue = "";
                string s = "";
                string str12 = "";
                string str13 = "";
                string str14 = "";
                DataRow[] drScores;
                // iColOffset is the column offset of the current half: 0 for the left, 6 for the right.
                int iColOffset = 0;
                // iGridRows is the number of rows the grid needs. With 7 students it is 4: the left
                // half holds students 0 to 3 on rows 5 to 8, and the right half holds 4 to 6 on
                // rows 5 to 7.
                int iGridRows = (drStudents.Length + 1) / 2;
                for (int j = 0; j < drStudents.Length; j++) {
                    DataRow drStudent = drStudents[j];
                    // Only the left half creates rows; the right half writes into rows the left
                    // half already made. That works because the right half needs at most (n + 1) /
                    // 2 rows for n students.
                    if (iColOffset < 6) {
                        sheet.CreateRow(rowIndex);
                    }
                    // Every grid row is 400 twips, or 20 points, in both halves.
                    sheet.GetRow(rowIndex).Height = 400;
                    // cellValue is the student key. It is written into the grid and is also used
                    // to find that student's score row.
                    cellValue = drStudent[ResourceContainer.StringLookup.GetString(0x3ba4)].ToString();
                    cellIndex = iColOffset;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(cellValue);
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    // In the right half, the key is written to both column 5 and column 6, which
                    // are then merged to match the header. The name then goes to column 7 and the
                    // scores to columns 8 to 10.
                    if (iColOffset >= 6) {
                        cellIndex = iColOffset - 1;
                        sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(cellValue);
                        sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                        this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, cellIndex, cellIndex + 1);
                    }
                    cellIndex = iColOffset + 1;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(drStudent[ResourceContainer.StringLookup.GetString(0x3bb4)].ToString());
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    // Scores are looked up by course key plus student key. Only the first matching
                    // row is read.
                    drScores = dScore.Select(ResourceContainer.StringLookup.GetString(0x3c0a) + str6 + ResourceContainer.StringLookup.GetString(0x3c52) + cellValue + ResourceContainer.StringLookup.GetString(0x36b6));
                    // str15 defaults to the same placeholder as the missing scores, so a student
                    // without a score row follows the numeric path below.
                    string str15 = ResourceContainer.StringLookup.GetString(0x4188);
                    if (drScores.Length > 0) {
                        s = drScores[0][ResourceContainer.StringLookup.GetString(0x52a4)].ToString();
                        str12 = drScores[0][ResourceContainer.StringLookup.GetString(0x52ba)].ToString();
                        str13 = drScores[0][ResourceContainer.StringLookup.GetString(0x412c)].ToString();
                        str14 = drScores[0][ResourceContainer.StringLookup.GetString(0x52d0)].ToString();
                        // When str14 differs from the marker value, it replaces str13 and is later
                        // shown as raw text. Otherwise str13 keeps the value read from the row.
                        if (str14 != ResourceContainer.StringLookup.GetString(0x52f2)) {
                            str13 = str14;
                        }
                        str15 = drScores[0][ResourceContainer.StringLookup.GetString(0x51c8)].ToString();
                    } else {
                        s = ResourceContainer.StringLookup.GetString(0x4188);
                        str12 = ResourceContainer.StringLookup.GetString(0x4188);
                        str13 = ResourceContainer.StringLookup.GetString(0x4188);
                    }
                    cellIndex = iColOffset + 2;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(Convert.ToDouble(s).ToString(ResourceContainer.StringLookup.GetString(0x51ea)));
                    sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    sheet.GetRow(rowIndex).CreateCell(cellIndex + 1).SetCellValue(Convert.ToDouble(str12).ToString(ResourceContainer.StringLookup.GetString(0x51ea)));
                    sheet.GetRow(rowIndex).GetCell(cellIndex + 1).CellStyle = style3;
                    // The third column is written raw first. The CreateCell calls below replace
                    // this cell on the numeric path.
                    sheet.GetRow(rowIndex).CreateCell(cellIndex + 2).SetCellValue(str13);
                    // The numeric path runs when there is no score row or str14 equals the marker,
                    // and reformats str13 like the first two scores. If str15 also matches a flag
                    // value, the raw str13 plus a suffix is written instead, in red. Otherwise the
                    // raw str14 text stays in the cell, in red.
                    if (drScores.Length == 0 || str14 == ResourceContainer.StringLookup.GetString(0x52f2)) {
                        sheet.GetRow(rowIndex).CreateCell(cellIndex + 2).SetCellValue(Convert.ToDouble(str13).ToString(ResourceContainer.StringLookup.GetString(0x51ea)));
                        sheet.GetRow(rowIndex).GetCell(cellIndex + 2).CellStyle = style3;
                        if (str15 == ResourceContainer.StringLookup.GetString(0x397c)) {
                            sheet.GetRow(rowIndex).CreateCell(cellIndex + 2).SetCellValue(str13 + ResourceContainer.StringLookup.GetString(0x4182));
                            sheet.GetRow(rowIndex).GetCell(cellIndex + 2).CellStyle = style6;
                        }
                    } else {
                        sheet.GetRow(rowIndex).GetCell(cellIndex + 2).CellStyle = style6;
                    }
                    // After the last student of the left half, the next student goes to row 5 of
                    // the right half. With 6 students, iGridRows is 3, so the switch comes after
                    // the student at index 2.
                    if (j == (iGridRows - 1)) {
                        rowIndex = 5;
                        iColOffset = 6;
                    } else {
                        rowIndex++;
                    }
                }
                // With an odd count, the right half ends one row short and rowIndex points at that
                // last grid row. Its columns 5 to 10 get empty bordered cells, with 5 and 6
                // merged. With 5 students this is row 7; with 1 student it is row 5.
                if ((drStudents.Length % 2) == 1) {
                    for (int k = 5; k <= 10; k++) {
                        cellIndex = k;
                        sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                        sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                    }
                    this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 5, 6);
                }
                // The grid is padded to 25 rows, rows 5 to 29, so short courses print at a fixed
                // length. With no students all 25 rows are blank. At 49 or more students iGridRows is
                // at least 25 and no padding is added.
                int iMinRows = 0x19;
                if (iGridRows < iMinRows) {
                    // Padding starts on the first row after the grid. With 3 students, iGridRows
                    // is 2, so rows 7 to 29 are added, each with empty bordered cells and columns
                    // 5 and 6 merged.
                    for (int iRow = iGridRows; iRow < iMinRows; iRow++) {
                        rowIndex = iRow + 5;
                        sheet.CreateRow(rowIndex);
                        sheet.GetRow(rowIndex).Height = 400;
                        for (int k = 0; k <= 10; k++) {
                            cellIndex = k;
                            sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                            sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                        }
                        this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 5, 6);
                    }
                    // From here iGridRows is the grid height, so the summary rows follow directly
                    // below the last grid row.
                    iGridRows = iMinRows;
                }
                int num22 = 0;
                int num23 = 0;
                int num24 = 0;
                int num25 = 0;
                int num26 = 0;
                // Each count is the number of this course's dScore rows matching one further
                // filter appended to the course key.
                drScores = dScore.Select(ResourceContainer.StringLookup.GetString(0x3c0a) + str6 + ResourceContainer.StringLookup.GetString(0x52fa));
                num22 = drScores.Length;
                drScores = dScore.Select(ResourceContainer.StringLookup.GetString(0x3c0a) + str6 + ResourceContainer.StringLookup.GetString(0x5322));
                num23 = drScores.Length;
                drScores = dScore.Select(ResourceContainer.StringLookup.GetString(0x3c0a) + str6 + ResourceContainer.StringLookup.GetString(0x5372));
                num24 = drScores.Length;
                drScores = dScore.Select(ResourceContainer.StringLookup.GetString(0x3c0a) + str6 + ResourceContainer.StringLookup.GetString(0x53c2));
                num25 = drScores.Length;
                drScores = dScore.Select(ResourceContainer.StringLookup.GetString(0x3c0a) + str6 + ResourceContainer.StringLookup.GetString(0x5412));
                num26 = drScores.Length;
                // The first summary count is the student count minus the other four counts. For
                // example, 30 students with counts 3, 2, 1 and 0 give 24.
                num22 = (drStudents.Length - num23) - num24 - num25 - num26;
                // The summary starts on the row right after the grid, row 30 whenever padding was
                // applied. This first row holds three label and count pairs, and each count
                // carries a suffix and is merged over two columns.
                rowIndex = iGridRows + 5;
                sheet.CreateRow(rowIndex);
                sheet.GetRow(rowIndex).Height = 400;
                cellIndex = 0;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x5466));
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                cellIndex = 1;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(Convert.ToString(num22) + ResourceContainer.StringLookup.GetString(0x5476));
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                cellIndex = 2;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 1, 2);
                cellIndex = 3;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x547e));
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                cellIndex = 4;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 3, 4);
                cellIndex = 5;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(Convert.ToString(num23) + ResourceContainer.StringLookup.GetString(0x5476));
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                cellIndex = 6;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 5, 6);
                cellIndex = 7;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x5490));
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                cellIndex = 8;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 7, 8);
                cellIndex = 9;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(Convert.ToString(num24) + ResourceContainer.StringLookup.GetString(0x5476));
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                cellIndex = 10;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 9, 10);
                // The second summary row has two label and count pairs. Columns 9 and 10 stay
                // empty and are merged so the border runs to the last column.
                rowIndex = iGridRows + 6;
                sheet.CreateRow(rowIndex);
                sheet.GetRow(rowIndex).Height = 400;
                cellIndex = 0;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x54a2));
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                cellIndex = 1;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(Convert.ToString(num25) + ResourceContainer.StringLookup.GetString(0x5476));
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                cellIndex = 2;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 1, 2);
                cellIndex = 3;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x54b4));
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                cellIndex = 4;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 3, 4);
                cellIndex = 5;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(Convert.ToString(num26) + ResourceContainer.StringLookup.GetString(0x5476));
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                cellIndex = 6;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 5, 6);
                cellIndex = 7;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(ResourceContainer.StringLookup.GetString(0x54c8));
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                cellIndex = 8;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 7, 8);
                cellIndex = 9;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                cellIndex = 10;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue("");
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style3;
                this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, 9, 10);
                rowIndex = iGridRows + 7;
                sheet.CreateRow(rowIndex);
                // The note row is 1600 twips, or 80 points, tall. It is merged over columns 0 to
                // 10 and uses the left-aligned wrapping style, so long text fills the full width.
                sheet.GetRow(rowIndex).Height = 0x640;
                cellIndex = 0;
                string formatting = sCourseInfo;
                sheet.GetRow(rowIndex).CreateCell(cellIndex).SetCellValue(formatting);
                sheet.GetRow(rowIndex).GetCell(cellIndex).CellStyle = style5;
                this.UsExcelSetCellMerge(sheet, rowIndex, rowIndex, cellIndex, 10);
                // This flag asks the spreadsheet application to recalculate formulas when the file
                // is opened.
                sheet.ForceFormulaRecalculation = true;
                // The whole workbook is written inside the course loop, so the file is rewritten
                // after each sheet and holds every sheet after the last pass. File.Create
                // truncates any earlier file at that path.
                FileStream stream2 = File.Create(sSavePath);
                workbook.Write(stream2);
                stream2.Close();
            }
            // The physical path and the display name are handed on only when bExcelToClient is
            // set.
            if (uExcel.bExcelToClient) {
                this.UsExportExcelOut(sSavePath, uExcel.sShowName);
            }
            return iResult;
        }
    }
}
