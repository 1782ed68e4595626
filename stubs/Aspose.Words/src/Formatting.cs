// Stand-in for Aspose.Words (not on NuGet): character, paragraph and border formatting. A format keeps
// the properties of the loaded .docx element it came from (as NPOI objects) and the values set through
// the API on top of them; the writer combines both (see DocxWriter).
using System;

namespace Aspose.Words
{
    /// <summary>Paragraph alignment.</summary>
    public enum ParagraphAlignment
    {
        Left,
        Center,
        Right,
        Justify,
        Distributed
    }

    /// <summary>Border line style.</summary>
    public enum LineStyle
    {
        None,
        Single,
        Double,
        Dot,
        Thick
    }

    /// <summary>Character formatting of a run.</summary>
    public class Font
    {
        internal object BaseRPr;
        internal double? size;
        internal bool? bold;

        /// <summary>Size in points (11 when neither set nor taken from the template).</summary>
        public double Size
        {
            get
            {
                if (size.HasValue) return size.Value;
                double? s = DocxReader.SizeOf(BaseRPr);
                return s ?? 11;
            }
            set { size = value; }
        }

        internal bool Bold
        {
            get { return bold ?? DocxReader.BoldOf(BaseRPr); }
            set { bold = value; }
        }

        internal bool HasOverrides { get { return size.HasValue || bold.HasValue; } }

        internal Font Copy()
        {
            return (Font)MemberwiseClone();
        }
    }

    /// <summary>Paragraph formatting.</summary>
    public class ParagraphFormat
    {
        internal object BasePPr;
        internal ParagraphAlignment? alignment;

        public ParagraphAlignment Alignment
        {
            get { return alignment ?? DocxReader.AlignmentOf(BasePPr); }
            set { alignment = value; }
        }

        internal ParagraphFormat Copy()
        {
            return (ParagraphFormat)MemberwiseClone();
        }
    }

    /// <summary>The four borders of a cell; setting a property sets all four.</summary>
    public class BorderCollection
    {
        internal LineStyle? lineStyle;
        internal double lineWidth = 0.5;

        public LineStyle LineStyle
        {
            get { return lineStyle ?? LineStyle.None; }
            set { lineStyle = value; }
        }

        /// <summary>Line width in points.</summary>
        public double LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        internal BorderCollection Copy()
        {
            return (BorderCollection)MemberwiseClone();
        }
    }
}
