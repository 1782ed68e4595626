/*
 * Wraps an Aspose.Words Document and a DocumentBuilder bound to it, so callers can build a Word
 * document or fill a loaded template, then save it to disk or stream it to the HTTP client. Both
 * constructors create the pair, and every builder method writes at the builder's cursor.
 * Formatting set by one call, such as bold, font size, alignment or cell borders, therefore
 * carries into later calls until it is set again. Table cells are added by calling StartTable,
 * then one InsertTable, InsertTableImages or InsertFile per cell with tIsEndRow on each row's last
 * cell, then EndTable. The bookmark, mail-merge and table-lookup methods act on whatever the
 * document already contains.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Data;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Aspose.Words;
using Aspose.Words.Saving;
namespace LanviRen.Extend
{
    /// <summary> 

    /// aspose.word的word实现类 

    /// </summary> 

    public class AsposeWordApp
    {

        /// <summary>
        /// The document being built or filled; every insert, replace and save method reads or
        /// changes it.
        /// </summary>
        Document wordDoc1;

        /// <summary>
        /// Builder cursor over wordDoc1; its font, paragraph, row and cell formatting persist from
        /// one call to the next.
        /// </summary>
        DocumentBuilder wordApplic;

        /// <summary>
        /// When true, SaveAs writes a file at a server path; when false, the default set by both
        /// constructors, it sends the document as a download through the current HTTP response.
        /// </summary>
        public bool bSaveIsDir;
        public AsposeWordApp()
        {
            bSaveIsDir = false;
            wordDoc1 = new Document();//初始化doc对象 

            wordApplic = new DocumentBuilder(wordDoc1);//初始化写word操作.  
        }

        public AsposeWordApp(string sPath)
        {
            bSaveIsDir = false;
            wordDoc1 = new Document(sPath);//初始化doc对象 

            wordApplic = new DocumentBuilder(wordDoc1);//初始化写word操作.  
        }
        /// <summary> 

        /// 这个是可以设置是保存到服务器 还是 发送到客户端 

        /// </summary> 

        /// <param name="sFileName"></param> 

        public void SaveAs(string sFileName)
        {
            // On disk the format comes from the extension, case-insensitively: "Report.PDF" is
            // saved as PDF, while any other name, ".doc" included, is saved as DOCX.
            if (bSaveIsDir)
            {
                if (sFileName.ToLower().EndsWith(".pdf"))
                {
                    wordDoc1.Save(sFileName, SaveFormat.Pdf);
                }
                else
                {
                    wordDoc1.Save(sFileName, SaveFormat.Docx);
                }
            }
            else
            {
                // 指定 PDF 兼容性 
                PdfSaveOptions options = new PdfSaveOptions();
                // The extension is the text after the last dot, so "a.b.pdf" gives "pdf"; a name
                // with no dot is compared as a whole.
                string[] strs = sFileName.Split('.');
                if (strs[strs.Length - 1].ToLower() == "pdf")
                {
                    options.SaveFormat = SaveFormat.Pdf;
                    // Needs a live HttpContext; the browser receives the file as an attachment
                    // named sFileName.
                    wordDoc1.Save(HttpContext.Current.Response, sFileName, Aspose.Words.ContentDisposition.Attachment, options);
                }
                else
                {
                    // With null options, Aspose picks the output format from the extension of
                    // sFileName.
                    wordDoc1.Save(HttpContext.Current.Response, sFileName, Aspose.Words.ContentDisposition.Attachment, (PdfSaveOptions)null);
                }
            }
        }
        /// <summary> 

        /// 开始Table 

        /// </summary> 

        public void StartTable()
        {
            // Must come before the first cell of a new table is inserted.
            wordApplic.StartTable();
        }
        /// <summary> 

        /// 结束Table 

        /// </summary> 

        public void EndTable()
        {
            // Call after the last row has been closed through tIsEndRow.
            wordApplic.EndTable();
        }

        /// <summary> 

        /// 插入文本 

        /// </summary> 

        /// <param name="wSet"></param> 

        public void InsertText(WordAppSet wSet)
        {
            // These settings stay on the builder, so later text, including table cell text,
            // inherits them until changed.
            wordApplic.Bold = wSet.fBold;

            wordApplic.Font.Size = wSet.fSize;

            wordApplic.ParagraphFormat.Alignment = wSet.fAlign;

            //插入段落 

            if (wSet.fIsEnter)
            {

                // Writeln closes the paragraph after the text, so the next write starts a new
                // paragraph; Write leaves the cursor in the same paragraph.
                wordApplic.Writeln(wSet.fText);

            }
            else
            {

                wordApplic.Write(wSet.fText);

            }
        }
        /// <summary> 

        /// 插入Table 

        /// </summary> 

        /// <param name="wTSet"></param> 

        public void InsertTable(WordAppTable wTSet)
        {
            //插入单元格 

            wordApplic.InsertCell();
            //行高 
            wordApplic.RowFormat.Height = wTSet.Height;

            //单元格宽度 

            wordApplic.CellFormat.Width = wTSet.Width;

            // Row alignment places the whole row on the page; the paragraph alignment below places
            // text inside the cell.
            wordApplic.RowFormat.Alignment = wTSet.tAlign;

            //字体大小和单元格内容排列方式 

            wordApplic.ParagraphFormat.Alignment = wTSet.mWordAppSet.fAlign;
            //垂直方向 

            wordApplic.CellFormat.VerticalAlignment = wTSet.tVlign;

            //设置单元格样式 

            wordApplic.CellFormat.Borders.LineStyle = LineStyle.Single;

            //边框宽度 

            wordApplic.CellFormat.Borders.LineWidth = 0.5;

            //垂直合并方式 

            wordApplic.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.None;

            // Both merge flags are reset first because CellFormat carries over from the previous
            // cell; the caller's vertical merge value then replaces the reset one.
            wordApplic.CellFormat.VerticalMerge = Aspose.Words.Tables.CellMerge.None;

            wordApplic.CellFormat.VerticalMerge = wTSet.mCellMerge;

            //字体大小 

            wordApplic.Font.Size = wTSet.mWordAppSet.fSize;

            wordApplic.Bold = wTSet.mWordAppSet.fBold;

            //插入表格内容 

            if (!string.IsNullOrEmpty(wTSet.mWordAppSet.fText))
            {
                // Null or empty text leaves the cell blank, but it still receives the formatting
                // above.
                wordApplic.Write(wTSet.mWordAppSet.fText);
            }
            //插入结束行 

            if (wTSet.tIsEndRow)
            {
                //插入结束行 

                wordApplic.EndRow();
            }


        }
        /// <summary> 

        /// 插入Table 

        /// </summary> 

        /// <param name="wTSet"></param> 

        public void InsertTableImages(WordAppTable wTSet)
        {
            //插入单元格 

            wordApplic.InsertCell();
            //行高 
            wordApplic.RowFormat.Height = wTSet.Height;

            //单元格宽度 

            wordApplic.CellFormat.Width = wTSet.Width;

            wordApplic.RowFormat.Alignment = wTSet.tAlign;

            //字体大小和单元格内容排列方式 

            wordApplic.ParagraphFormat.Alignment = wTSet.mWordAppSet.fAlign;

            //垂直方向 

            wordApplic.CellFormat.VerticalAlignment = wTSet.tVlign;

            //设置单元格样式 

            wordApplic.CellFormat.Borders.LineStyle = LineStyle.Single;

            //边框宽度 

            wordApplic.CellFormat.Borders.LineWidth = 0.5;

            //垂直合并方式 

            wordApplic.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.None;

            wordApplic.CellFormat.VerticalMerge = Aspose.Words.Tables.CellMerge.None;

            wordApplic.CellFormat.VerticalMerge = wTSet.mCellMerge;

            //插入图片 

            if (!string.IsNullOrEmpty(wTSet.sImagesPath) && File.Exists(wTSet.sImagesPath))
            {
                string f = wTSet.sImagesPath;
                bool sbs = false;
                // A path containing ".ico" after its first character is first drawn into a
                // 640-pixel-wide JPEG at path + ".jpg", with height kept to aspect, so a 32x32
                // icon becomes 640x640; that copy is what gets embedded.
                if (wTSet.sImagesPath.IndexOf(".ico") > 0)
                {
                    sbs = true;
                    f = wTSet.sImagesPath + ".jpg";
                    MakeThumbnail(wTSet.sImagesPath, f, 640, 480, "W");
                }
                // A path containing "<span" after its first character skips the image; the row is
                // still ended if requested.
                if (wTSet.sImagesPath.IndexOf("<span") > 0)
                {
                    if (wTSet.tIsEndRow)
                    {
                        wordApplic.EndRow();
                    }
                    return;
                }
                Aspose.Words.Drawing.Shape imgs = new Aspose.Words.Drawing.Shape(wordDoc1, Aspose.Words.Drawing.ShapeType.Image);

                imgs.ImageData.SetImage(f);

                // The image is 20 points smaller than the cell in each direction, so a 100x80 cell
                // holds an 80x60 image.
                imgs.Width = wTSet.Width - 20;

                imgs.Height = wTSet.Height - 20;

                imgs.HorizontalAlignment = Aspose.Words.Drawing.HorizontalAlignment.Center;

                imgs.VerticalAlignment = Aspose.Words.Drawing.VerticalAlignment.Center;

                imgs.WrapType = Aspose.Words.Drawing.WrapType.Inline;

                wordApplic.InsertNode(imgs);
                if (sbs)
                {
                    // The temporary JPEG is removed only after the shape has been inserted.
                    File.Delete(f);
                }
            }
            //插入结束行 

            if (wTSet.tIsEndRow)
            {
                //插入结束行 

                wordApplic.EndRow();
            }

        }
        //按书签名称替换书签文本

        public void ReplaceBookmark(Dictionary<string, string> dit)
        {
            string bm;
            // Only bookmarks whose names are keys in dit change; other bookmarks and unmatched
            // keys are left alone. Keys match with the dictionary's own comparer, case-sensitive
            // by default.
            foreach (Bookmark mark in wordDoc1.Range.Bookmarks) {
                bm = mark.Name;
                if (dit.ContainsKey(bm))
                {
                    mark.Text = dit[bm].ToString();
                }
            }
        }
        public void ReplaceFieldMerging(string[] fieldNames, object[] fieldValues)
        {
            // The callback is installed before Execute so that every merged field passes through
            // it; names and values pair up by array position.
            wordDoc1.MailMerge.FieldMergingCallback = new DocumentMerging.FieldMergingCallback();
            wordDoc1.MailMerge.Execute(fieldNames, fieldValues);
        }
        public void ReplaceDataTable(DataTable dt)
        {
            // Fills the mail-merge region named like dt.TableName, repeating it once for each row.
            wordDoc1.MailMerge.ExecuteWithRegions(dt);
        }

        public Aspose.Words.Tables.Table GetDataTable(int iCount)
        {
            // iCount is a zero-based position among all tables in document order, nested tables
            // included because the search is deep.
            Aspose.Words.Tables.Table table = wordDoc1.GetChildNodes(NodeType.Table, true)[iCount] as Aspose.Words.Tables.Table;
            return table;
        }
        public void UsSetDataTableRow(Aspose.Words.Tables.Cell lshCell, string sText)
        {
            if (lshCell == null)
            {
                return;
            }
            //添加单元格
            // Have to clone it to inherit the paragraph formatting of the existing cell.
            Paragraph pCloneT = (Paragraph)lshCell.FirstParagraph.Clone(true);

            lshCell.FirstParagraph.Remove();

            string sFiledName = sText;
            //将单元格的段落填入文本
            (pCloneT).AppendChild(new Run(wordDoc1, sFiledName));

            lshCell.AppendChild(pCloneT);
            lshCell.CellFormat.VerticalAlignment = Aspose.Words.Tables.CellVerticalAlignment.Center;
        }
        /// <summary> 

        /// 插入文件 

        /// </summary> 

        /// <param name="wTSet"></param> 

        public void InsertFile(WordAppTable wTSet)
        {
            //插入单元格 
            string f = wTSet.sImagesPath;

            // The caller's path is kept in f as the document to insert, and the field on the
            // caller's own object is replaced with a fixed placeholder image under the site root.
            wTSet.sImagesPath = HttpContext.Current.Server.MapPath("/UpLoadFile/ImagesTemp_Pg.jpg");
            wordApplic.InsertCell();
            //行高 
            wordApplic.RowFormat.Height = wTSet.Height;

            //单元格宽度 

            wordApplic.CellFormat.Width = wTSet.Width;

            wordApplic.RowFormat.Alignment = wTSet.tAlign;

            //字体大小和单元格内容排列方式 

            wordApplic.ParagraphFormat.Alignment = wTSet.mWordAppSet.fAlign;

            //垂直方向 

            wordApplic.CellFormat.VerticalAlignment = wTSet.tVlign;

            //设置单元格样式 

            wordApplic.CellFormat.Borders.LineStyle = LineStyle.Single;

            //边框宽度 

            wordApplic.CellFormat.Borders.LineWidth = 0.5;

            //垂直合并方式 

            wordApplic.CellFormat.HorizontalMerge = Aspose.Words.Tables.CellMerge.None;

            wordApplic.CellFormat.VerticalMerge = Aspose.Words.Tables.CellMerge.None;

            wordApplic.CellFormat.VerticalMerge = wTSet.mCellMerge;

            // The placeholder is inserted inline at 100x1 points and serves only as an anchor
            // inside the cell.
            Aspose.Words.Drawing.Shape imgs = new Aspose.Words.Drawing.Shape(wordDoc1, Aspose.Words.Drawing.ShapeType.Image);
                
            //插入图片 
            if (!string.IsNullOrEmpty(wTSet.sImagesPath))
            {

                imgs.ImageData.SetImage(wTSet.sImagesPath);

                imgs.Width = 100;

                imgs.Height = 1;

                imgs.HorizontalAlignment = Aspose.Words.Drawing.HorizontalAlignment.Center;

                imgs.VerticalAlignment = Aspose.Words.Drawing.VerticalAlignment.Center;

                imgs.WrapType = Aspose.Words.Drawing.WrapType.Inline;

                wordApplic.InsertNode(imgs);

            }
            //插入文档 
            Document wordDoc2 = new Document(f);

            // The placeholder's paragraph becomes the anchor, so the inserted document's
            // paragraphs and tables land inside the same cell after it.
            Aspose.Words.Node oNode = imgs.ParentNode;

            InsertDocument(oNode, wordDoc1, wordDoc2);

            //插入结束行 
            if (wTSet.tIsEndRow)
            {
                //插入结束行 

                wordApplic.EndRow();
            }

        }

        public void InsertFile(string vfilename, DocumentBuilder oWordApplic, Document oDoc)
        {
            Document wordDoc2 = new Document(vfilename);
            // Inserts after the paragraph before the builder's current one; oDoc must own that
            // node.
            Aspose.Words.Node oNode = oWordApplic.CurrentParagraph.PreviousSibling;
            InsertDocument(oNode, oDoc, wordDoc2);
        }
        /// <summary>
        /// 插入一个word01文档,小图片d处插入另一个word01文档
        /// </summary>
        /// <param name="insertAfterNode">word01文档中的节点在该节点中插入文本或文档</param>
        /// <param name="mainDoc">目标文档</param>
        /// <param name="srcDoc">需要插入的文档</param>
        public static void InsertDocument(Aspose.Words.Node insertAfterNode, Aspose.Words.Document mainDoc, Aspose.Words.Document srcDoc)
        {
            // Only a paragraph or table may serve as the anchor; any other node type throws.
            if (insertAfterNode.NodeType != Aspose.Words.NodeType.Paragraph & insertAfterNode.NodeType != Aspose.Words.NodeType.Table)
                throw new System.Exception("在段落或是表格后才可以插入文档。");

            Aspose.Words.CompositeNode dstStory = insertAfterNode.ParentNode;

            // Trailing empty paragraphs of the source's last section are removed from srcDoc
            // itself, stopping at the first paragraph with content or when none remain, so no
            // blank lines trail the inserted content.
            while (srcDoc.LastSection.Body.LastParagraph != null && srcDoc.LastSection.Body.LastParagraph.HasChildNodes == false)
                srcDoc.LastSection.Body.LastParagraph.Remove();

            // 目标文档的格式， 当我们将一个文档插入到另一个文档的时候设置为保持原来的格式.
            Aspose.Words.NodeImporter importer = new Aspose.Words.NodeImporter(srcDoc, mainDoc, Aspose.Words.ImportFormatMode.KeepSourceFormatting);
            // Only the Body children of each source section are copied, so source headers, footers
            // and page setup do not carry over.
            int iiju = srcDoc.Sections.Count;
            for (int i = 0; i < iiju; i++)
            {
                Aspose.Words.Section srcSection = srcDoc.Sections[i];
                int ij = srcSection.Body.ChildNodes.Count;
                for (int ii = 0; ii < ij; ii++)
                {
                    Aspose.Words.Node srcNode = srcSection.Body.ChildNodes[ii];
                    // 导入节点（段落或是表格）
                    Aspose.Words.Node newNode = importer.ImportNode(srcNode, true);
                    // Moving the anchor to each new node keeps source order; inserting every node
                    // after the original anchor would reverse it.
                    dstStory.InsertAfter(newNode, insertAfterNode);
                    insertAfterNode = newNode;
                }
            }
        }

        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="srcPath">源图路径（绝对）</param>
        /// <param name="desPath">缩略图存放地址（绝对）</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <param name="mode">生成方式</param>
        public void MakeThumbnail(string srcPath, string desPath, int width, int height, string mode)
        {
            System.Drawing.Image image = System.Drawing.Image.FromFile(srcPath);

            int towidth = width;
            int toheight = height;

            int x = 0;
            int y = 0;
            int ow = image.Width;
            int oh = image.Height;

            // "HW" stretches to exactly width x height. "W" keeps aspect from the width: 1280x960
            // at width 640 gives 640x480. "H" keeps aspect from the height. Any unknown mode
            // behaves like "HW". Integer division truncates the derived side.
            switch (mode)
            {
                case "HW"://指定高宽缩放（可能变形） 
                    break;
                case "W"://指定宽，高按比例 
                    toheight = image.Height * width / image.Width;
                    break;
                case "H"://指定高，宽按比例
                    towidth = image.Width * height / image.Height;
                    break;
                case "Cut"://指定高宽裁减（不变形） 
                    // "Cut" crops a centred source area with the target's aspect. For 1000x500
                    // into 200x200, the source ratio 2 exceeds 1, so a 500x500 area starting at
                    // x=250 is used.
                    if ((double)image.Width / (double)image.Height > (double)towidth / (double)toheight)
                    {
                        oh = image.Height;
                        ow = image.Height * towidth / toheight;
                        y = 0;
                        x = (image.Width - ow) / 2;
                    }
                    else
                    {
                        ow = image.Width;
                        // For a source that is tall relative to the target, e.g. 500x1000 into
                        // 200x200, a 500x500 area starting at y=250 is used.
                        oh = image.Width * height / towidth;
                        x = 0;
                        y = (image.Height - oh) / 2;
                    }
                    break;
                default:
                    break;
            }

            //新建一个bmp图片
            System.Drawing.Image bitmap = new System.Drawing.Bitmap(towidth, toheight);

            //新建一个画板
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap);

            //设置高质量插值法
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

            //设置高质量,低速度呈现平滑程度
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            //清空画布并以白色背景色填充
            g.Clear(System.Drawing.Color.White);

            //在指定位置并且按指定大小绘制原图片的指定部分
            g.DrawImage(image, new System.Drawing.Rectangle(0, 0, towidth, toheight), new System.Drawing.Rectangle(x, y, ow, oh), System.Drawing.GraphicsUnit.Pixel);

            // The source is disposed before saving, and any save error is caught and ignored, so
            // the method returns normally even when no file was written.
            try
            {
                //以高质量把位图存在磁盘上
                image.Dispose();
                bitmap.Save(desPath, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // The bitmap and graphics are disposed whether or not the save succeeded.
                bitmap.Dispose();
                g.Dispose();
            }
          }
    }
}
