// Stand-in for Aspose.Words.Reporting (not on NuGet): mail merge into a template's merge fields.
// A merge field is a MERGEFIELD field of the .docx (complex or simple field) or a «name» placeholder
// typed as text. Execute fills the fields whose names are given; "Image:name" fields take a picture
// (the value is a file path or bytes). ExecuteWithRegions repeats the region between the fields
// "TableStart:T" and "TableEnd:T" (T = the DataTable's name) once for each row: the table rows holding
// them when they are in a table, else the paragraphs from one to the other. An IFieldMergingCallback
// may put the value in itself (e.g. through DocumentBuilder.MoveToMergeField + InsertHtml); a field it
// leaves in place gets the value as plain text (image fields: the picture).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;

namespace Aspose.Words.Reporting
{
    /// <summary>Called for every merge field being filled.</summary>
    public interface IFieldMergingCallback
    {
        void FieldMerging(FieldMergingArgs args);

        void ImageFieldMerging(ImageFieldMergingArgs args);
    }

    /// <summary>Data of a text field being merged.</summary>
    public class FieldMergingArgs
    {
        internal FieldMergingArgs(Document doc, string fieldName, string documentFieldName, object fieldValue)
        {
            Document = doc;
            FieldName = fieldName;
            DocumentFieldName = documentFieldName;
            FieldValue = fieldValue;
        }

        public Document Document { get; private set; }

        /// <summary>The name in the data source.</summary>
        public string FieldName { get; private set; }

        /// <summary>The name as written in the template (without an "Image:" prefix).</summary>
        public string DocumentFieldName { get; private set; }

        public object FieldValue { get; set; }
    }

    /// <summary>Data of an "Image:" field being merged.</summary>
    public class ImageFieldMergingArgs : FieldMergingArgs
    {
        internal ImageFieldMergingArgs(Document doc, string fieldName, string documentFieldName, object fieldValue)
            : base(doc, fieldName, documentFieldName, fieldValue)
        {
        }
    }

    /// <summary>Mail merge of a document.</summary>
    public class MailMerge
    {
        private readonly Document doc;

        internal MailMerge(Document doc)
        {
            this.doc = doc;
        }

        public IFieldMergingCallback FieldMergingCallback { get; set; }

        /// <summary>Fills the fields named in fieldNames with the values at the same positions.</summary>
        public void Execute(string[] fieldNames, object[] values)
        {
            foreach (MergeFieldNode f in doc.Descendants<MergeFieldNode>())
            {
                if (f.ParentNode == null) continue;
                bool isImage;
                string key = KeyOf(f.FieldName, out isImage);
                if (key == null) continue;
                int i = Array.FindIndex(fieldNames, n => string.Equals(n, key, StringComparison.OrdinalIgnoreCase));
                if (i < 0 || i >= values.Length) continue;
                MergeOne(f, fieldNames[i], key, values[i], isImage);
            }
        }

        /// <summary>Repeats the region named after the table once for every row and fills it with the row.</summary>
        public void ExecuteWithRegions(DataTable dataTable)
        {
            string name = dataTable.TableName;
            List<MergeFieldNode> fields = doc.Descendants<MergeFieldNode>();
            MergeFieldNode start = fields.Find(f => string.Equals(f.FieldName, "TableStart:" + name, StringComparison.OrdinalIgnoreCase));
            MergeFieldNode end = fields.Find(f => string.Equals(f.FieldName, "TableEnd:" + name, StringComparison.OrdinalIgnoreCase));
            if (start == null || end == null) return;

            // A region inside a table repeats the table rows; elsewhere the body paragraphs/tables.
            CompositeNode container = CommonAncestor(start, end);
            if (container is Paragraph) container = container.ParentNode;
            if (container is Cell) container = container.ParentNode;
            if (container is Row) container = container.ParentNode;
            if (container == null) return;
            Node first = ChildOf(container, start);
            Node last = ChildOf(container, end);
            List<Node> blocks = new List<Node>();
            for (Node n = first; n != null; n = n.NextSibling)
            {
                blocks.Add(n);
                if (n == last) break;
            }

            foreach (DataRow row in dataTable.Rows)
            {
                List<Node> copy = new List<Node>();
                foreach (Node b in blocks)
                {
                    Node c = b.Clone(true);
                    container.InsertBefore(c, first);
                    copy.Add(c);
                }
                foreach (Node c in copy)
                {
                    MergeRow(c, dataTable, row);
                }
            }
            foreach (Node b in blocks) b.Remove();
        }

