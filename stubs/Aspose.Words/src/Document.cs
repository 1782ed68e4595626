// Stand-in for Aspose.Words (a paid library, not on NuGet). The project uses it to fill Word templates
// (bookmarks, mail-merge fields, merge regions, table cells) and to build documents with DocumentBuilder,
// then to save them to a file or to the HTTP response. This replacement keeps a small document tree
// (Nodes.cs) and hands the file work on to NPOI's Word support (NPOI.XWPF):
//  - new Document(path) opens a .docx (Office Open XML) file through XWPFDocument; a binary .doc can not
//    be opened and gives a NotSupportedException;
//  - Save writes .docx through XWPF (a .doc request is written with .docx content); a loaded template is
//    saved into its own package, so its styles, headers, page setup and pictures stay;
//  - SaveFormat.Pdf writes a plain text PDF (text of paragraphs and table rows, no pictures).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using Aspose.Words.Reporting;
using Aspose.Words.Saving;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    /// <summary>File formats for Save.</summary>
    public enum SaveFormat
    {
        Unknown = 0,
        Doc = 10,
        Docx = 20,
        Pdf = 40
    }

    /// <summary>How a browser is told to show a document sent in the response.</summary>
    public enum ContentDisposition
    {
        Attachment,
        Inline
    }

    /// <summary>A Word document.</summary>
    public class Document : DocumentBase
    {
        private readonly MailMerge mailMerge;
        internal readonly NPOI.XWPF.UserModel.XWPFDocument Package;

        /// <summary>A new blank document with one empty paragraph.</summary>
        public Document()
        {
            mailMerge = new MailMerge(this);
            Package = new NPOI.XWPF.UserModel.XWPFDocument();
            Section s = new Section(this);
            Body b = new Body(this);
            s.AppendChild(b);
            b.AppendChild(new Paragraph(this));
            AppendChild(s);
        }

        /// <summary>Opens a .docx file.</summary>
        public Document(string fileName) : this(File.ReadAllBytes(fileName), fileName)
        {
        }

        private Document(byte[] bytes, string name)
        {
            mailMerge = new MailMerge(this);
            if (bytes.Length < 4 || bytes[0] != (byte)'P' || bytes[1] != (byte)'K')
            {
                throw new NotSupportedException("Only .docx (Office Open XML) documents can be opened here; " + name + " is not one (a binary .doc must be saved as .docx first).");
            }
            Package = new NPOI.XWPF.UserModel.XWPFDocument(new MemoryStream(bytes));
            DocxReader.Read(this, Package);
        }

        public override NodeType NodeType { get { return NodeType.Document; } }

        public SectionCollection Sections { get { return new SectionCollection(this); } }

        internal Section FirstSection { get { return Body.FirstOf<Section>(children); } }

        public Section LastSection { get { return Body.LastOf<Section>(children); } }

        /// <summary>The whole document as a range (for its bookmarks and text).</summary>
        public Range Range { get { return new Range(this); } }

        public MailMerge MailMerge { get { return mailMerge; } }

        internal override Node CloneSelf()
        {
            throw new NotSupportedException("A Document can not be cloned here.");
        }

        /// <summary>Saves to a file in the given format.</summary>
        public void Save(string fileName, SaveFormat saveFormat)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                Save(fs, saveFormat);
            }
        }

        /// <summary>Saves to a stream in the given format.</summary>
        internal void Save(Stream stream, SaveFormat saveFormat)
        {
            if (saveFormat == SaveFormat.Pdf)
            {
                PdfWriter.Write(this, stream);
            }
            else
            {
                DocxWriter.Write(this, stream);
            }
        }

        /// <summary>
        /// Sends the document in the HTTP response, in the format of saveOptions or else of fileName's
        /// extension (.docx when unknown), named fileName; later output of the page is not sent.
        /// </summary>
        public void Save(HttpResponse response, string fileName, ContentDisposition contentDisposition, SaveOptions saveOptions)
        {
            SaveFormat format = saveOptions != null ? saveOptions.SaveFormat : FormatOf(fileName);
            MemoryStream ms = new MemoryStream();
            Save(ms, format);
            string ct = format == SaveFormat.Pdf ? "application/pdf"
                : format == SaveFormat.Doc ? "application/msword"
                : "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
            string enc = HttpUtility.UrlEncode(fileName ?? "", Encoding.UTF8).Replace("+", "%20");
            response.Clear();
            response.ContentType = ct;
            response.AddHeader("Content-Disposition",
                (contentDisposition == ContentDisposition.Inline ? "inline" : "attachment") +
                "; filename=\"" + enc + "\"; filename*=UTF-8''" + enc);
            response.BinaryWrite(ms.ToArray());
            // The export pages go on rendering their own markup after this call; the document has
            // been sent, so whatever they write afterwards is kept out of the download.
            response.Flush();
            response.SuppressContent = true;
        }

        internal static SaveFormat FormatOf(string fileName)
        {
            string ext = "";
            int dot = (fileName ?? "").LastIndexOf('.');
            if (dot >= 0) ext = fileName.Substring(dot + 1).ToLowerInvariant();
            switch (ext)
            {
                case "pdf": return SaveFormat.Pdf;
                case "doc": return SaveFormat.Doc;
                default: return SaveFormat.Docx;
            }
        }

        /// <summary>The merge field to move to first by DocumentBuilder.MoveToMergeField (the one being merged).</summary>
        internal MergeFieldNode CurrentMergeField;
    }

    /// <summary>A part of a document; here always the whole document.</summary>
    public class Range
    {
        private readonly Document doc;

        internal Range(Document doc)
        {
            this.doc = doc;
        }

        public BookmarkCollection Bookmarks { get { return new BookmarkCollection(doc); } }

        internal string Text { get { return doc.GetText(); } }
    }

    /// <summary>The bookmarks of a document, in document order.</summary>
    public class BookmarkCollection : IEnumerable<Bookmark>
    {
        private readonly List<Bookmark> list = new List<Bookmark>();

        internal BookmarkCollection(Document doc)
        {
            List<BookmarkEnd> ends = doc.Descendants<BookmarkEnd>();
            foreach (BookmarkStart s in doc.Descendants<BookmarkStart>())
            {
                BookmarkEnd e = ends.Find(x => (x.Id != null && x.Id == s.Id) || (x.Id == null && x.Name == s.Name));
                list.Add(new Bookmark(s, e));
            }
        }

        internal Bookmark this[string name]
        {
            get { return list.Find(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public IEnumerator<Bookmark> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A bookmark: its name and the text between its start and end marks.</summary>
    public class Bookmark
    {
        private readonly BookmarkStart start;
        private readonly BookmarkEnd end;

        internal Bookmark(BookmarkStart start, BookmarkEnd end)
        {
            this.start = start;
            this.end = end;
        }

        public string Name
        {
            get { return start.Name; }
        }

        /// <summary>
        /// The text between the marks. Setting it replaces that content with one run of the new text,
        /// formatted like the first run it replaces (or the run before the bookmark).
        /// </summary>
        public string Text
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (Node n = start.NextSibling; n != null && n != end; n = n.NextSibling)
                {
                    sb.Append(n.GetText());
                }
                return sb.ToString();
            }
            set
            {
                CompositeNode para = start.ParentNode;
                if (para == null) return;
                List<Node> remove = new List<Node>();
                for (Node n = start.NextSibling; n != null && n != end; n = n.NextSibling)
                {
                    remove.Add(n);
                }
                CompositeNode endPara = null;
                if (end != null && end.ParentNode != null && end.ParentNode != para)
                {
                    endPara = end.ParentNode;
                    for (Node n = endPara.FirstChild; n != null && n != end; n = n.NextSibling)
                    {
                        remove.Add(n);
                    }
                    if (endPara.ParentNode == para.ParentNode)
                    {
                        // Blocks between the two paragraphs go; the end paragraph's rest joins the start paragraph.
                        for (Node n = para.NextSibling; n != null && n != endPara; n = n.NextSibling)
                        {
                            remove.Add(n);
                        }
                    }
                    else
                    {
                        endPara = null;
                    }
                }
                Run model = (Run)remove.Find(n => n is Run);
                for (Node n = start.PreviousSibling; model == null && n != null; n = n.PreviousSibling)
                {
                    model = n as Run;
                }
                foreach (Node n in remove) n.Remove();
                if (endPara != null)
                {
                    foreach (Node n in new List<Node>(endPara.children)) para.AppendChild(n);
                    endPara.Remove();
                }
                Run r = new Run(start.Document, value ?? "");
                if (model != null) r.SetFont(model.Font.Copy());
                para.InsertAfter(r, start);
            }
        }
    }
}

namespace Aspose.Words.Saving
{
    /// <summary>Base of the save options.</summary>
    public abstract class SaveOptions
    {
        public abstract SaveFormat SaveFormat { get; set; }
    }

    /// <summary>Options for saving as PDF.</summary>
    public class PdfSaveOptions : SaveOptions
    {
        private SaveFormat format = SaveFormat.Pdf;

        public override SaveFormat SaveFormat
        {
            get { return format; }
            set { format = value; }
        }
    }
}
