// Stand-in for Aspose.Words (not on NuGet): the document tree. A Document holds Sections, each a Body of
// Paragraphs and Tables; Paragraphs hold Runs (text), Shapes (images), bookmark marks and merge fields;
// Tables hold Rows of Cells, which hold Paragraphs/Tables again. Only the node operations that the
// project's Word export code uses are here (children, siblings, insert/append/remove, clone, import).
using System;
using System.Collections.Generic;
using System.Text;

namespace Aspose.Words
{
    /// <summary>Kinds of nodes in the tree.</summary>
    public enum NodeType
    {
        Any,
        Document,
        Section,
        Body,
        Paragraph,
        Run,
        Table,
        Row,
        Cell,
        Shape,
        BookmarkStart,
        BookmarkEnd,
        /// <summary>A merge field (the whole field: start, code and result).</summary>
        FieldStart,
        /// <summary>Content of a loaded document that is carried through unchanged (drawings, other fields ...).</summary>
        SpecialChar,
        /// <summary>A block of a loaded document that is carried through unchanged.</summary>
        StructuredDocumentTag
    }

    /// <summary>How imported nodes keep their formatting (both keep the source formatting here).</summary>
    public enum ImportFormatMode
    {
        UseDestinationStyles,
        KeepSourceFormatting,
        KeepDifferentStyles
    }

    /// <summary>Base of every node.</summary>
    public abstract class Node
    {
        private DocumentBase doc;
        internal CompositeNode parent;

        protected Node(DocumentBase doc)
        {
            this.doc = doc;
        }

        public abstract NodeType NodeType { get; }

        /// <summary>The document the node belongs to.</summary>
        internal virtual DocumentBase Document { get { return doc; } }

        public CompositeNode ParentNode { get { return parent; } }

        public Node PreviousSibling
        {
            get
            {
                if (parent == null) return null;
                int i = parent.children.IndexOf(this);
                return i > 0 ? parent.children[i - 1] : null;
            }
        }

        internal Node NextSibling
        {
            get
            {
                if (parent == null) return null;
                int i = parent.children.IndexOf(this);
                return i >= 0 && i < parent.children.Count - 1 ? parent.children[i + 1] : null;
            }
        }

        /// <summary>Takes the node out of its parent.</summary>
        public void Remove()
        {
            if (parent != null)
            {
                parent.RemoveChild(this);
            }
        }

        /// <summary>A copy of the node (with copies of its children when isCloneChildren).</summary>
        public Node Clone(bool isCloneChildren)
        {
            Node n = CloneSelf();
            CompositeNode src = this as CompositeNode;
            if (isCloneChildren && src != null)
            {
                CompositeNode dst = (CompositeNode)n;
                foreach (Node c in src.children)
                {
                    dst.AppendChild(c.Clone(true));
                }
            }
            return n;
        }

        /// <summary>Copy of this node without children.</summary>
        internal abstract Node CloneSelf();

        /// <summary>The text of the node.</summary>
        internal virtual string GetText()
        {
            return "";
        }

        internal void SetDocument(DocumentBase d)
        {
            doc = d;
            CompositeNode cn = this as CompositeNode;
            if (cn != null)
            {
                foreach (Node c in cn.children)
                {
                    c.SetDocument(d);
                }
            }
        }

        internal T GetAncestor<T>() where T : Node
        {
            for (CompositeNode p = parent; p != null; p = p.parent)
            {
                T t = p as T;
                if (t != null) return t;
            }
            return null;
        }
    }

    /// <summary>A node that has children.</summary>
    public abstract class CompositeNode : Node
    {
        internal readonly List<Node> children = new List<Node>();

        protected CompositeNode(DocumentBase doc) : base(doc)
        {
        }

        public NodeCollection ChildNodes { get { return new NodeCollection(children); } }

        internal Node FirstChild { get { return children.Count > 0 ? children[0] : null; } }

        public bool HasChildNodes { get { return children.Count > 0; } }

        public Node AppendChild(Node newChild)
        {
            Detach(newChild);
            children.Add(newChild);
            newChild.parent = this;
            return newChild;
        }

        internal Node PrependChild(Node newChild)
        {
            Detach(newChild);
            children.Insert(0, newChild);
            newChild.parent = this;
            return newChild;
        }

        /// <summary>Puts newChild right after refChild (at the start when refChild is null).</summary>
        public Node InsertAfter(Node newChild, Node refChild)
        {
            if (refChild == null) return PrependChild(newChild);
            Detach(newChild);
            int i = children.IndexOf(refChild);
            if (i < 0) throw new ArgumentException("The reference node is not a child of this node.");
            children.Insert(i + 1, newChild);
            newChild.parent = this;
            return newChild;
        }

        /// <summary>Puts newChild right before refChild (at the end when refChild is null).</summary>
        internal Node InsertBefore(Node newChild, Node refChild)
        {
            if (refChild == null) return AppendChild(newChild);
            Detach(newChild);
            int i = children.IndexOf(refChild);
            if (i < 0) throw new ArgumentException("The reference node is not a child of this node.");
            children.Insert(i, newChild);
            newChild.parent = this;
            return newChild;
        }

