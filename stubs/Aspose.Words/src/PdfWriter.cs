// Stand-in for Aspose.Words (not on NuGet): SaveFormat.Pdf. NPOI has no PDF output, so this writes a
// plain PDF of the document's text: each paragraph (wrapped to the page, with its alignment and the
// size of its first run) and each table row (cell texts side by side) on A4 pages. Pictures and other
// formatting are left out. The text uses the standard Chinese font STSong-Light (UniGB-UCS2-H), which
// PDF readers supply themselves, so no font is embedded.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    /// <summary>
    /// Turns the body nodes of each section into text lines and breaks those lines into pages of
    /// text-drawing operators. It then writes the pages as numbered PDF objects, followed by a
    /// cross-reference table.
    /// </summary>
    internal static class PdfWriter
    {
        /// <summary>
        /// Every page is A4 with 56-point margins whatever the section's page setup says, whereas
        /// Aspose.Words lays out each section by its own PageSetup.
        /// </summary>
        private const double PageWidth = 595.28, PageHeight = 841.89, Margin = 56;

        private class Line
        {
            public string Text;
            public double Size;
            public ParagraphAlignment Align;
        }

        public static void Write(Document doc, Stream stream)
        {
            List<Line> lines = new List<Line>();
            foreach (Section s in doc.Sections.List)
            {
                if (s.Body == null) continue;
                foreach (Node n in s.Body.children) Collect(n, lines);
            }
            List<string> pages = Layout(lines);
            WritePdf(pages, stream);
        }

        private static void Collect(Node n, List<Line> lines)
        {
            Paragraph p = n as Paragraph;
            if (p != null)
            {
                double size = 11;
                foreach (Node c in p.children)
                {
                    Run r = c as Run;
                    if (r != null) { size = r.Font.Size; break; }
                    MergeFieldNode f = c as MergeFieldNode;
                    if (f != null) { size = f.Font.Size; break; }
                }
                string text = p.GetText().TrimEnd('\r');
                foreach (string part in text.Split('\n'))
                {
                    lines.Add(new Line { Text = part.Replace('\t', ' '), Size = size, Align = p.ParagraphFormat.Alignment });
                }
                return;
            }
            Table t = n as Table;
            if (t != null)
            {
                foreach (Row row in t.Rows.List)
                {
                    List<string> cells = new List<string>();
                    foreach (Cell c in row.Cells.List)
                    {
                        // Each row becomes one line of cell texts joined by four spaces, with no
                        // grid, widths or merges, whereas Aspose.Words draws the table itself.
                        cells.Add(c.GetText().Replace("\a", "").Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ').Trim());
                    }
                    lines.Add(new Line { Text = string.Join("    ", cells.ToArray()), Size = 10.5, Align = ParagraphAlignment.Left });
                }
                lines.Add(new Line { Text = "", Size = 10.5, Align = ParagraphAlignment.Left });
            }
        }

        private static double Width(string s, double size)
        {
            double w = 0;
            // Widths are guessed as half the font size for ASCII and the full size for other
            // characters, not measured from the font as Aspose.Words does, so wrapping and
            // centering are only approximate.
            foreach (char c in s) w += c < 0x80 ? 0.5 : 1.0;
            return w * size;
        }

        /// <summary>Content streams, one a page.</summary>
        private static List<string> Layout(List<Line> lines)
        {
            List<string> pages = new List<string>();
            StringBuilder page = new StringBuilder();
            double y = PageHeight - Margin;
            double usable = PageWidth - 2 * Margin;
            foreach (Line l in lines)
            {
                foreach (string piece in Wrap(l.Text, l.Size, usable))
                {
                    double lh = l.Size * 1.5;
                    if (y - lh < Margin && page.Length > 0)
                    {
                        pages.Add(page.ToString());
                        page.Length = 0;
                        y = PageHeight - Margin;
                    }
                    y -= lh;
                    if (piece.Length == 0) continue;
                    double x = Margin;
                    double w = Width(piece, l.Size);
                    // Only Center and Right move a line; justified and distributed paragraphs
                    // print flush left, unlike Aspose.Words.
                    if (l.Align == ParagraphAlignment.Center) x += (usable - w) / 2;
                    else if (l.Align == ParagraphAlignment.Right) x += usable - w;
                    page.Append("BT /F1 ").Append(Num(l.Size)).Append(" Tf ").Append(Num(x)).Append(' ').Append(Num(y))
                        .Append(" Td <").Append(Hex(piece)).Append("> Tj ET\n");
                }
            }
            pages.Add(page.ToString());
            return pages;
        }

        private static IEnumerable<string> Wrap(string text, double size, double width)
        {
            if (text.Length == 0)
            {
                yield return "";
                yield break;
            }
            int start = 0;
            while (start < text.Length)
            {
                int end = start;
                double w = 0;
                while (end < text.Length)
                {
                    double cw = (text[end] < 0x80 ? 0.5 : 1.0) * size;
                    if (w + cw > width && end > start) break;
                    w += cw;
                    end++;
                }
                yield return text.Substring(start, end - start);
                start = end;
            }
        }

        private static string Num(double d)
        {
            return d.ToString("0.##", CultureInfo.InvariantCulture);
        }

        private static string Hex(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                char ch = char.IsSurrogate(c) || c < 0x20 ? '?' : c;
                sb.Append(((int)ch).ToString("X4"));
            }
            return sb.ToString();
        }

        private static void WritePdf(List<string> pages, Stream stream)
        {
            List<string> objs = new List<string>();
            // 1 catalog, 2 pages, 3 font, 4 CID font, 5 descriptor, then page + content pairs.
            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < pages.Count; i++) kids.Append(6 + 2 * i).Append(" 0 R ");
            objs.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objs.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            objs.Add("<< /Type /Font /Subtype /Type0 /BaseFont /STSong-Light /Encoding /UniGB-UCS2-H /DescendantFonts [4 0 R] >>");
            objs.Add("<< /Type /Font /Subtype /CIDFontType0 /BaseFont /STSong-Light /CIDSystemInfo << /Registry (Adobe) /Ordering (GB1) /Supplement 2 >> /FontDescriptor 5 0 R /DW 1000 /W [1 95 500] >>");
            objs.Add("<< /Type /FontDescriptor /FontName /STSong-Light /Flags 6 /FontBBox [-25 -254 1000 880] /ItalicAngle 0 /Ascent 880 /Descent -120 /CapHeight 880 /StemV 93 >>");
            for (int i = 0; i < pages.Count; i++)
            {
                objs.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + Num(PageWidth) + " " + Num(PageHeight) +
                         "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (7 + 2 * i) + " 0 R >>");
                objs.Add("<< /Length " + Encoding.ASCII.GetByteCount(pages[i]) + " >>\nstream\n" + pages[i] + "\nendstream");
            }
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objs.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objs.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in offsets) pdf.Append(o.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objs.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            byte[] bytes = Encoding.ASCII.GetBytes(pdf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
