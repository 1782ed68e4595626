// Stand-in for Aspose.Words.DocumentBuilder (not on NuGet): writes into a Document at a cursor (a
// paragraph and a position in it). Text takes the builder's current Font; tables are built cell by cell
// (InsertCell / EndRow / EndTable), each new cell and row starting with the formatting of the previous
// one; MoveToMergeField puts the cursor where a merge field stood (removing the field); InsertHtml adds
// the text of an HTML fragment (tags dropped, <br>/<p>/<div>/<li>/<tr> ending paragraphs).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    /// <summary>Writes text, tables and pictures into a document.</summary>
    public class DocumentBuilder
    {
        private readonly Document doc;
        private Paragraph para;
        private Node before;
        private Font font = new Font();
        private Table table;
        private Row row;
        private bool rowEnded = true;
        private RowFormat rowFormat = new RowFormat();
        private CellFormat cellFormat = new CellFormat();

        /// <summary>A builder whose cursor is at the start of the document.</summary>
        public DocumentBuilder(Document doc)
        {
            this.doc = doc;
            Section s = doc.FirstSection;
            Body b = s == null ? null : s.Body;
            if (b == null)
            {
                s = s ?? (Section)doc.AppendChild(new Section(doc));
                b = (Body)s.AppendChild(new Body(doc));
            }
            para = b.FirstParagraph ?? (Paragraph)b.AppendChild(new Paragraph(doc));
            before = para.FirstChild;
        }

        /// <summary>Character formatting of the text written next.</summary>
        public Font Font { get { return font; } }

        public bool Bold
        {
            get { return font.Bold; }
            set { font.Bold = value; }
        }

        /// <summary>Formatting of the current paragraph.</summary>
        public ParagraphFormat ParagraphFormat { get { return para.ParagraphFormat; } }

        /// <summary>Formatting of the current row (copied into the next row).</summary>
        public RowFormat RowFormat { get { return rowFormat; } }

        /// <summary>Formatting of the current cell (copied into the next cell).</summary>
        public CellFormat CellFormat { get { return cellFormat; } }

        public Paragraph CurrentParagraph { get { return para; } }

        /// <summary>Writes text at the cursor ('\n' becomes a line break).</summary>
        public void Write(string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            Run r = new Run(doc, text);
            r.SetFont(font.Copy());
            InsertInline(r);
        }

        /// <summary>Writes text and ends the paragraph.</summary>
        public void Writeln(string text)
        {
            Write(text);
            InsertParagraph();
        }

        /// <summary>Ends the current paragraph; the cursor moves to the start of a new one with the same formatting.</summary>
        internal Paragraph InsertParagraph()
        {
            Paragraph np = new Paragraph(doc);
            np.SetFormat(para.ParagraphFormat.Copy());
            List<Node> move = new List<Node>();
            for (Node n = before; n != null; n = n.NextSibling) move.Add(n);
            foreach (Node n in move) np.AppendChild(n);
            para.ParentNode.InsertAfter(np, para);
            Paragraph done = para;
            para = np;
            before = np.FirstChild;
            return done;
        }

        /// <summary>Starts a table before the current paragraph.</summary>
        public Table StartTable()
        {
            table = new Table(doc);
            para.ParentNode.InsertBefore(table, para);
            row = null;
            rowEnded = true;
            return table;
        }

        /// <summary>Adds a cell to the current row (starting a row, or a table, when needed) and moves into it.</summary>
        public Cell InsertCell()
        {
            if (table == null || table.ParentNode == null) StartTable();
            if (row == null || rowEnded)
            {
                row = new Row(doc);
                rowFormat = rowFormat.Copy();
                row.SetFormat(rowFormat);
                table.AppendChild(row);
                rowEnded = false;
            }
            Cell cell = new Cell(doc);
            cellFormat = cellFormat.Copy();
            cell.SetFormat(cellFormat);
            Paragraph p = new Paragraph(doc);
            p.SetFormat(para.ParagraphFormat.Copy());
            cell.AppendChild(p);
            row.AppendChild(cell);
            para = p;
            before = null;
            return cell;
        }

        /// <summary>Ends the current row.</summary>
        public Row EndRow()
        {
            rowEnded = true;
            return row;
        }

        /// <summary>Ends the table; the cursor moves to the paragraph after it.</summary>
        public Table EndTable()
        {
            Table t = table;
            if (t != null && t.ParentNode != null)
            {
                Paragraph next = t.NextSibling as Paragraph;
                if (next == null)
                {
                    next = new Paragraph(doc);
                    t.ParentNode.InsertAfter(next, t);
                }
                para = next;
                before = next.FirstChild;
            }
            table = null;
            row = null;
            rowEnded = true;
            return t;
        }

        /// <summary>Inserts a node at the cursor (a paragraph or table goes before the current paragraph).</summary>
        public void InsertNode(Node node)
        {
            if (node is Paragraph || node is Table)
            {
                para.ParentNode.InsertBefore(node, para);
            }
            else
            {
                InsertInline(node);
            }
        }

        /// <summary>Inserts a picture from a file at its own size.</summary>
        public Shape InsertImage(string fileName)
        {
            Shape s = new Shape(doc, ShapeType.Image);
            s.ImageData.SetImage(fileName);
            InsertInline(s);
            return s;
        }

        /// <summary>Moves the cursor to the merge field with that name and removes the field.</summary>
        public bool MoveToMergeField(string fieldName)
        {
            MergeFieldNode f = doc.CurrentMergeField;
            if (f == null || f.ParentNode == null || !Matches(f.FieldName, fieldName))
            {
                f = doc.Descendants<MergeFieldNode>().Find(x => Matches(x.FieldName, fieldName));
            }
            if (f == null) return false;
            Paragraph p = f.ParentNode as Paragraph;
            if (p == null) return false;
            para = p;
            before = f.NextSibling;
            font = f.Font.Copy();
            f.Remove();
            return true;
        }

        /// <summary>Inserts the text of an HTML fragment.</summary>
        public void InsertHtml(string html)
        {
            if (string.IsNullOrEmpty(html)) return;
            string s = Regex.Replace(html, @"<\s*(script|style)[^>]*>.*?<\s*/\s*\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\r?\n", " ");
            s = Regex.Replace(s, @"<\s*br\s*/?\s*>|<\s*/\s*(p|div|li|tr|h[1-6])\s*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            s = HttpUtility.HtmlDecode(s).Replace('\u00A0', ' ').TrimEnd('\n', ' ');
            string[] lines = s.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) InsertParagraph();
                Write(lines[i]);
            }
        }

        private static bool Matches(string documentName, string name)
        {
            if (string.Equals(documentName, name, StringComparison.OrdinalIgnoreCase)) return true;
            return documentName.StartsWith("Image:", StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(documentName.Substring(6).Trim(), name, StringComparison.OrdinalIgnoreCase);
        }

        private void InsertInline(Node n)
        {
            if (before != null && before.ParentNode == para)
            {
                para.InsertBefore(n, before);
            }
            else
            {
                para.AppendChild(n);
                before = null;
            }
        }
    }
}
