/*
 * Holds formatting settings for Aspose.Words text and table output, and supplies a mail-merge
 * callback that changes how field values are placed. WordAppSet carries paragraph text options,
 * and WordAppTable carries row and cell options plus a WordAppSet for the cell text. The callback
 * writes each merged text value as HTML at its field. It inserts images for three named image
 * fields, two of them at fixed sizes.
 */
using System;
using System.Web;
using System.Drawing.Imaging;
using Aspose.Words;
using System.Data.Odbc;
using Aspose.Words.Tables;
using Aspose.Words.Reporting;
using Us.Entity;
using Aspose.Words.Drawing;
using Us.BLL;
using System.Web.UI.HtmlControls;
using ICSharpCode.SharpZipLib.Zip;

namespace LanviRen.Extend
{
    public class WordAppSet
    {
        public bool fBold;
        public double fSize;
        public ParagraphAlignment fAlign;
        public string fText;
        public bool fIsEnter;

        /// <summary>
        /// Defaults give 11-point, left-aligned, non-bold, empty text with fIsEnter set.
        /// </summary>
        public WordAppSet()
        {
            fBold = false;
            fSize = 11;
            fAlign = ParagraphAlignment.Left;
            fText = "";
            fIsEnter = true;
        }
    }


    public class WordAppTable
    {
        public double Height;
        public double Width;
        public RowAlignment tAlign;
        public CellVerticalAlignment tVlign;
        public WordAppSet mWordAppSet;
        public bool tIsEndRow;
        public string sImagesPath;
        public int iCurrentNumber;
        public CellMerge mCellMerge;

        /// <summary>
        /// mWordAppSet is not set here and stays null until a caller assigns it.
        /// </summary>
        public WordAppTable()
        {
            Height = 18;
            Width = 500;
            tAlign = RowAlignment.Left;
            tVlign = CellVerticalAlignment.Center;
            tIsEndRow = false;
            sImagesPath = "";
            iCurrentNumber = 0;
            mCellMerge = CellMerge.None;
        }
    }


}
namespace DocumentMerging {
    internal class FieldMergingCallback : IFieldMergingCallback {
        /// <summary>
        /// Inserting the value as HTML lets markup in the data keep its formatting instead of
        /// appearing as literal text.
        /// </summary>
        void IFieldMergingCallback.FieldMerging(FieldMergingArgs e)
        {
        DocumentBuilder builder = new DocumentBuilder(e.Document);

        builder.MoveToMergeField(e.FieldName);
        // A null merge value is inserted as an empty string.
        builder.InsertHtml(Convert.ToString(e.FieldValue));
        }
        void IFieldMergingCallback.ImageFieldMerging(ImageFieldMergingArgs e)
        {
            // Matches on the field name as written in the template, and the value's string is
            // passed to InsertImage as the image source.
            if (e.DocumentFieldName.Equals("BODEVISHOSE"))
            {
                DocumentBuilder builder = new DocumentBuilder(e.Document);
                builder.MoveToMergeField(e.FieldName);
                Shape shape = builder.InsertImage(e.FieldValue.ToString());
                shape.Left = 0.0;
                shape.Top = 0.0;
                // Sizes are in points, so 102 by 135 and 81 by 108 both give a shape about three
                // wide to four high.
                shape.Width = 102.0;
                shape.Height = 135.0;
            }
            if (e.DocumentFieldName.Equals("BODENOZZLE"))
            {
                DocumentBuilder builder = new DocumentBuilder(e.Document);
                builder.MoveToMergeField(e.FieldName);
                Shape shape = builder.InsertImage(e.FieldValue.ToString());
                shape.Left = 0.0;
                shape.Top = 0.0;
                shape.Width = 81.0;
                shape.Height = 108.0;
            }
            if (e.DocumentFieldName.Equals("BODEQRCODE"))
            {
                DocumentBuilder builder = new DocumentBuilder(e.Document);
                builder.MoveToMergeField(e.FieldName);
                Shape shape = builder.InsertImage(e.FieldValue.ToString());
                shape.Left = 0.0;
                // No size is set here, so the QR code image keeps the size InsertImage gives it.
                shape.Top = 0.0;
            }
    }

}
}
