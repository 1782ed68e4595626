// Stand-in for Microsoft.Office.Interop.Excel. There is no Excel (and no COM) on this host, so these
// classes open the template workbook, fill it and save it through NPOI (HSSF for .xls, XSSF for .xlsx).
// Only the members that Us.BLL.export.ExcelExport calls are here: opening a workbook, the first sheet,
// its name, cells and ranges (merge, values, FormulaR1C1 arrays, format copy, row height, borders),
// SaveAs and closing. Row and column numbers are 1-based as in Excel.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Access mode of Workbook.SaveAs; only passed through.</summary>
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
        xlShared = 2,
        xlExclusive = 3
    }

    /// <summary>The Excel application: holds the open workbooks.</summary>
    public class Application
    {
        private readonly Workbooks workbooks;

        public Application()
        {
            workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get { return workbooks; } }
        public bool ScreenUpdating { get; set; }
        public bool Visible { get; set; }
        public bool UserControl { get; set; }

        /// <summary>The cells of the active sheet (the first sheet of the workbook opened last).</summary>
        public Range Cells
        {
            get
            {
                Workbook wb = workbooks.Last;
                if (wb == null)
                {
                    throw new InvalidOperationException("No workbook is open.");
                }
                return ((Worksheet)wb.Worksheets[1]).Cells;
            }
        }

        public void Quit()
        {
            workbooks.Close();
        }
    }

    /// <summary>The creatable application class.</summary>
    public class ApplicationClass : Application
    {
    }

    /// <summary>The open workbooks.</summary>
    public class Workbooks
    {
        private readonly List<Workbook> list = new List<Workbook>();

        internal Workbooks(Application app) { }

        internal Workbook Last { get { return list.Count == 0 ? null : list[list.Count - 1]; } }

        /// <summary>Opens the workbook file (read into memory; the file itself is not changed).</summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
            object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null,
            object Origin = null, object Delimiter = null, object Editable = null)
        {
            IWorkbook book;
            using (FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                book = WorkbookFactory.Create(fs);
            }
            Workbook wb = new Workbook(book);
            list.Add(wb);
            return wb;
        }

        public void Close()
        {
            list.Clear();
        }
    }

    /// <summary>One workbook.</summary>
    public class Workbook
    {
        internal readonly IWorkbook Book;
        private readonly Sheets sheets;

        internal Workbook(IWorkbook book)
        {
            Book = book;
            sheets = new Sheets(this);
        }

        public Sheets Worksheets { get { return sheets; } }

        /// <summary>Writes the workbook to Filename (in the format it was opened in), replacing any file there.</summary>
        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange,
            object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null,
            object Local = null)
        {
            using (FileStream fs = new FileStream(Convert.ToString(Filename), FileMode.Create, FileAccess.Write))
            {
                Book.Write(fs);
            }
        }

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
        }
    }

    /// <summary>The sheets of a workbook, by 1-based number.</summary>
    public class Sheets
    {
        private readonly Workbook wb;
        private readonly Dictionary<int, Worksheet> cache = new Dictionary<int, Worksheet>();

        internal Sheets(Workbook wb) { this.wb = wb; }

        public object this[object Index]
        {
            get
            {
                int i = Convert.ToInt32(Index) - 1;
                if (i < 0 || i >= wb.Book.NumberOfSheets)
                {
                    throw new ArgumentOutOfRangeException("Index");
                }
                Worksheet ws;
                if (!cache.TryGetValue(i, out ws))
                {
                    ws = new Worksheet(wb, i);
                    cache[i] = ws;
                }
                return ws;
            }
        }
    }

    /// <summary>One worksheet.</summary>
    public class Worksheet
    {
        internal readonly Workbook Wb;
        internal readonly int Index;

        internal Worksheet(Workbook wb, int index)
        {
            Wb = wb;
            Index = index;
        }

        internal ISheet Sheet { get { return Wb.Book.GetSheetAt(Index); } }

        public string Name
        {
            get { return Sheet.SheetName; }
            set { Wb.Book.SetSheetName(Index, value); }
        }

        /// <summary>All cells of the sheet; Cells[row, column] is one cell.</summary>
        public Range Cells
        {
            get
            {
                bool xls = Wb.Book is NPOI.HSSF.UserModel.HSSFWorkbook;
                return new Range(this, 1, 1, xls ? 65536 : 1048576, xls ? 256 : 16384);
            }
        }

        /// <summary>The rectangle spanned by two corners, each a Range or an address such as "A5".</summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            Range a = ToRange(Cell1);
            Range b = (Cell2 == null || Cell2 == Type.Missing) ? a : ToRange(Cell2);
            return new Range(this, Math.Min(a.Row1, b.Row1), Math.Min(a.Col1, b.Col1), Math.Max(a.Row2, b.Row2), Math.Max(a.Col2, b.Col2));
        }

        private Range ToRange(object cell)
        {
            Range r = cell as Range;
            if (r != null)
            {
                return r;
            }
            string s = Convert.ToString(cell, CultureInfo.InvariantCulture);
            CellReference cr = new CellReference(s);
            return new Range(this, cr.Row + 1, cr.Col + 1, cr.Row + 1, cr.Col + 1);
        }
    }

    /// <summary>A rectangle of cells (1-based, corners included).</summary>
    public class Range
    {
        private readonly Worksheet ws;
        internal readonly int Row1, Col1, Row2, Col2;

        internal Range(Worksheet ws, int row1, int col1, int row2, int col2)
        {
            this.ws = ws;
            Row1 = row1; Col1 = col1; Row2 = row2; Col2 = col2;
        }

        private ISheet Sheet { get { return ws.Sheet; } }

        private ICell GetCell(int row, int col)
        {
            IRow r = Sheet.GetRow(row - 1) ?? Sheet.CreateRow(row - 1);
            return r.GetCell(col - 1) ?? r.CreateCell(col - 1);
        }

        private ICell FindCell(int row, int col)
        {
            IRow r = Sheet.GetRow(row - 1);
            return r == null ? null : r.GetCell(col - 1);
        }

        /// <summary>One cell, counted from this range's top-left corner; setting it sets the cell's value.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int r = Row1 + Convert.ToInt32(RowIndex) - 1;
                int c = Col1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(ws, r, c, r, c);
            }
            set
            {
                int r = Row1 + Convert.ToInt32(RowIndex) - 1;
                int c = Col1 + Convert.ToInt32(ColumnIndex) - 1;
                SetValue(GetCell(r, c), value);
            }
        }

        public Borders Borders { get { return new Borders(this); } }

        /// <summary>Merges the range into one cell.</summary>
        public object Merge(object Across = null)
        {
            if (Row2 > Row1 || Col2 > Col1)
            {
                Sheet.AddMergedRegion(new CellRangeAddress(Row1 - 1, Row2 - 1, Col1 - 1, Col2 - 1));
            }
            return null;
        }

        /// <summary>
        /// Get: a 1-based [rows, columns] array with each cell's content as text ("" for an empty cell,
        /// "=..." for a formula). Set: writes an array of that shape (or one value into every cell).
        /// </summary>
        public object FormulaR1C1
        {
            get
            {
                object[,] a = (object[,])Array.CreateInstance(typeof(object), new int[] { Row2 - Row1 + 1, Col2 - Col1 + 1 }, new int[] { 1, 1 });
                for (int r = Row1; r <= Row2; r++)
                {
                    for (int c = Col1; c <= Col2; c++)
                    {
                        a[r - Row1 + 1, c - Col1 + 1] = CellText(FindCell(r, c));
                    }
                }
                return a;
            }
            set
            {
                Array a = value as Array;
                for (int r = Row1; r <= Row2; r++)
                {
                    for (int c = Col1; c <= Col2; c++)
                    {
                        object v = a == null ? value : a.GetValue(r - Row1 + a.GetLowerBound(0), c - Col1 + a.GetLowerBound(1));
                        SetValue(GetCell(r, c), v);
                    }
                }
            }
        }

        /// <summary>The value of the top-left cell; setting writes the value into every cell of the range.</summary>
        public object Value2
        {
            get
            {
                ICell cell = FindCell(Row1, Col1);
                if (cell == null) return null;
                CellType t = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                switch (t)
                {
                    case CellType.Numeric: return cell.NumericCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue;
                    case CellType.String: return cell.StringCellValue;
                    default: return null;
                }
            }
            set
            {
                for (int r = Row1; r <= Row2; r++)
                {
                    for (int c = Col1; c <= Col2; c++)
                    {
                        SetValue(GetCell(r, c), value);
                    }
                }
            }
        }

        /// <summary>Row height in points (null when the rows differ); setting sets every row of the range.</summary>
        public object RowHeight
        {
            get
            {
                float h = -1;
                for (int r = Row1; r <= Row2; r++)
                {
                    IRow row = Sheet.GetRow(r - 1);
                    float rh = row == null ? Sheet.DefaultRowHeightInPoints : row.HeightInPoints;
                    if (h >= 0 && rh != h) return null;
                    h = rh;
                }
                return (double)h;
            }
            set
            {
                if (value == null) return;
                float h = Convert.ToSingle(value, CultureInfo.InvariantCulture);
                for (int r = Row1; r <= Row2; r++)
                {
                    IRow row = Sheet.GetRow(r - 1) ?? Sheet.CreateRow(r - 1);
                    row.HeightInPoints = h;
                }
            }
        }

        /// <summary>
        /// Copies the cells (value and format) to Destination, a Range on the same sheet. The block is
        /// repeated where the destination is a whole multiple of it, otherwise pasted once at its top-left.
        /// </summary>
        public object Copy(object Destination = null)
        {
            Range dst = Destination as Range;
            if (dst == null) return null;
            int h = Row2 - Row1 + 1, w = Col2 - Col1 + 1;
            int dh = dst.Row2 - dst.Row1 + 1, dw = dst.Col2 - dst.Col1 + 1;
            int timesDown = dh % h == 0 ? dh / h : 1;
            int timesAcross = dw % w == 0 ? dw / w : 1;
            for (int td = 0; td < timesDown; td++)
            {
                for (int ta = 0; ta < timesAcross; ta++)
                {
                    for (int r = 0; r < h; r++)
                    {
                        for (int c = 0; c < w; c++)
                        {
                            ICell src = FindCell(Row1 + r, Col1 + c);
                            int tr = dst.Row1 + td * h + r, tc = dst.Col1 + ta * w + c;
                            if (tr == Row1 + r && tc == Col1 + c) continue;
                            if (src == null)
                            {
                                ICell old = FindCell(tr, tc);
                                if (old != null) old.Row.RemoveCell(old);
                                continue;
                            }
                            ICell t = GetCell(tr, tc);
                            t.CellStyle = src.CellStyle;
                            CopyValue(src, t);
                        }
                    }
                }
            }
            return null;
        }

        internal void SetThinBorders()
        {
            IWorkbook book = ws.Wb.Book;
            for (int r = Row1; r <= Row2; r++)
            {
                for (int c = Col1; c <= Col2; c++)
                {
                    ICell cell = GetCell(r, c);
                    // CellUtil matches the style properties as short values; an enum value is ignored.
                    CellUtil.SetCellStyleProperty(cell, book, CellUtil.BORDER_TOP, (short)BorderStyle.Thin);
                    CellUtil.SetCellStyleProperty(cell, book, CellUtil.BORDER_BOTTOM, (short)BorderStyle.Thin);
                    CellUtil.SetCellStyleProperty(cell, book, CellUtil.BORDER_LEFT, (short)BorderStyle.Thin);
                    CellUtil.SetCellStyleProperty(cell, book, CellUtil.BORDER_RIGHT, (short)BorderStyle.Thin);
                }
            }
        }

        private static string CellText(ICell cell)
        {
            if (cell == null) return "";
            switch (cell.CellType)
            {
                case CellType.Formula: return "=" + cell.CellFormula;
                case CellType.Numeric: return cell.NumericCellValue.ToString(CultureInfo.InvariantCulture);
                case CellType.Boolean: return cell.BooleanCellValue ? "TRUE" : "FALSE";
                case CellType.String: return cell.StringCellValue ?? "";
                default: return "";
            }
        }

        private static void CopyValue(ICell src, ICell t)
        {
            switch (src.CellType)
            {
                case CellType.Formula: t.SetCellFormula(src.CellFormula); break;
                case CellType.Numeric: t.SetCellValue(src.NumericCellValue); break;
                case CellType.Boolean: t.SetCellValue(src.BooleanCellValue); break;
                case CellType.String: t.SetCellValue(src.StringCellValue); break;
                default: t.SetCellType(CellType.Blank); break;
            }
        }

        /// <summary>Numbers become numeric cells, null/DBNull a blank cell, anything else its text.</summary>
        internal static void SetValue(ICell cell, object v)
        {
            if (v == null || v is DBNull)
            {
                cell.SetCellType(CellType.Blank);
                return;
            }
            switch (Type.GetTypeCode(v.GetType()))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    cell.SetCellValue(Convert.ToDouble(v, CultureInfo.InvariantCulture));
                    return;
                case TypeCode.Boolean:
                    cell.SetCellValue((bool)v);
                    return;
                default:
                    cell.SetCellValue(Convert.ToString(v));
                    return;
            }
        }
    }

    /// <summary>The borders of a range; LineStyle 1 (xlContinuous) draws a thin line round every cell.</summary>
    public class Borders
    {
        private readonly Range range;
        private object lineStyle;

        internal Borders(Range range) { this.range = range; }

        public object LineStyle
        {
            get { return lineStyle; }
            set
            {
                lineStyle = value;
                if (value != null && Convert.ToInt32(value) == 1)
                {
                    range.SetThinBorders();
                }
            }
        }
    }
}
