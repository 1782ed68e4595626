/*
 * Builds .xls spreadsheets with NPOI from a DataTable or a GridView, saves each under
 * Files/ExcelOut on the server, then streams the saved file back to the browser as a download.
 * Both builders apply the same print setup and three cell styles: a plain centred style, a
 * two-decimal numeric style, and a blue-filled header style. DBColumnType sorts each cell string
 * into the integer label "数字", the decimal label "小数" or the text label "文本", and that label
 * decides how the cell is written. SkyExportOut must run last because it ends the HTTP response.
 * The file also reads a "sheet1" Excel file into a DataTable and turns link, button, list and
 * checkbox controls into plain text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.IO;
using System.Drawing;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI;
using NPOI.XSSF.UserModel;
using Us.FrameWork;
using Us.Entity;
using System.Data.Common;
using NPOI.POIFS.Properties;
using NPOI.HPSF;
using System.Runtime;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Web.Caching;
using System.Web.Security;
using System.Web.SessionState;
using Microsoft.ApplicationBlocks.Data;


namespace Us.BLL.tools
{
    /// <summary>
    /// Stateless helper class: it has no fields, and every public method works only through its
    /// arguments and HttpContext.Current.
    /// </summary>
    public class SkyTools
    {
        #region excel 布局部分

        /// <summary>
        /// Attaches fresh document summary and summary information property sets to an HSSF
        /// workbook, filling in the company, title and subject fields shown in the file's
        /// properties.
        /// </summary>
        private static void CovertToDouble(HSSFWorkbook book)
        {

            #region old

            NPOI.HPSF.DocumentSummaryInformation dsi = NPOI.HPSF.PropertySetFactory.CreateDocumentSummaryInformation();
            dsi.Company = "SelroNix";
            book.DocumentSummaryInformation = dsi;

            //新建SummaryInformation，富文件摘要信息。  （非必须，最好还是有，可以用来编写一些文件标题，主题，作者等信息，有一些程序通过这些信息来识别文件类型）
            NPOI.HPSF.SummaryInformation si = NPOI.HPSF.PropertySetFactory.CreateSummaryInformation();
            si.Title = "库存盘点确认书";
            si.Subject = "SelroNix";
            book.SummaryInformation = si;

            #endregion
        }

        /// <summary>
        /// Writes the sheet, saves it, then downloads it, so it needs a live HttpContext.
        /// sTitleName and sValueName are parallel comma-separated lists: header captions, and the
        /// DataTable column names to export in that order.
        /// </summary>
        public void excelCreate(DataTable dt, string sTitle, string sSheetName, string sTitleName, string sValueName, string sShowFileName)
        {
            // The timestamp name applies only when no display name is given; a given display name
            // is reused, so a later export with the same name overwrites the earlier file.
            string sSaveNames = "Files/ExcelOut/" + System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".xls"; //保存在服务器上的名字

            if (!string.IsNullOrEmpty(sShowFileName))
            {
                sSaveNames = "Files/ExcelOut/" + sShowFileName + ".xls";
            }
            // MapPath turns the relative path into a physical path under the web application's
            // root.
            sSaveNames = HttpContext.Current.Server.MapPath(sSaveNames);

            // HSSFWorkbook produces the binary .xls format, which matches the extension and the
            // content type SkyExportOut sends.
            IWorkbook workbook = new HSSFWorkbook();

            ISheet sheet = workbook.CreateSheet("sheet1");

            // Body style for text and integer cells: centred, thin borders on all four sides, and
            // wrapped text.
            ICellStyle style = workbook.CreateCellStyle();
            style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center; //水平居中 Right 右 Center 居中
            style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            style.WrapText = true;

            IFont font = workbook.CreateFont();
            font.FontHeightInPoints = 10;
            font.FontName = "华文宋体";
            style.SetFont(font);

            // Same look as the body style, plus a numeric format so decimal cells show two places.
            ICellStyle stylenum = workbook.CreateCellStyle();
            stylenum.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center; //水平居中 Right 右 Center 居中
            stylenum.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            stylenum.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            stylenum.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            stylenum.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            stylenum.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            stylenum.WrapText = true;


            IFont fontnum = workbook.CreateFont();
            fontnum.FontHeightInPoints = 10;
            fontnum.FontName = "华文宋体";
            stylenum.SetFont(fontnum);
            // Built-in "0.00" only changes the display: 3.14159 is stored in full but shown as
            // 3.14.
            stylenum.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.00");

            // Header style: light-blue sparse-dot fill with white text, applied only to row 0.
            ICellStyle styleh1 = workbook.CreateCellStyle();
            styleh1.FillForegroundColor = HSSFColor.LightBlue.Index;
            styleh1.FillPattern = NPOI.SS.UserModel.FillPattern.SparseDots;
            styleh1.FillBackgroundColor = HSSFColor.LightBlue.Index; //背景颜色
            styleh1.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center; //水平居中 Right 右 Center 居中
            styleh1.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            styleh1.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            styleh1.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            styleh1.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            styleh1.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            styleh1.WrapText = true;

            IFont fonth1 = workbook.CreateFont();
            fonth1.FontHeightInPoints = 10;
            fonth1.Color = HSSFColor.White.Index;
            fonth1.FontName = "华文宋体";
            styleh1.SetFont(fonth1);


            // Margins are in inches.
            sheet.SetMargin(MarginType.RightMargin, 0.5);
            sheet.SetMargin(MarginType.TopMargin, 0.6);
            sheet.SetMargin(MarginType.LeftMargin, 0.4);
            sheet.SetMargin(MarginType.BottomMargin, 0.3);
            // Print settings are saved with the file: three copies, portrait, gridlines printed,
            // and FitToPage shrinking the printout to at most 3 pages wide by 2 pages tall.
            sheet.PrintSetup.Copies = 3;
            sheet.PrintSetup.Landscape = false;
            sheet.PrintSetup.PaperSize = 9;
            sheet.FitToPage = true;
            sheet.PrintSetup.FitHeight = 2;
            sheet.PrintSetup.FitWidth = 3;
            sheet.IsPrintGridlines = true;

            // Row 0 holds the header; data rows always start at index 1. When sTitleName is empty,
            // row 0 is never created.
            int rowsindex = 0;

            if (sTitleName != "")
            {
                // Each comma-separated caption becomes one header cell: "Name,Qty" gives A1 = Name
                // and B1 = Qty.
                string[] str = sTitleName.Split(",".ToCharArray());

                rowsindex = 0;

                sheet.CreateRow(rowsindex);
                // Row height is in twips (1/20 point), so 400 gives 20-point rows.
                sheet.GetRow(rowsindex).Height = 400;

                for (int i1 = 0; i1 < str.Length; i1++)
                {
                    string sValue = str[i1];

                    sheet.GetRow(rowsindex).CreateCell(i1).SetCellValue(sValue);
                    // Column width is in 1/256 of a character, so 20 * 256 makes each header
                    // column 20 characters wide. Columns past the last caption keep the default
                    // width.
                    sheet.SetColumnWidth(i1, 20 * 256);
                    sheet.GetRow(rowsindex).GetCell(i1).CellStyle = styleh1;
                }

            }

            #region   sql中的列值
            // With a value list, only the named columns are exported, in list order; without one,
            // every DataTable column is exported by position.
            if (sValueName != "")
            {
                string[] str = sValueName.Split(",".ToCharArray());

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    rowsindex = i + 1;
                    sheet.CreateRow(rowsindex);
                    sheet.GetRow(rowsindex).Height = 400;

                    for (int j = 0; j < str.Length; j++)
                    {
                        // A column name missing from the DataTable makes the indexer throw, so
                        // every name in sValueName must exist in dt.
                        string sValue = dt.Rows[i][str[j]].ToString();

                        #region  Excel数字格式化输出问题

                        // Each cell is classified from its string form. A DBNull value turns into
                        // an empty string and is classed as text.
                        string datatype = DBColumnType(sValue);
                        if (datatype == "数字")
                        {
                            // DBColumnType only returns the integer label for digit strings of at
                            // most 7 characters, so the value always fits Int32. Leading zeros are
                            // lost: "007" is written as the number 7.
                            sheet.GetRow(rowsindex).CreateCell(j).SetCellValue(Convert.ToInt32(sValue));
                            sheet.GetRow(rowsindex).GetCell(j).CellStyle = style;
                        }
                        else if (datatype == "小数")
                        {
                            // A decimal cell gets the two-place numeric style, so "12.5" is stored
                            // as the number 12.5 and shown as 12.50.
                            double dNum = Convert.ToDouble(sValue);
                            sheet.GetRow(rowsindex).CreateCell(j).SetCellValue(dNum);
                            sheet.GetRow(rowsindex).GetCell(j).CellStyle = stylenum;
                        }
                        else
                        {
                            sheet.GetRow(rowsindex).CreateCell(j).SetCellValue(sValue);
                            sheet.GetRow(rowsindex).GetCell(j).CellStyle = style;
                        }
                        #endregion
                    }
                }
            }
            else
            {
                // No value list: each DataTable column j becomes sheet column j.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    rowsindex = i + 1;
                    sheet.CreateRow(rowsindex);
                    sheet.GetRow(rowsindex).Height = 400;

                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string sValue = dt.Rows[i][j].ToString();

                        #region  Excel数字格式化输出问题

                        string datatype = DBColumnType(sValue);
                        if (datatype == "数字")
                        {
                            sheet.GetRow(rowsindex).CreateCell(j).SetCellValue(Convert.ToInt32(sValue));
                            sheet.GetRow(rowsindex).GetCell(j).CellStyle = style;
                        }
                        else if (datatype == "小数")
                        {
                            double dNum = Convert.ToDouble(sValue);
                            sheet.GetRow(rowsindex).CreateCell(j).SetCellValue(dNum);
                            sheet.GetRow(rowsindex).GetCell(j).CellStyle = stylenum;
                        }
                        else
                        {
                            sheet.GetRow(rowsindex).CreateCell(j).SetCellValue(sValue);
                            sheet.GetRow(rowsindex).GetCell(j).CellStyle = style;
                        }
                        #endregion
                    }
                }
            }

            #endregion

            // Makes Excel recalculate formulas when the file is opened.
            sheet.ForceFormulaRecalculation = true;
            // File.Create overwrites any existing file at this path. The stream is closed before
            // the download so the file can be read back.
            FileStream sw = File.Create(sSaveNames);

            workbook.Write(sw);
            sw.Close();

            // Sends the saved file to the client and ends the response, so code after an
            // excelCreate call in the same request does not run.
            SkyExportOut(sSaveNames, sShowFileName);


        }
        /// <summary>
        /// Exports with header captions and a value list, under a timestamped name.
        /// </summary>
        public void excelCreate(DataTable dt, string sTitleName, string sValueName)
        {
            excelCreate(dt, "", "", sTitleName, sValueName, "");
        }
        /// <summary>
        /// The argument order differs from the full overload: sTitle comes fourth here but second
        /// there, and this overload passes it on in the right position.
        /// </summary>
        public void excelCreate(DataTable dt, string sTitleName, string sValueName, string sTitle, string sShowFileName)
        {
            excelCreate(dt, sTitle, "", sTitleName, sValueName, sShowFileName);
        }
        /// <summary>
        /// Exports every column with no header row, under a timestamped name.
        /// </summary>
        public void excelCreate(DataTable dt)
        {
            excelCreate(dt, "", "", "", "", "");
        }

        /// <summary>
        /// Streams an already-saved file as an attachment. It clears anything already buffered in
        /// the response and ends the response when it is done.
        /// </summary>
        public void SkyExportOut(string sSaveName, string sShowFileName)
        {
            // Clearing first keeps page HTML that was already buffered out of the downloaded file.
            HttpContext.Current.Response.Clear();  //清除各种头文件和正文，也就是说清除输出的html语句
            HttpContext.Current.Response.Charset = "UTF-8"; //设置输入的字符集为UTF-8 文本汉字不乱码的关键
            HttpContext.Current.Response.Buffer = true;  //数据缓冲
            HttpContext.Current.Response.ContentType = "application/ms-excel"; //设置输入文件类型为excel文件
            HttpContext.Current.Response.ContentEncoding = System.Text.Encoding.GetEncoding("UTF-8");

            // The display name is URL-encoded in UTF-8 so non-ASCII names reach the browser
            // intact. Without a name, a yyMMdd-HHmm stamp becomes the download name.
            if (!string.IsNullOrEmpty(sShowFileName))
            {
                sShowFileName = HttpUtility.UrlEncode(sShowFileName, System.Text.Encoding.UTF8);
                HttpContext.Current.Response.AddHeader("content-disposition", "attachment;filename=" + sShowFileName + ".xls"); //添加输出头，形成live Header代码和“文件下载”提示框并设置下载文件名
            }
            else
            { HttpContext.Current.Response.AddHeader("content-disposition", "attachment;filename=" + DateTime.Now.ToString("yyMMdd-HHmm") + ".xls"); }//添加输出头，形成live Header代码和“文件下载”提示框并设置下载文件名 
            // WriteFile reads the file from disk at this point, so sSaveName must be the physical
            // path that excelCreate just wrote.
            HttpContext.Current.Response.WriteFile(sSaveName);

            HttpContext.Current.Response.Flush();
            HttpContext.Current.Response.Close();
            // Response.End stops further processing of the page after the file has been flushed.
            HttpContext.Current.Response.End();
        }


        /// <summary>
        /// Resolves the path through UsMapPath.UsPath, then reads the sheet named "sheet1", the
        /// same sheet name the excelCreate methods write.
        /// </summary>
        public DataTable UsToolsExcel2DataTable(string sSQL, string sPath)
        {
            #region 调用 UsFrameWorkTto 中的 UsReadExcelFile 方法
            sPath = Us.FrameWork.UsMapPath.UsPath(sPath);
            DataTable dt = new DataTable();
            dt = Us.FrameWork.UsExcelNPOITools.UsReadExcelFile(sPath, "sheet1");
            #endregion

            return dt;
        }
        /// <summary>
        /// DataSkyDataCreateExcelDT：read Excel 数据到表中
        /// </summary>
        /// <param name="Upath">物理文件路径（相对路径）</param>
        /// <returns></returns>
        public DataTable DataSkyDataCreateExcelDT(string sSQL, string Upath)
        {
            // Passes straight through to UsToolsExcel2DataTable.
            return this.UsToolsExcel2DataTable(sSQL, Upath);
        }
        /// <summary>
        /// DataSkyDataCreateExcelDT：read Excel 数据到表中
        /// </summary>
        /// <param name="Upath">物理文件路径（相对路径）</param>
        public void DataSkyDataCreateExcelDT(string sSQL, string Upath, ref DataTable dt)
        {
            // Same as the overload above, but returns the table through the ref parameter instead
            // of a return value.
            dt = this.UsToolsExcel2DataTable(sSQL, Upath);

        }
        #endregion

        #region gridview 导出excel格式文件

        /// <summary>
        /// Exports the grid with its header captions, under a timestamped name.
        /// </summary>
        public void excelCreate(GridView gv)
        {
            excelCreate(gv, "", "", "", "", "");
        }
        /// <summary>
        /// Same file pipeline as the DataTable version, but captions come from the grid's header
        /// row and values come from the rendered cell text.
        /// </summary>
        public void excelCreate(GridView gv, string sTitle, string sSheetName, string sTitleName, string sValueName, string sShowFileName)
        {
            string sSaveNames = "Files/ExcelOut/" + System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".xls"; //保存在服务器上的名字

            if (!string.IsNullOrEmpty(sShowFileName))
            {
                sSaveNames = "Files/ExcelOut/" + sShowFileName + ".xls";
            }
            sSaveNames = HttpContext.Current.Server.MapPath(sSaveNames);

            IWorkbook workbook = new HSSFWorkbook();

            ISheet sheet = workbook.CreateSheet("sheet1");

            ICellStyle style = workbook.CreateCellStyle();
            style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center; //水平居中 Right 右 Center 居中
            style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            style.WrapText = true;

            IFont font = workbook.CreateFont();
            font.FontHeightInPoints = 10;
            font.FontName = "华文宋体";
            style.SetFont(font);

            ICellStyle stylenum = workbook.CreateCellStyle();
            stylenum.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center; //水平居中 Right 右 Center 居中
            stylenum.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            stylenum.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            stylenum.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            stylenum.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            stylenum.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            stylenum.WrapText = true;


            IFont fontnum = workbook.CreateFont();
            fontnum.FontHeightInPoints = 10;
            fontnum.FontName = "华文宋体";
            stylenum.SetFont(fontnum);
            stylenum.DataFormat = NPOI.HSSF.UserModel.HSSFDataFormat.GetBuiltinFormat("0.00");

            ICellStyle styleh1 = workbook.CreateCellStyle();
            styleh1.FillForegroundColor = HSSFColor.LightBlue.Index;
            styleh1.FillPattern = NPOI.SS.UserModel.FillPattern.SparseDots;
            styleh1.FillBackgroundColor = HSSFColor.LightBlue.Index; //背景颜色
            styleh1.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center; //水平居中 Right 右 Center 居中
            styleh1.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            styleh1.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            styleh1.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            styleh1.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            styleh1.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            styleh1.WrapText = true;

            IFont fonth1 = workbook.CreateFont();
            fonth1.FontHeightInPoints = 10;
            fonth1.Color = HSSFColor.White.Index;
            fonth1.FontName = "华文宋体";
            styleh1.SetFont(fonth1);

            // Saves the default format of a fresh style, so the body style can be reset to it for
            // every cell below.
            short DataFormat = styleh1.DataFormat;

            sheet.SetMargin(MarginType.RightMargin, 0.5);
            sheet.SetMargin(MarginType.TopMargin, 0.6);
            sheet.SetMargin(MarginType.LeftMargin, 0.4);
            sheet.SetMargin(MarginType.BottomMargin, 0.3);
            sheet.PrintSetup.Copies = 3;
            sheet.PrintSetup.Landscape = false;
            sheet.PrintSetup.PaperSize = 9;
            sheet.FitToPage = true;
            sheet.PrintSetup.FitHeight = 2;
            sheet.PrintSetup.FitWidth = 3;
            sheet.IsPrintGridlines = true;

            int rowsindex = 0;

            int columns;
            // The column count comes from the header row, so the grid must have a header row, and
            // every data row needs at least that many cells.
            columns = gv.HeaderRow.Cells.Count;

            rowsindex = 0;

            sheet.CreateRow(rowsindex);
            sheet.GetRow(rowsindex).Height = 400;

            for (int i = 0; i < columns; i++)
            {
                // Header text is copied as rendered. Template fields whose header is a control,
                // rather than plain text, give an empty caption.
                string sValue = gv.HeaderRow.Cells[i].Text.ToString();
                sheet.GetRow(rowsindex).CreateCell(i).SetCellValue(sValue);
                sheet.SetColumnWidth(i, 20 * 256);
                sheet.GetRow(rowsindex).GetCell(i).CellStyle = styleh1;
            }




            #region   sql中的列值值


            // GridView.Rows holds only the rows currently bound, so a paged grid exports just the
            // current page.
            for (int i = 0; i < gv.Rows.Count; i++)
            {
                rowsindex = i + 1;
                sheet.CreateRow(rowsindex);
                sheet.GetRow(rowsindex).Height = 400;

                for (int j = 0; j < columns; j++)
                {
                    // Empty GridView cells render as "&nbsp;", which is removed before HtmlDecode
                    // turns entities such as "&amp;" back into "&".
                    string sValue = HttpUtility.HtmlDecode(gv.Rows[i].Cells[j].Text.ToString().Replace("&nbsp;", ""));

                    // style is one object shared by every body cell, so setting its format here
                    // changes all cells that use it.
                    style.DataFormat = DataFormat;
                    // Any value containing a colon, such as a time like "12:30", is exported as an
                    // empty cell.
                    if (sValue.IndexOf(":") >= 0)
                    {
                        sValue = "";
                    }

                    #region  Excel数字格式化输出问题
                    // Uses the same classification as the DataTable export: short digit strings
                    // become integers, dotted digit strings become decimals, and everything else
                    // stays text.
                    string datatype = DBColumnType(sValue);


                    if (datatype == "数字")
                    {
                        sheet.GetRow(rowsindex).CreateCell(j).SetCellValue(Convert.ToInt32(sValue));
                        sheet.GetRow(rowsindex).GetCell(j).CellStyle = style;
                    }
                    else if (datatype == "小数")
                    {
                        sheet.GetRow(rowsindex).CreateCell(j).SetCellValue(Convert.ToDouble(sValue));
                        sheet.GetRow(rowsindex).GetCell(j).CellStyle = stylenum;
                    }
                    else
                    {
                        sheet.GetRow(rowsindex).CreateCell(j).SetCellValue(sValue);
                        sheet.GetRow(rowsindex).GetCell(j).CellStyle = style;
                    }
                    #endregion
                }
            }

            #endregion

            sheet.ForceFormulaRecalculation = true;
            FileStream sw = File.Create(sSaveNames);

            workbook.Write(sw);
            sw.Close();

            // As in the DataTable version, the response ends inside this call.
            SkyExportOut(sSaveNames, sShowFileName);
        }

        /// <summary>
        /// 将控件内的超链接、按钮、下拉框、复选框替换为文本 ---工具类
        /// </summary>
        private static void RemoveAnchor(Control o)
        {
            // Walks the control tree and swaps each supported control for a LiteralControl at the
            // same index, so the order of siblings is kept.
            for (int i = 0; i < o.Controls.Count; i++)
            {
                Control c = o.Controls[i];
                if (c is LinkButton)
                {
                    o.Controls.Remove(c);
                    // Removing a control and adding the literal at index i keeps Controls.Count
                    // the same, so the loop index stays valid.
                    o.Controls.AddAt(i, new LiteralControl((c as LinkButton).Text));
                }
                else
                    if (c is ImageButton)
                {
                    //说明： !!!!!!
                    //  (1)注意 如果使用你的素材图片（设计）时设置了：AlternateText=""  标识属性的和气泡的一致，则这儿只会体现空的文本
                    o.Controls.Remove(c);
                    // An ImageButton becomes its AlternateText, so a button with empty alternate
                    // text leaves nothing.
                    o.Controls.AddAt(i, new LiteralControl((c as ImageButton).AlternateText));
                }
                else
                    if (c is HyperLink)
                {
                    o.Controls.Remove(c);
                    o.Controls.AddAt(i, new LiteralControl((c as HyperLink).Text));
                }
                else if (c is DropDownList)
                {
                    o.Controls.Remove(c);
                    // SelectedItem is read directly, so a DropDownList with no items would throw
                    // here.
                    o.Controls.AddAt(i, new LiteralControl((c as DropDownList).SelectedItem.Text));
                }
                else if (c is CheckBox)
                {
                    o.Controls.Remove(c);
                    // A checked CheckBox becomes "√"; an unchecked one becomes an empty string.
                    o.Controls.AddAt(i, new LiteralControl(((c as CheckBox).Checked ? "√" : "")));
                }

                // Recursion uses c, the control read at the start of this pass, even when c has
                // just been replaced.
                if (c.HasControls())
                {
                    RemoveAnchor(c);
                }
            }
        }
        #endregion

        #region sql 数据类型判断
        /// <summary>
        /// Returns one of three labels from the string alone: "文本" for text, "数字" for integers and
        /// "小数" for decimals. Worked cases: "" gives 文本, "123" gives 数字, "12345678" gives 文本,
        /// "12.5" gives 小数, "1.2.3" gives 文本, and "-5" gives 文本.
        /// </summary>
        public string DBColumnType(string str)
        {
            string sReturn = "文本";
            // Null and empty strings count as text, so callers never convert them.
            if (string.IsNullOrEmpty(str))
            {
                return sReturn;
            }

            bool isMatch = true;
            string sLegalNumbers = "0123456789"; //正整数
            // First pass: the string must contain nothing but the digits 0-9. A sign, a space or a
            // comma fails this pass.
            for (int i = 0; i < str.Length; i++)
            {
                if (sLegalNumbers.IndexOf(str.Substring(i, 1)) >= 0)
                { }
                else
                {
                    isMatch = false;
                    break;
                }
            }
            if (isMatch)
            {
                // Digit strings of 8 or more characters stay text. The longest integer accepted is
                // 9999999, so the caller's Convert.ToInt32 cannot overflow.
                if (str.Length >= 8)
                {
                    return sReturn;
                }
                else
                    return "数字";
            }
            else
            {
                bool isMatch2 = true;
                // Second pass: the same digit check, but with the dot also allowed.
                string sLegalNumbers2 = "0123456789."; //小数
                for (int i = 0; i < str.Length; i++)
                {
                    if (sLegalNumbers2.IndexOf(str.Substring(i, 1)) >= 0)
                    { }
                    else
                    {
                        isMatch2 = false;
                        break;
                    }
                }
                if (isMatch2)
                {
                    // More than one dot gives more than two parts after the split, so "1.2.3"
                    // stays text.
                    string[] array = str.Split(".".ToCharArray());
                    if (array.Length > 2)
                    {
                        return "文本";
                    }

                    // At most one dot, plus at least one non-digit from the first pass, means
                    // exactly one dot, as in "3.5", ".5" or "5.".
                    return "小数";
                }
                else
                {
                    return sReturn;
                }
            }
        }
        #endregion
    }
}
