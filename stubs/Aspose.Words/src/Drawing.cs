// Stand-in for Aspose.Words.Drawing (not on NuGet): an inline picture (Shape with ImageData), written into
// the .docx by NPOI (XWPFRun.AddPicture). Position and wrapping values are kept but every picture is
// written inline.
using System;
using System.IO;

namespace Aspose.Words.Drawing
{
    public enum ShapeType
    {
        Image = 75
    }

    public enum HorizontalAlignment
    {
        None,
        Left,
        Center,
        Right,
        Inside,
        Outside
    }

    public enum VerticalAlignment
    {
        None,
        Top,
        Center,
        Bottom,
        Inside,
        Outside
    }

    public enum WrapType
    {
        None,
        Inline,
        TopBottom,
        Square,
        Tight,
        Through
    }

    /// <summary>A picture placed in a paragraph.</summary>
    public class Shape : Node
    {
        private readonly ImageData imageData;
        private double? width;
        private double? height;

        public Shape(DocumentBase doc, ShapeType shapeType) : base(doc)
        {
            ShapeType = shapeType;
            imageData = new ImageData();
            WrapType = WrapType.Inline;
        }

        public override NodeType NodeType { get { return NodeType.Shape; } }

        internal ShapeType ShapeType { get; private set; }

        public ImageData ImageData { get { return imageData; } }

        /// <summary>Width in points (the picture's own size until set).</summary>
        public double Width
        {
            get { return width ?? imageData.NaturalWidth; }
            set { width = value; }
        }

        /// <summary>Height in points (the picture's own size until set).</summary>
        public double Height
        {
            get { return height ?? imageData.NaturalHeight; }
            set { height = value; }
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public WrapType WrapType { get; set; }

        internal override Node CloneSelf()
        {
            Shape s = new Shape(Document, ShapeType);
            s.imageData.CopyFrom(imageData);
            s.width = width;
            s.height = height;
            s.Left = Left;
            s.Top = Top;
            s.HorizontalAlignment = HorizontalAlignment;
            s.VerticalAlignment = VerticalAlignment;
            s.WrapType = WrapType;
            return s;
        }
    }

    /// <summary>The picture of a Shape.</summary>
    public class ImageData
    {
        internal byte[] Bytes;
        /// <summary>NPOI picture type (NPOI.XWPF.UserModel.PictureType).</summary>
        internal int PictureType;
        internal double NaturalWidth;
        internal double NaturalHeight;

        /// <summary>
        /// HasImage is internal in this stub, while Aspose.Words exposes it as a public property of
        /// ImageData.
        /// </summary>
        internal bool HasImage { get { return Bytes != null; } }

        /// <summary>Reads the picture from a file.</summary>
        public void SetImage(string fileName)
        {
            SetImage(File.ReadAllBytes(fileName));
        }

        /// <summary>Reads the picture from a stream.</summary>
        internal void SetImage(Stream stream)
        {
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            SetImage(ms.ToArray());
        }

        private void SetImage(byte[] bytes)
        {
            using (MemoryStream ms = new MemoryStream(bytes))
            using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms))
            {
                float dx = img.HorizontalResolution > 1 ? img.HorizontalResolution : 96;
                float dy = img.VerticalResolution > 1 ? img.VerticalResolution : 96;
                NaturalWidth = img.Width * 72.0 / dx;
                NaturalHeight = img.Height * 72.0 / dy;
                System.Drawing.Imaging.ImageFormat f = img.RawFormat;
                if (f.Equals(System.Drawing.Imaging.ImageFormat.Jpeg))
                {
                    PictureType = (int)NPOI.XWPF.UserModel.PictureType.JPEG;
                    Bytes = bytes;
                }
                else if (f.Equals(System.Drawing.Imaging.ImageFormat.Png))
                {
                    PictureType = (int)NPOI.XWPF.UserModel.PictureType.PNG;
                    Bytes = bytes;
                }
                else if (f.Equals(System.Drawing.Imaging.ImageFormat.Gif))
                {
                    PictureType = (int)NPOI.XWPF.UserModel.PictureType.GIF;
                    Bytes = bytes;
                }
                else
                {
                    // Other kinds (bmp, ico, tiff ...) are stored as PNG.
                    using (MemoryStream png = new MemoryStream())
                    {
                        img.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                        Bytes = png.ToArray();
                    }
                    PictureType = (int)NPOI.XWPF.UserModel.PictureType.PNG;
                }
            }
        }

        internal void CopyFrom(ImageData o)
        {
            Bytes = o.Bytes;
            PictureType = o.PictureType;
            NaturalWidth = o.NaturalWidth;
            NaturalHeight = o.NaturalHeight;
        }
    }
}
