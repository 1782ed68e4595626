// Stand-in for Aspose.Words (not on NuGet): writes the document tree as .docx through NPOI. The body of
// the document's XWPF package (the loaded template, or a new blank one) is rebuilt from the tree, so the
// package's styles, numbering, headers/footers, page setup and pictures stay as they were. Formatting
// set through the API is laid over the template's properties of the same element.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using NPOI.OpenXmlFormats.Wordprocessing;
using NPOI.XWPF.UserModel;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    internal class DocxWriter
    {
        private readonly Document doc;
        private readonly XWPFDocument pkg;
        private int pictureNo;

        private DocxWriter(Document doc)
        {
            this.doc = doc;
            pkg = doc.Package;
        }

        public static void Write(Document doc, Stream stream)
        {
            new DocxWriter(doc).Run(stream);
        }

        private void Run(Stream stream)
        {
            if (pkg.Document.body == null) pkg.Document.AddNewBody();
            CT_Body body = pkg.Document.body;
            body.Items.Clear();
            body.ItemsElementName.Clear();
            foreach (Section s in doc.Sections.List)
            {
                if (s.Body == null) continue;
                foreach (Node n in s.Body.children)
                {
                    WriteBlock(body.Items, body.ItemsElementName, typeof(DocumentBodyItemChoiceType), n);
                }
            }
            MemoryStream ms = new MemoryStream();
            pkg.Write(ms);
            byte[] bytes = ms.ToArray();
            stream.Write(bytes, 0, bytes.Length);
        }

        private static void Add(IList items, IList names, Type enumType, object item, string name)
        {
            items.Add(item);
            names.Add(Enum.Parse(enumType, name));
        }

        private string WriteBlock(IList items, IList names, Type enumType, Node n)
        {
            Paragraph para = n as Paragraph;
            if (para != null)
            {
                CT_P p = new CT_P();
                WriteParagraph(p, para);
                Add(items, names, enumType, p, "p");
                return "p";
            }
            Table table = n as Table;
            if (table != null)
            {
                if (table.FirstRow == null) return null;
                CT_Tbl t = new CT_Tbl();
                WriteTable(t, table);
                Add(items, names, enumType, t, "tbl");
                return "tbl";
            }
            RawBlock rb = n as RawBlock;
            if (rb != null && rb.Origin == doc && Enum.IsDefined(enumType, rb.ElementName))
            {
                Add(items, names, enumType, rb.Item, rb.ElementName);
                return rb.ElementName;
            }
            return null;
        }

        private void WriteParagraph(CT_P p, Paragraph para)
        {
            p.pPr = PPrOf(para.ParagraphFormat);
            XWPFParagraph xp = null;
            foreach (Node n in para.children)
            {
                Run r = n as Run;
                if (r != null)
                {
                    if (r.Text.Length == 0) continue;
                    CT_R cr = p.AddNewR();
                    cr.rPr = RPrOf(r.Font);
                    WriteText(cr, r.Text);
                    continue;
                }
                MergeFieldNode f = n as MergeFieldNode;
                if (f != null)
                {
                    CT_R cr = p.AddNewR();
                    cr.rPr = RPrOf(f.Font);
                    WriteText(cr, f.GetText());
                    continue;
                }
                BookmarkStart bs = n as BookmarkStart;
                if (bs != null)
                {
                    // A bookmark with no Id is written with the id "0" in this stub, whereas
                    // Aspose.Words gives each bookmark its own id when it saves.
                    Add(p.Items, p.ItemsElementName, typeof(ParagraphItemsChoiceType), new CT_Bookmark { id = bs.Id ?? "0", name = bs.Name }, "bookmarkStart");
                    continue;
                }
                BookmarkEnd be = n as BookmarkEnd;
                if (be != null)
                {
                    Add(p.Items, p.ItemsElementName, typeof(ParagraphItemsChoiceType), new CT_MarkupRange { id = be.Id ?? "0" }, "bookmarkEnd");
                    continue;
                }
                Shape s = n as Shape;
                if (s != null)
                {
                    if (!s.ImageData.HasImage) continue;
                    CT_R cr = p.AddNewR();
                    if (xp == null) xp = new XWPFParagraph(p, pkg);
                    XWPFRun xr = new XWPFRun(cr, xp);
                    pictureNo++;
                    using (MemoryStream img = new MemoryStream(s.ImageData.Bytes))
                    {
                        xr.AddPicture(img, s.ImageData.PictureType, "image" + pictureNo.ToString(CultureInfo.InvariantCulture),
                            (int)Math.Round(s.Width * 12700), (int)Math.Round(s.Height * 12700));
                    }
                    continue;
                }
                RawInline ri = n as RawInline;
                if (ri != null)
                {
                    if (ri.Origin != doc)
                    {
                        // Content of another package (pictures, links ...) can not move; its text can.
                        if (ri.Text.Length > 0)
                        {
                            CT_R tr = p.AddNewR();
                            WriteText(tr, ri.Text);
                        }
                        continue;
                    }
                    if (ri.InRun)
                    {
                        CT_R cr = p.AddNewR();
                        cr.rPr = (CT_RPr)ri.RunProperties;
                        Add(cr.Items, cr.ItemsElementName, typeof(RunItemsChoiceType), ri.Item, ri.ElementName);
                    }
                    else
                    {
                        Add(p.Items, p.ItemsElementName, typeof(ParagraphItemsChoiceType), ri.Item, ri.ElementName);
                    }
                }
            }
        }

        private static void WriteText(CT_R cr, string text)
        {
            int start = 0;
            for (int i = 0; i <= text.Length; i++)
            {
                if (i < text.Length && text[i] != '\n' && text[i] != '\t' && text[i] != '\r') continue;
                if (i > start)
                {
                    CT_Text t = cr.AddNewT();
                    t.Value = text.Substring(start, i - start);
                    t.space = "preserve";
                }
                if (i < text.Length)
                {
                    if (text[i] == '\t') cr.AddNewTab();
                    else if (text[i] == '\n' || (text[i] == '\r' && (i + 1 >= text.Length || text[i + 1] != '\n'))) cr.AddNewBr();
                }
                start = i + 1;
            }
        }

        private void WriteTable(CT_Tbl t, Table table)
        {
            Row first = table.FirstRow;
            CT_TblPr tblPr = table.BaseTblPr as CT_TblPr;
            if (tblPr == null)
            {
                tblPr = new CT_TblPr();
                tblPr.tblW = new CT_TblWidth { w = "0", type = ST_TblWidth.auto };
                // This stub writes row alignment only when the table has no template table
                // properties, while Aspose.Words applies RowFormat.Alignment to any table.
                if (first.RowFormat.alignment.HasValue && first.RowFormat.Alignment != RowAlignment.Left)
                {
                    tblPr.jc = new CT_Jc { val = first.RowFormat.Alignment == RowAlignment.Center ? ST_Jc.center : ST_Jc.right };
                }
            }
            t.tblPr = tblPr;
            CT_TblGrid grid = table.BaseTblGrid as CT_TblGrid;
            if (grid == null)
            {
                grid = new CT_TblGrid();
                Row widest = first;
                foreach (Row r in table.Rows.List)
                {
                    if (r.Cells.List.Count > widest.Cells.List.Count) widest = r;
                }
                foreach (Cell c in widest.Cells.List)
                {
                    CT_TblGridCol col = grid.AddNewGridCol();
                    col.w = (ulong)Math.Max(1, Math.Round((c.CellFormat.width ?? 100) * 20));
                    col.wSpecified = true;
                }
            }
            t.tblGrid = grid;
            foreach (Row row in table.Rows.List)
            {
                CT_Row r = t.AddNewTr();
                CT_TrPr trPr = TrPrOf(row.RowFormat);
                if (trPr != null) r.trPr = trPr;
                if (row.BaseTblPrEx != null) r.tblPrEx = (CT_TblPrEx)row.BaseTblPrEx;
                foreach (Cell cell in row.Cells.List)
                {
                    CT_Tc c = r.AddNewTc();
                    CT_TcPr tcPr = TcPrOf(cell.CellFormat);
                    if (tcPr != null) c.tcPr = tcPr;
                    string last = null;
                    foreach (Node n in cell.children)
                    {
                        string w = WriteBlock(c.Items, c.ItemsElementName, typeof(ItemsChoiceTableCellType), n);
                        if (w != null) last = w;
                    }
                    // A cell must end with a paragraph.
                    if (last != "p") c.AddNewP();
                }
            }
        }

        private static CT_PPr PPrOf(ParagraphFormat f)
        {
            CT_PPr b = f.BasePPr as CT_PPr;
            if (!f.alignment.HasValue) return b;
            CT_PPr p = b != null ? ShallowCopy(b) : new CT_PPr();
            ST_Jc jc;
            switch (f.alignment.Value)
            {
                case ParagraphAlignment.Center: jc = ST_Jc.center; break;
                case ParagraphAlignment.Right: jc = ST_Jc.right; break;
                case ParagraphAlignment.Justify: jc = ST_Jc.both; break;
                case ParagraphAlignment.Distributed: jc = ST_Jc.distribute; break;
                default: jc = ST_Jc.left; break;
            }
            p.jc = new CT_Jc { val = jc };
            return p;
        }

        private static CT_RPr RPrOf(Font f)
        {
            CT_RPr b = f.BaseRPr as CT_RPr;
            if (!f.HasOverrides) return b;
            CT_RPr r = b != null ? ShallowCopy(b) : new CT_RPr();
            if (f.size.HasValue)
            {
                ulong hps = (ulong)Math.Max(1, Math.Round(f.size.Value * 2));
                r.sz = new CT_HpsMeasure { val = hps };
                r.szCs = new CT_HpsMeasure { val = hps };
            }
            if (f.bold.HasValue)
            {
                r.b = f.bold.Value ? new CT_OnOff { val = true } : null;
                r.bCs = f.bold.Value ? new CT_OnOff { val = true } : null;
            }
            return r;
        }

        private static CT_TrPr TrPrOf(RowFormat f)
        {
            CT_TrPr b = f.BaseTrPr as CT_TrPr;
            if (!f.height.HasValue || f.height.Value <= 0) return b;
            CT_TrPr tr = new CT_TrPr();
            if (b != null)
            {
                for (int i = 0; i < b.Items.Count; i++)
                {
                    if (b.ItemsElementName[i].ToString() == "trHeight") continue;
                    tr.Items.Add(b.Items[i]);
                    tr.ItemsElementName.Add(b.ItemsElementName[i]);
                }
            }
            CT_Height h = tr.AddNewTrHeight();
            h.val = (ulong)Math.Round(f.height.Value * 20);
            // This stub always writes an at-least height rule, whereas Aspose.Words writes the
            // rule set in RowFormat.HeightRule.
            h.hRule = ST_HeightRule.atLeast;
            return tr;
        }

        private static CT_TcPr TcPrOf(CellFormat f)
        {
            CT_TcPr b = f.BaseTcPr as CT_TcPr;
            BorderCollection bc = f.Borders;
            if (!f.width.HasValue && !f.verticalAlignment.HasValue && !f.horizontalMerge.HasValue &&
                !f.verticalMerge.HasValue && !bc.lineStyle.HasValue)
            {
                return b;
            }
            CT_TcPr p = b != null ? ShallowCopy(b) : new CT_TcPr();
            if (f.width.HasValue)
            {
                p.tcW = new CT_TblWidth { w = Math.Round(f.width.Value * 20).ToString(CultureInfo.InvariantCulture), type = ST_TblWidth.dxa };
            }
            if (f.verticalAlignment.HasValue)
            {
                ST_VerticalJc v = f.verticalAlignment.Value == CellVerticalAlignment.Center ? ST_VerticalJc.center
                    : f.verticalAlignment.Value == CellVerticalAlignment.Bottom ? ST_VerticalJc.bottom : ST_VerticalJc.top;
                p.vAlign = new CT_VerticalJc { val = v };
            }
            if (f.horizontalMerge.HasValue)
            {
                p.hMerge = f.horizontalMerge.Value == CellMerge.None ? null
                    : new CT_HMerge { val = f.horizontalMerge.Value == CellMerge.First ? ST_Merge.restart : ST_Merge.@continue, valSpecified = true };
            }
            if (f.verticalMerge.HasValue)
            {
                p.vMerge = f.verticalMerge.Value == CellMerge.None ? null
                    : new CT_VMerge { val = f.verticalMerge.Value == CellMerge.First ? ST_Merge.restart : ST_Merge.@continue, valSpecified = true };
            }
            if (bc.lineStyle.HasValue)
            {
                CT_TcBorders tb = new CT_TcBorders();
                tb.top = BorderOf(bc);
                tb.left = BorderOf(bc);
                tb.bottom = BorderOf(bc);
                tb.right = BorderOf(bc);
                p.tcBorders = tb;
            }
            return p;
        }

        private static CT_Border BorderOf(BorderCollection bc)
        {
            ST_Border v;
            switch (bc.LineStyle)
            {
                case LineStyle.Single: v = ST_Border.single; break;
                case LineStyle.Double: v = ST_Border.@double; break;
                case LineStyle.Dot: v = ST_Border.dotted; break;
                case LineStyle.Thick: v = ST_Border.thick; break;
                default: v = ST_Border.none; break;
            }
            // In this stub all four sides get the same style and width, and the color is always
            // black; in Aspose.Words each side of CellFormat.Borders keeps its own settings,
            // including its Color.
            return new CT_Border { val = v, sz = (ulong)Math.Max(2, Math.Round(bc.LineWidth * 8)), szSpecified = true, color = "000000", space = 0, spaceSpecified = true };
        }

        /// <summary>A copy of an NPOI property object that shares its parts (the parts are replaced, never changed).</summary>
        private static T ShallowCopy<T>(T src) where T : class, new()
        {
            T dst = new T();
            foreach (PropertyInfo p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                {
                    p.SetValue(dst, p.GetValue(src, null), null);
                }
            }
            return dst;
        }
    }
}
