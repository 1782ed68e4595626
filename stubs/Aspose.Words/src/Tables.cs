// Stand-in for Aspose.Words.Tables (not on NuGet): Table / Row / Cell nodes and their formatting, as the
// project's Word export code uses them (Rows[i].Cells[j], FirstParagraph, CellFormat, RowFormat).
using System.Collections.Generic;

namespace Aspose.Words.Tables
{
    /// <summary>Cell merge state (None, first cell of a merged range, or merged into the previous cell).</summary>
    public enum CellMerge
    {
        None,
        First,
        Previous
    }

    /// <summary>Vertical alignment of a cell's content.</summary>
    public enum CellVerticalAlignment
    {
        Top,
        Center,
        Bottom
    }

    /// <summary>Horizontal position of a table's rows on the page.</summary>
    public enum RowAlignment
    {
        Left,
        Center,
        Right
    }

    /// <summary>A table: Rows of Cells.</summary>
    public class Table : CompositeNode
    {
        internal object BaseTblPr;
        internal object BaseTblGrid;

        internal Table(DocumentBase doc) : base(doc)
        {
        }

        public override NodeType NodeType { get { return NodeType.Table; } }

        public RowCollection Rows { get { return new RowCollection(this); } }

        /// <summary>
        /// FirstRow is internal here, while Aspose.Words exposes Table.FirstRow publicly.
        /// </summary>
        internal Row FirstRow { get { return Body.FirstOf<Row>(children); } }

        internal override Node CloneSelf()
        {
            Table t = new Table(Document);
            t.BaseTblPr = BaseTblPr;
            t.BaseTblGrid = BaseTblGrid;
            return t;
        }
    }

    /// <summary>A table row.</summary>
    public class Row : CompositeNode
    {
        private RowFormat format = new RowFormat();
        internal object BaseTblPrEx;

        internal Row(DocumentBase doc) : base(doc)
        {
        }

        public override NodeType NodeType { get { return NodeType.Row; } }

        public CellCollection Cells { get { return new CellCollection(this); } }

        /// <summary>
        /// RowFormat is internal here, while Row.RowFormat is public in Aspose.Words.
        /// </summary>
        internal RowFormat RowFormat { get { return format; } }

        internal void SetFormat(RowFormat f)
        {
            format = f;
        }

        internal override Node CloneSelf()
        {
            Row r = new Row(Document);
            r.format = format.Copy();
            r.BaseTblPrEx = BaseTblPrEx;
            return r;
        }

        internal override string GetText()
        {
            return base.GetText() + "\a";
        }
    }

    /// <summary>A table cell: Paragraphs (and nested Tables).</summary>
    public class Cell : CompositeNode
    {
        private CellFormat format = new CellFormat();

        internal Cell(DocumentBase doc) : base(doc)
        {
        }

        public override NodeType NodeType { get { return NodeType.Cell; } }

        public Paragraph FirstParagraph { get { return Body.FirstOf<Paragraph>(children); } }

        public CellFormat CellFormat { get { return format; } }

        internal void SetFormat(CellFormat f)
        {
            format = f;
        }

        internal override Node CloneSelf()
        {
            Cell c = new Cell(Document);
            c.format = format.Copy();
            return c;
        }

        internal override string GetText()
        {
            return base.GetText() + "\a";
        }
    }

    /// <summary>The rows of a table.</summary>
    public class RowCollection : ChildCollection<Row>
    {
        internal RowCollection(Table table) : base(table)
        {
        }
    }

    /// <summary>The cells of a row.</summary>
    public class CellCollection : ChildCollection<Cell>
    {
        internal CellCollection(Row row) : base(row)
        {
        }
    }

    /// <summary>Row formatting.</summary>
    public class RowFormat
    {
        internal object BaseTrPr;
        internal double? height;
        internal RowAlignment? alignment;

        /// <summary>Row height in points (0 = automatic).</summary>
        public double Height
        {
            get { return height ?? 0; }
            set { height = value; }
        }

        public RowAlignment Alignment
        {
            get { return alignment ?? RowAlignment.Left; }
            set { alignment = value; }
        }

        internal RowFormat Copy()
        {
            return (RowFormat)MemberwiseClone();
        }
    }

    /// <summary>Cell formatting.</summary>
    public class CellFormat
    {
        internal object BaseTcPr;
        internal double? width;
        internal CellVerticalAlignment? verticalAlignment;
        internal CellMerge? horizontalMerge;
        internal CellMerge? verticalMerge;
        private BorderCollection borders = new BorderCollection();

        /// <summary>Cell width in points.</summary>
        public double Width
        {
            get { return width ?? 0; }
            set { width = value; }
        }

        public CellVerticalAlignment VerticalAlignment
        {
            get { return verticalAlignment ?? CellVerticalAlignment.Top; }
            set { verticalAlignment = value; }
        }

        public CellMerge HorizontalMerge
        {
            get { return horizontalMerge ?? CellMerge.None; }
            set { horizontalMerge = value; }
        }

        public CellMerge VerticalMerge
        {
            get { return verticalMerge ?? CellMerge.None; }
            set { verticalMerge = value; }
        }

        public BorderCollection Borders { get { return borders; } }

        internal CellFormat Copy()
        {
            CellFormat f = (CellFormat)MemberwiseClone();
            f.borders = borders.Copy();
            return f;
        }
    }
}