        internal Node RemoveChild(Node oldChild)
        {
            if (children.Remove(oldChild))
            {
                oldChild.parent = null;
            }
            return oldChild;
        }

        /// <summary>Children (or all descendants when isDeep) of the given kind, in document order.</summary>
        public NodeCollection GetChildNodes(NodeType nodeType, bool isDeep)
        {
            List<Node> list = new List<Node>();
            Collect(this, nodeType, isDeep, list);
            return new NodeCollection(list);
        }

        internal List<T> Descendants<T>() where T : Node
        {
            List<Node> all = new List<Node>();
            Collect(this, NodeType.Any, true, all);
            List<T> r = new List<T>();
            foreach (Node n in all)
            {
                T t = n as T;
                if (t != null) r.Add(t);
            }
            return r;
        }

        private static void Collect(CompositeNode n, NodeType type, bool deep, List<Node> list)
        {
            foreach (Node c in n.children)
            {
                if (type == NodeType.Any || c.NodeType == type) list.Add(c);
                CompositeNode cc = c as CompositeNode;
                if (deep && cc != null) Collect(cc, type, true, list);
            }
        }

        private static void Detach(Node n)
        {
            if (n.parent != null) n.parent.RemoveChild(n);
        }

        internal override string GetText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Node c in children) sb.Append(c.GetText());
            return sb.ToString();
        }
    }

    /// <summary>A list of nodes.</summary>
    public class NodeCollection
    {
        private readonly List<Node> list;

        internal NodeCollection(List<Node> list)
        {
            this.list = list;
        }

        public int Count { get { return list.Count; } }

        /// <summary>The node at index (a negative index counts from the end); null when out of range.</summary>
        public Node this[int index]
        {
            get
            {
                if (index < 0) index += list.Count;
                return index >= 0 && index < list.Count ? list[index] : null;
            }
        }

    }

    /// <summary>Base of Document.</summary>
    public abstract class DocumentBase : CompositeNode
    {
        protected DocumentBase() : base(null)
        {
        }

        internal override DocumentBase Document { get { return this; } }
    }

    /// <summary>A section: here only its body.</summary>
    public class Section : CompositeNode
    {
        internal Section(DocumentBase doc) : base(doc)
        {
        }

        public override NodeType NodeType { get { return NodeType.Section; } }

        public Body Body
        {
            get
            {
                foreach (Node n in children)
                {
                    Body b = n as Body;
                    if (b != null) return b;
                }
                return null;
            }
        }

        internal override Node CloneSelf()
        {
            return new Section(Document);
        }
    }

    /// <summary>The children of one node type, in document order: the base of Sections, Rows and Cells.</summary>
    public abstract class ChildCollection<T> where T : Node
    {
        private readonly CompositeNode parent;

        internal ChildCollection(CompositeNode parent)
        {
            this.parent = parent;
        }

        internal List<T> List
        {
            get
            {
                List<T> l = new List<T>();
                foreach (Node n in parent.children)
                {
                    T t = n as T;
                    if (t != null) l.Add(t);
                }
                return l;
            }
        }

        public T this[int index] { get { return List[index]; } }
    }

    /// <summary>The sections of a document.</summary>
    public class SectionCollection : ChildCollection<Section>
    {
        internal SectionCollection(CompositeNode doc) : base(doc)
        {
        }

        public int Count { get { return List.Count; } }
    }

    /// <summary>Main text of a section: Paragraphs and Tables.</summary>
    public class Body : CompositeNode
    {
        internal Body(DocumentBase doc) : base(doc)
        {
        }

        public override NodeType NodeType { get { return NodeType.Body; } }

        internal Paragraph FirstParagraph { get { return FirstOf<Paragraph>(children); } }

        public Paragraph LastParagraph { get { return LastOf<Paragraph>(children); } }

        internal override Node CloneSelf()
        {
            return new Body(Document);
        }

        internal static T FirstOf<T>(List<Node> list) where T : Node
        {
            foreach (Node n in list)
            {
                T t = n as T;
                if (t != null) return t;
            }
            return null;
        }

        internal static T LastOf<T>(List<Node> list) where T : Node
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                T t = list[i] as T;
                if (t != null) return t;
            }
            return null;
        }
    }

    /// <summary>A paragraph: runs of text, images, bookmark marks and merge fields.</summary>
    public class Paragraph : CompositeNode
    {
        private ParagraphFormat format = new ParagraphFormat();

        internal Paragraph(DocumentBase doc) : base(doc)
        {
        }

        public override NodeType NodeType { get { return NodeType.Paragraph; } }

        internal ParagraphFormat ParagraphFormat { get { return format; } }

        internal void SetFormat(ParagraphFormat f)
        {
            format = f;
        }

        internal override Node CloneSelf()
        {
            Paragraph p = new Paragraph(Document);
            p.format = format.Copy();
            return p;
        }

        internal override string GetText()
        {
            return base.GetText() + "\r";
        }
    }

    /// <summary>A piece of text with one formatting.</summary>
    public class Run : Node
    {
        private Font font = new Font();

        public Run(DocumentBase doc, string text) : base(doc)
        {
            Text = text ?? "";
        }

        public override NodeType NodeType { get { return NodeType.Run; } }

        internal string Text { get; set; }

        internal Font Font { get { return font; } }

        internal void SetFont(Font f)
        {
            font = f;
        }

        internal override Node CloneSelf()
        {
            Run r = new Run(Document, Text);
            r.font = font.Copy();
            return r;
        }

        internal override string GetText()
        {
            return Text;
        }
    }

    /// <summary>Start mark of a bookmark.</summary>
    internal class BookmarkStart : Node
    {
        internal BookmarkStart(DocumentBase doc, string name) : base(doc)
        {
            Name = name;
        }

        public override NodeType NodeType { get { return NodeType.BookmarkStart; } }

        internal string Name { get; set; }

        internal string Id { get; set; }

        internal override Node CloneSelf()
        {
            return new BookmarkStart(Document, Name) { Id = Id };
        }
    }

    /// <summary>End mark of a bookmark.</summary>
    internal class BookmarkEnd : Node
    {
        internal BookmarkEnd(DocumentBase doc, string name) : base(doc)
        {
            Name = name;
        }

        public override NodeType NodeType { get { return NodeType.BookmarkEnd; } }

        internal string Name { get; set; }

        internal string Id { get; set; }

        internal override Node CloneSelf()
        {
            return new BookmarkEnd(Document, Name) { Id = Id };
        }
    }

    /// <summary>A MERGEFIELD (or a «name» placeholder) of a template, merged by MailMerge.</summary>
    internal class MergeFieldNode : Node
    {
        public MergeFieldNode(DocumentBase doc, string fieldName, Font font) : base(doc)
        {
            FieldName = fieldName;
            Font = font ?? new Font();
        }

        public override NodeType NodeType { get { return NodeType.FieldStart; } }

        /// <summary>The name as written in the template, e.g. "sName", "Image:sPic", "TableStart:T1".</summary>
        public string FieldName { get; private set; }

        public Font Font { get; private set; }

        internal override Node CloneSelf()
        {
            return new MergeFieldNode(Document, FieldName, Font.Copy());
        }

        internal override string GetText()
        {
            return "\u00AB" + FieldName + "\u00BB";
        }
    }

    /// <summary>
    /// Inline content of a loaded .docx carried through as it was (a drawing, a hyperlink, another field ...).
    /// It is written back only into the document it came from.
    /// </summary>
    internal class RawInline : Node
    {
        public RawInline(DocumentBase doc, object item, string elementName, object runProperties, bool inRun, string text) : base(doc)
        {
            Item = item;
            ElementName = elementName;
            RunProperties = runProperties;
            InRun = inRun;
            Text = text ?? "";
            Origin = doc;
        }

        public override NodeType NodeType { get { return NodeType.SpecialChar; } }

        public object Item { get; private set; }
        public string ElementName { get; private set; }
        public object RunProperties { get; private set; }
        /// <summary>True: a run item (goes into a w:r); false: a paragraph item.</summary>
        public bool InRun { get; private set; }
        public string Text { get; private set; }
        public DocumentBase Origin { get; private set; }

        internal override Node CloneSelf()
        {
            RawInline r = new RawInline(Document, Item, ElementName, RunProperties, InRun, Text);
            r.Origin = Origin;
            return r;
        }

        internal override string GetText()
        {
            return Text;
        }
    }

    /// <summary>A block of a loaded .docx carried through as it was; written back only into its own document.</summary>
    internal class RawBlock : Node
    {
        public RawBlock(DocumentBase doc, object item, string elementName) : base(doc)
        {
            Item = item;
            ElementName = elementName;
            Origin = doc;
        }

        public override NodeType NodeType { get { return NodeType.StructuredDocumentTag; } }

        public object Item { get; private set; }
        public string ElementName { get; private set; }
        public DocumentBase Origin { get; private set; }

        internal override Node CloneSelf()
        {
            RawBlock r = new RawBlock(Document, Item, ElementName);
            r.Origin = Origin;
            return r;
        }
    }

    /// <summary>Copies nodes of one document for insertion into another.</summary>
    public class NodeImporter
    {
        private readonly DocumentBase dst;

        public NodeImporter(DocumentBase srcDoc, DocumentBase dstDoc, ImportFormatMode importFormatMode)
        {
            dst = dstDoc;
        }

        /// <summary>A copy of srcNode that belongs to the destination document.</summary>
        public Node ImportNode(Node srcNode, bool isImportChildren)
        {
            Node n = srcNode.Clone(isImportChildren);
            n.SetDocument(dst);
            return n;
        }
    }
}