        private void MergeRow(Node block, DataTable table, DataRow row)
        {
            CompositeNode cn = block as CompositeNode;
            if (cn == null) return;
            foreach (MergeFieldNode f in cn.Descendants<MergeFieldNode>())
            {
                if (f.ParentNode == null) continue;
                if (f.FieldName.StartsWith("TableStart:", StringComparison.OrdinalIgnoreCase) ||
                    f.FieldName.StartsWith("TableEnd:", StringComparison.OrdinalIgnoreCase))
                {
                    f.Remove();
                    continue;
                }
                bool isImage;
                string key = KeyOf(f.FieldName, out isImage);
                if (key == null || !table.Columns.Contains(key)) continue;
                DataColumn col = table.Columns[key];
                MergeOne(f, col.ColumnName, key, row[col], isImage);
            }
        }

        private void MergeOne(MergeFieldNode field, string fieldName, string documentFieldName, object value, bool isImage)
        {
            doc.CurrentMergeField = field;
            try
            {
                if (isImage)
                {
                    ImageFieldMergingArgs a = new ImageFieldMergingArgs(doc, fieldName, documentFieldName, value);
                    if (FieldMergingCallback != null) FieldMergingCallback.ImageFieldMerging(a);
                    if (field.ParentNode != null)
                    {
                        Shape s = ImageOf(a.FieldValue);
                        if (s != null) field.ParentNode.InsertAfter(s, field);
                        field.Remove();
                    }
                }
                else
                {
                    FieldMergingArgs a = new FieldMergingArgs(doc, fieldName, documentFieldName, value);
                    if (FieldMergingCallback != null) FieldMergingCallback.FieldMerging(a);
                    if (field.ParentNode != null)
                    {
                        Run r = new Run(doc, TextOf(a.FieldValue));
                        r.SetFont(field.Font.Copy());
                        field.ParentNode.InsertAfter(r, field);
                        field.Remove();
                    }
                }
            }
            finally
            {
                doc.CurrentMergeField = null;
            }
        }

        private Shape ImageOf(object value)
        {
            Shape s = new Shape(doc, ShapeType.Image);
            byte[] bytes = value as byte[];
            string path = value as string;
            if (bytes != null)
            {
                s.ImageData.SetImage(new MemoryStream(bytes));
            }
            else if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                s.ImageData.SetImage(path);
            }
            else
            {
                return null;
            }
            return s;
        }

        internal static string TextOf(object v)
        {
            if (v == null || v is DBNull) return "";
            IFormattable f = v as IFormattable;
            return f != null ? f.ToString(null, CultureInfo.CurrentCulture) : v.ToString();
        }

        /// <summary>The data name of a field ("Image:x" gives x with isImage); null for region marks.</summary>
        private static string KeyOf(string fieldName, out bool isImage)
        {
            isImage = false;
            if (fieldName.StartsWith("TableStart:", StringComparison.OrdinalIgnoreCase) ||
                fieldName.StartsWith("TableEnd:", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            if (fieldName.StartsWith("Image:", StringComparison.OrdinalIgnoreCase))
            {
                isImage = true;
                return fieldName.Substring(6).Trim();
            }
            return fieldName;
        }

        private static CompositeNode CommonAncestor(Node a, Node b)
        {
            List<CompositeNode> pa = new List<CompositeNode>();
            for (CompositeNode p = a.ParentNode; p != null; p = p.ParentNode) pa.Add(p);
            for (CompositeNode p = b.ParentNode; p != null; p = p.ParentNode)
            {
                if (pa.Contains(p)) return p;
            }
            return null;
        }

        private static Node ChildOf(CompositeNode container, Node n)
        {
            while (n != null && n.ParentNode != container) n = n.ParentNode;
            return n;
        }
    }
}
