// Stand-in for Aspose.Words (not on NuGet): reads the body of a .docx opened by NPOI (XWPFDocument) into
// the document tree. Paragraphs, runs (text, tabs, line breaks), tables, bookmarks and merge fields
// (complex or simple MERGEFIELD fields and «name» placeholders) become nodes; everything else (drawings,
// hyperlinks, other fields, content controls ...) is kept as it was and written back unchanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using NPOI.OpenXmlFormats.Wordprocessing;
using NPOI.XWPF.UserModel;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    internal static class DocxReader
    {
        private class FieldState
        {
            public int Depth;
            public bool InResult;
            public readonly StringBuilder Instr = new StringBuilder();
            public readonly List<Node> Buffer = new List<Node>();
            public CT_RPr BeginRPr;
            public CT_RPr ResultRPr;
        }

        public static void Read(Document doc, XWPFDocument pkg)
        {
            Section s = new Section(doc);
            Body b = new Body(doc);
            s.AppendChild(b);
            doc.AppendChild(s);
            CT_Body body = pkg.Document.body;
            if (body != null)
            {
                ReadBlocks(doc, body.Items, body.ItemsElementName, b);
            }
            if (b.FirstParagraph == null)
            {
                b.AppendChild(new Paragraph(doc));
            }
            // Bookmark end marks carry only the id; give them the start's name.
            List<BookmarkStart> starts = doc.Descendants<BookmarkStart>();
            foreach (BookmarkEnd e in doc.Descendants<BookmarkEnd>())
            {
                BookmarkStart st = starts.Find(x => x.Id == e.Id);
                if (st != null) e.Name = st.Name;
            }
        }

        private static void ReadBlocks(Document doc, IList items, IList names, CompositeNode target)
        {
            for (int i = 0; i < items.Count; i++)
            {
                string name = names[i].ToString();
                object it = items[i];
                if (name == "p")
                {
                    target.AppendChild(ReadParagraph(doc, (CT_P)it));
                }
                else if (name == "tbl")
                {
                    target.AppendChild(ReadTable(doc, (CT_Tbl)it));
                }
                else
                {
                    // Blocks other than paragraphs and tables (such as content controls) become
                    // opaque raw nodes and are not searched, so merge fields, bookmarks and «name»
                    // text inside them are not found. Aspose.Words instead parses such blocks into
                    // nodes of their own.
                    target.AppendChild(new RawBlock(doc, it, name));
                }
            }
        }

        private static Table ReadTable(Document doc, CT_Tbl t)
        {
            Table table = new Table(doc);
            table.BaseTblPr = t.tblPr;
            table.BaseTblGrid = t.tblGrid;
            for (int i = 0; i < t.Items1.Count; i++)
            {
                if (t.Items1ElementName[i].ToString() != "tr") continue;
                CT_Row r = (CT_Row)t.Items1[i];
                Row row = new Row(doc);
                row.BaseTblPrEx = r.tblPrEx;
                row.RowFormat.BaseTrPr = r.trPr;
                table.AppendChild(row);
                for (int j = 0; j < r.Items.Count; j++)
                {
                    if (r.ItemsElementName[j].ToString() != "tc") continue;
                    CT_Tc tc = (CT_Tc)r.Items[j];
                    Cell cell = new Cell(doc);
                    cell.CellFormat.BaseTcPr = tc.tcPr;
                    row.AppendChild(cell);
                    ReadBlocks(doc, tc.Items, tc.ItemsElementName, cell);
                }
            }
            return table;
        }

        private static Paragraph ReadParagraph(Document doc, CT_P p)
        {
            Paragraph para = new Paragraph(doc);
            para.ParagraphFormat.BasePPr = p.pPr;
            FieldState st = new FieldState();
            for (int i = 0; i < p.Items.Count; i++)
            {
                string name = p.ItemsElementName[i].ToString();
                object it = p.Items[i];
                switch (name)
                {
                    case "r":
                        ReadRun(doc, para, (CT_R)it, st);
                        break;
                    case "bookmarkStart":
                        CT_Bookmark bm = (CT_Bookmark)it;
                        Add(para, st, new BookmarkStart(doc, bm.name) { Id = bm.id });
                        break;
                    case "bookmarkEnd":
                        Add(para, st, new BookmarkEnd(doc, null) { Id = ((CT_MarkupRange)it).id });
                        break;
                    case "proofErr":
                        break;
                    case "fldSimple":
                        CT_SimpleField sf = (CT_SimpleField)it;
                        string fn = MergeName(sf.instr);
                        if (fn != null && st.Depth == 0)
                        {
                            CT_RPr rpr = null;
                            foreach (CT_R r in sf.GetRList())
                            {
                                rpr = r.rPr;
                                break;
                            }
                            para.AppendChild(new MergeFieldNode(doc, fn, new Font { BaseRPr = rpr }));
                        }
                        else
                        {
                            Add(para, st, new RawInline(doc, it, name, null, false, ""));
                        }
                        break;
                    default:
                        Add(para, st, new RawInline(doc, it, name, null, false, ""));
                        break;
                }
            }
            // A field running on into the next paragraph is written back as it was.
            foreach (Node n in st.Buffer) para.AppendChild(n);
            st.Buffer.Clear();
            ScanPlaceholders(doc, para);
            return para;
        }

        private static void Add(Paragraph para, FieldState st, Node n)
        {
            if (st.Depth > 0) st.Buffer.Add(n);
            else para.AppendChild(n);
        }

        private static void ReadRun(Document doc, Paragraph para, CT_R r, FieldState st)
        {
            CT_RPr rpr = r.rPr;
            StringBuilder text = new StringBuilder();
            Action flush = () =>
            {
                if (text.Length > 0)
                {
                    Run run = new Run(doc, text.ToString());
                    run.Font.BaseRPr = rpr;
                    para.AppendChild(run);
                    text.Length = 0;
                }
            };
            for (int i = 0; i < r.Items.Count; i++)
            {
                string name = r.ItemsElementName[i].ToString();
                object it = r.Items[i];
                if (name == "fldChar")
                {
                    flush();
                    CT_FldChar fc = (CT_FldChar)it;
                    if (fc.fldCharType == ST_FldCharType.begin)
                    {
                        if (st.Depth == 0)
                        {
                            st.Instr.Length = 0;
                            st.Buffer.Clear();
                            st.InResult = false;
                            st.BeginRPr = rpr;
                            st.ResultRPr = null;
                        }
                        st.Depth++;
                        st.Buffer.Add(new RawInline(doc, it, name, rpr, true, ""));
                    }
                    else if (fc.fldCharType == ST_FldCharType.separate)
                    {
                        if (st.Depth == 1) st.InResult = true;
                        if (st.Depth > 0) st.Buffer.Add(new RawInline(doc, it, name, rpr, true, ""));
                    }
                    else if (st.Depth > 0)
                    {
                        st.Buffer.Add(new RawInline(doc, it, name, rpr, true, ""));
                        st.Depth--;
                        if (st.Depth == 0)
                        {
                            string fn = MergeName(st.Instr.ToString());
                            if (fn != null)
                            {
                                // The whole field (begin mark, code, result and end mark) becomes
                                // one MergeFieldNode. It takes the formatting of the first result
                                // run, or of the begin run when there is no result text.
                                // Aspose.Words instead keeps separate FieldStart, FieldSeparator
                                // and FieldEnd nodes around the field.
                                para.AppendChild(new MergeFieldNode(doc, fn, new Font { BaseRPr = st.ResultRPr ?? st.BeginRPr }));
                            }
                            else
                            {
                                foreach (Node n in st.Buffer) para.AppendChild(n);
                            }
                            st.Buffer.Clear();
                        }
                    }
                    continue;
                }
                if (st.Depth > 0)
                {
                    string t = "";
                    // Only the outermost field's code is collected. A MERGEFIELD nested inside
                    // another field, such as IF, therefore stays in the raw buffer and is written
                    // back unmerged. Aspose.Words does merge fields nested in IF fields.
                    if (name == "instrText" && !st.InResult && st.Depth == 1)
                    {
                        st.Instr.Append(((CT_Text)it).Value);
                    }
                    if (name == "t")
                    {
                        t = ((CT_Text)it).Value;
                        if (st.InResult && st.ResultRPr == null) st.ResultRPr = rpr;
                    }
                    st.Buffer.Add(new RawInline(doc, it, name, rpr, true, t));
                    continue;
                }
                switch (name)
                {
                    case "t":
                        text.Append(((CT_Text)it).Value);
                        break;
                    case "tab":
                        text.Append('\t');
                        break;
                    case "cr":
                        text.Append('\n');
                        break;
                    case "br":
                        CT_Br br = (CT_Br)it;
                        if (br.typeSpecified && br.type != ST_BrType.textWrapping)
                        {
                            flush();
                            para.AppendChild(new RawInline(doc, it, name, rpr, true, ""));
                        }
                        else
                        {
                            text.Append('\n');
                        }
                        break;
                    case "lastRenderedPageBreak":
                        break;
                    default:
                        flush();
                        para.AppendChild(new RawInline(doc, it, name, rpr, true, ""));
                        break;
                }
            }
            flush();
        }

        private static readonly Regex MergeFieldCode = new Regex("^\\s*MERGEFIELD\\s+(?:\"([^\"]+)\"|(\\S+))", RegexOptions.IgnoreCase);
        private static readonly Regex Placeholder = new Regex("\u00AB([^\u00AB\u00BB]+)\u00BB");

        /// <summary>The field name of a MERGEFIELD field code, else null.</summary>
        private static string MergeName(string instr)
        {
            if (instr == null) return null;
            Match m = MergeFieldCode.Match(instr);
            if (!m.Success) return null;
            return (m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).Trim();
        }

        /// <summary>Turns «name» text (which may span neighbouring runs) into merge fields.</summary>
        private static void ScanPlaceholders(Document doc, Paragraph para)
        {
            // Plain «name» text is turned into a merge field here, even when no real field stands
            // behind it. Aspose.Words' mail merge fills only real MERGEFIELD fields and leaves
            // such text as ordinary text.
            List<Node> kids = new List<Node>(para.children);
            int i = 0;
            while (i < kids.Count)
            {
                if (!(kids[i] is Run))
                {
                    i++;
                    continue;
                }
                int j = i;
                StringBuilder all = new StringBuilder();
                List<int> starts = new List<int>();
                while (j < kids.Count && kids[j] is Run)
                {
                    starts.Add(all.Length);
                    all.Append(((Run)kids[j]).Text);
                    j++;
                }
                string s = all.ToString();
                MatchCollection ms = Placeholder.Matches(s);
                if (ms.Count > 0)
                {
                    List<Run> runs = new List<Run>();
                    for (int k = i; k < j; k++) runs.Add((Run)kids[k]);
                    List<Node> result = new List<Node>();
                    int pos = 0;
                    foreach (Match m in ms)
                    {
                        Slice(doc, runs, starts, s, pos, m.Index, result);
                        int at = RunAt(starts, m.Index);
                        result.Add(new MergeFieldNode(doc, m.Groups[1].Value.Trim(), runs[at].Font.Copy()));
                        pos = m.Index + m.Length;
                    }
                    Slice(doc, runs, starts, s, pos, s.Length, result);
                    foreach (Node n in result) para.InsertBefore(n, runs[0]);
                    foreach (Run r in runs) r.Remove();
                }
                i = j;
            }
        }

        private static int RunAt(List<int> starts, int index)
        {
            int k = starts.Count - 1;
            while (k > 0 && starts[k] > index) k--;
            return k;
        }

        private static void Slice(Document doc, List<Run> runs, List<int> starts, string s, int from, int to, List<Node> result)
        {
            for (int k = 0; k < runs.Count; k++)
            {
                int rs = starts[k];
                int re = k + 1 < runs.Count ? starts[k + 1] : s.Length;
                int a = Math.Max(rs, from), b = Math.Min(re, to);
                if (b > a)
                {
                    Run r = new Run(doc, s.Substring(a, b - a));
                    r.SetFont(runs[k].Font.Copy());
                    result.Add(r);
                }
            }
        }

        internal static double? SizeOf(object rPr)
        {
            CT_RPr r = rPr as CT_RPr;
            if (r == null || r.sz == null) return null;
            // Only the run's own w:sz is read, which is in half-points (24 gives 12.0). The result
            // is null when the run sets no size, whereas Aspose.Words' Font.Size reports the size
            // inherited from styles.
            return r.sz.val / 2.0;
        }

        internal static bool BoldOf(object rPr)
        {
            CT_RPr r = rPr as CT_RPr;
            // Only bold set directly on the run counts, so bold that comes from a paragraph or
            // character style reads as false here, unlike Aspose.Words' Font.Bold.
            return r != null && r.b != null && r.b.val;
        }

        internal static ParagraphAlignment AlignmentOf(object pPr)
        {
            CT_PPr p = pPr as CT_PPr;
            // Only the paragraph's own w:jc is read. Alignment that comes from a style is ignored
            // and gives Left here, unlike Aspose.Words' ParagraphFormat.Alignment.
            if (p == null || p.jc == null) return ParagraphAlignment.Left;
            switch (p.jc.val)
            {
                case ST_Jc.center: return ParagraphAlignment.Center;
                case ST_Jc.right: return ParagraphAlignment.Right;
                case ST_Jc.both: return ParagraphAlignment.Justify;
                case ST_Jc.distribute: return ParagraphAlignment.Distributed;
                default: return ParagraphAlignment.Left;
            }
        }
    }
}
