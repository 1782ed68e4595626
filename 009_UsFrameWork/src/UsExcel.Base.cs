/*
 * Writes a DataTable, or the data behind a GridView, to an .xls or .xlsx file with NPOI, saves it
 * on the server and can stream it to the browser. The GridView overloads fill uExcel's dt and
 * keys, then call UsExcelDataTable. That method splits the keys with UsExcelSplitKey and
 * UsExcelSplitOutside, or with UsExcelFieldTitleKey for the field:title{code:name} form, matches
 * them to columns, writes title, subtitle, header and data rows, and saves through
 * UsExcelPhysicalPath and UsExportExcelOut. The uExcel settings passed by ref are the shared
 * state: an empty sheet name, save path or show name gets a default written back, and a switch to
 * .xlsx updates sSavePath, so callers read the final path from it. The other helpers merge cells,
 * set borders, format DBNull, build term lists for DataTable.Select and return OleDb connection
 * strings.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;

namespace Us.FrameWork
{
    /// <summary>
    /// 操作Excel帮助类：通用导出（DataTable / GridView）、合并单元格、边框、输出至客户端
    /// The members the other UsExcel files and the pages call.
    /// </summary>
    public partial class UsExcel
    {
        #region UsExcelDataTable 通用导出
        /// <summary>
        /// DataTable数据导出Excel：uExcel.dt 按 sExcelTitleKey（标题）与 sExcelValueKey（字段）导出，
        /// 键以 , | 或 $ 分隔；sExcelValueKey 为空时导出 dt 的全部列。
        /// </summary>
        /// <param name="uExcel">Excel属性类</param>
        /// <returns>输出的数据行数</returns>
        public int UsExcelDataTable(ref UsExcelSet uExcel)
        {
            // A null dt is treated as an empty table, so only header rows are written and the
            // method returns 0.
            DataTable dt = uExcel.dt ?? new DataTable();
            if (string.IsNullOrEmpty(uExcel.sSheet))
            {
                uExcel.sSheet = "Sheet1";
            }
            if (string.IsNullOrEmpty(uExcel.sSavePath))
            {
                // The default is a site path whose file name is the current time to the
                // millisecond (17 digits); it is turned into a physical path below.
                uExcel.sSavePath = "/Temp/Export/" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xls";
            }
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                uExcel.sShowName = "报表_" + DateTime.Now.ToString("yyyyMMddHHmmss");
            }
            string sPath = UsExcelPhysicalPath(uExcel.sSavePath);
            // Creates the export folder when needed; CreateDirectory does nothing if it already
            // exists.
            Directory.CreateDirectory(Path.GetDirectoryName(sPath));

            string[] vValueKeys = UsExcelSplitKey(uExcel.sExcelValueKey);
            // With no value key, every dt column is exported in table order, and the header loop
            // then falls back to the column names as titles.
            if (vValueKeys.Length == 0)
            {
                vValueKeys = new string[dt.Columns.Count];
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    vValueKeys[i] = dt.Columns[i].ColumnName;
                }
            }
            // Titles pair with value keys by position. The field:title{...} form replaces both
            // arrays and yields one code map per column, and it applies only when no title key is
            // given.
            string[] vTitleKeys = UsExcelSplitKey(uExcel.sExcelTitleKey);
            // Width keys are character counts in value-key order; a non-numeric entry leaves that
            // column's width unchanged.
            string[] vWidthKeys = UsExcelSplitKey(uExcel.sExcelWidthKey);
            // 没有标题键时字段键可写成 "字段:标题{代码:名称,...}"
            System.Collections.Generic.Dictionary<string, string>[] vCodeKeys = vTitleKeys.Length == 0 && (uExcel.sExcelValueKey ?? "").Contains(":") ? UsExcelFieldTitleKey(uExcel.sExcelValueKey, ref vValueKeys, ref vTitleKeys) : null;
            // Example: titles 'Scores,Name,Mark' with values 'sName,iScore' give 3 against 2, so
            // the sheet is named Scores and the rest pair with the fields. Any other mismatch is
            // kept as it is: extra titles are ignored and missing ones fall back to field names.
            if (vTitleKeys.Length == vValueKeys.Length + 1)
            {
                // 标题比字段多一项时，第一项为工作表名
                uExcel.sSheet = vTitleKeys[0];
                vTitleKeys = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(vTitleKeys, 1));
            }

            // .xls 最多 256 列，列更多时写 .xlsx
            IWorkbook oWb = new HSSFWorkbook();
            // Both the physical path and uExcel.sSavePath switch to .xlsx, so the saved file and
            // the path callers read both match the format.
            if (vValueKeys.Length > 256)
            {
                oWb = new NPOI.XSSF.UserModel.XSSFWorkbook();
                sPath = Path.ChangeExtension(sPath, ".xlsx");
                uExcel.sSavePath = Path.ChangeExtension(uExcel.sSavePath, ".xlsx");
            }
            ISheet oSheet = oWb.CreateSheet(uExcel.sSheet);

            // These three styles are created once and shared by every cell: bordered data cells, a
            // bold centred header cloned from them, and a 16-point centred title without borders.
            ICellStyle styleCell = oWb.CreateCellStyle();
            styleCell.BorderBottom = BorderStyle.Thin;
            styleCell.BorderLeft = BorderStyle.Thin;
            styleCell.BorderRight = BorderStyle.Thin;
            styleCell.BorderTop = BorderStyle.Thin;
            styleCell.VerticalAlignment = VerticalAlignment.Center;
            ICellStyle styleHead = oWb.CreateCellStyle();
            styleHead.CloneStyleFrom(styleCell);
            styleHead.Alignment = HorizontalAlignment.Center;
            IFont fontHead = oWb.CreateFont();
            fontHead.Boldweight = (short)FontBoldWeight.Bold;
            styleHead.SetFont(fontHead);
            ICellStyle styleTitle = oWb.CreateCellStyle();
            styleTitle.Alignment = HorizontalAlignment.Center;
            styleTitle.VerticalAlignment = VerticalAlignment.Center;
            IFont fontTitle = oWb.CreateFont();
            fontTitle.FontHeightInPoints = 16;
            styleTitle.SetFont(fontTitle);

            // This is the index of the last data column, used for merges and repeating rows. A
            // single column gives 0, and the merges are then skipped so no one-cell region is
            // added.
            int iLastCol = Math.Max(vValueKeys.Length - 1, 0);
            // iRow is the last row written. It starts at -1 so the first pre-increment lands on
            // row 0, whichever of title, subtitle or header comes first.
            int iRow = -1;
            //标题
            if (!string.IsNullOrEmpty(uExcel.sTitle))
            {
                iRow++;
                IRow rowTitle = oSheet.CreateRow(iRow);
                // Row height is in twentieths of a point, so 28 * 20 gives a 28-point title row.
                rowTitle.Height = 28 * 20;
                rowTitle.CreateCell(0).SetCellValue(uExcel.sTitle);
                rowTitle.GetCell(0).CellStyle = styleTitle;
                if (iLastCol > 0) UsExcelSetCellMerge(oSheet, iRow, iRow, 0, iLastCol);
            }
            //副标题
            if (!string.IsNullOrEmpty(uExcel.sTitleSub))
            {
                iRow++;
                oSheet.CreateRow(iRow).CreateCell(0).SetCellValue(uExcel.sTitleSub);
                if (iLastCol > 0) UsExcelSetCellMerge(oSheet, iRow, iRow, 0, iLastCol);
            }
            //表头
            iRow++;
            IRow rowHead = oSheet.CreateRow(iRow);
            for (int i = 0; i < vValueKeys.Length; i++)
            {
                string sTitle = i < vTitleKeys.Length ? vTitleKeys[i] : vValueKeys[i];
                ICell cell = rowHead.CreateCell(i);
                cell.SetCellValue(sTitle);
                cell.CellStyle = styleHead;
                // Widths are capped at 255 characters and multiplied by 256 because NPOI column
                // widths are in 1/256 of a character; '20' becomes 5120.
                if (i < vWidthKeys.Length && int.TryParse(vWidthKeys[i], out int iWidth))
                {
                    oSheet.SetColumnWidth(i, Math.Min(iWidth, 255) * 256);
                }
            }
            // The header row index is kept so that repeating print rows never extend past the
            // header.
            int iHeadRow = iRow;
            // 字段名可不带类型字母（SName 对应列 sSName）
            for (int i = 0; i < vValueKeys.Length; i++)
            {
                // The ' as ' step runs whenever a key contains one after some text. The
                // table-prefix and first-letter steps run only while the key still names no dt
                // column.
                int iAs = vValueKeys[i].ToLower().LastIndexOf(" as ");
                if (iAs > 0)
                {
                    // 带别名的字段（[iID] as ID）：别名不是结果列时取前面的字段
                    string sAlias = vValueKeys[i].Substring(iAs + 4).Trim();
                    // Example: 'iID as ID' becomes ID when dt has an ID column and iID otherwise;
                    // square brackets were already stripped by UsExcelSplitKey.
                    vValueKeys[i] = dt.Columns.Contains(sAlias) ? sAlias : vValueKeys[i].Substring(0, iAs).Trim();
                }
                if (!dt.Columns.Contains(vValueKeys[i]) && vValueKeys[i].IndexOf('.') > 0)
                {
                    // 带表别名的字段（i.sSTNumber 对应列 sSTNumber）
                    vValueKeys[i] = vValueKeys[i].Substring(vValueKeys[i].LastIndexOf('.') + 1);
                }
                if (!dt.Columns.Contains(vValueKeys[i]))
                {
                    // This takes the first column in table order whose name, minus its first
                    // character, equals the key ignoring case. If none matches, the key stays
                    // unresolved and its cells stay empty.
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (dc.ColumnName.Length > 1 && string.Equals(dc.ColumnName.Substring(1), vValueKeys[i], StringComparison.OrdinalIgnoreCase))
                        {
                            vValueKeys[i] = dc.ColumnName;
                            break;
                        }
                    }
                }
            }

            //数据
            int iCount = 0;
            foreach (DataRow dr in dt.Rows)
            {
                iRow++;
                IRow row = oSheet.CreateRow(iRow);
                for (int i = 0; i < vValueKeys.Length; i++)
                {
                    ICell cell = row.CreateCell(i);
                    cell.CellStyle = styleCell;
                    // A key that still names no column yields an empty bordered cell, so the grid
                    // stays complete. On the code-map path a 序号 cell gets iCount + 1, which is 1
                    // on the first data row.
                    if (!dt.Columns.Contains(vValueKeys[i]))
                    {
                        // 表名作字段的 "序号" 列为行号
                        if (vCodeKeys != null && vTitleKeys[i] == "序号") cell.SetCellValue(iCount + 1);
                        continue;
                    }
                    object oValue = dr[vValueKeys[i]];
                    // Null and DBNull leave the bordered cell blank.
                    if (oValue is DBNull || oValue == null)
                    {
                        continue;
                    }
                    // The lookup uses the value's string form, so 1 with map {1:男,2:女} becomes 男,
                    // while a decimal 1.00 looks up '1.00' and misses. A mapped value is a string
                    // and is written as text; values with no entry pass through unchanged.
                    if (vCodeKeys != null && vCodeKeys[i] != null && vCodeKeys[i].ContainsKey(oValue.ToString()))
                    {
                        oValue = vCodeKeys[i][oValue.ToString()];
                    }
                    // The listed numeric types are written as doubles so Excel stores numbers.
                    // Other types, such as byte or bool, fall through to their ToString text.
                    if (oValue is int || oValue is long || oValue is short || oValue is decimal || oValue is double || oValue is float)
                    {
                        cell.SetCellValue(Convert.ToDouble(oValue));
                    }
                    else if (oValue is DateTime)
                    {
                        // Dates are written as formatted text rather than Excel date values, so
                        // formulas do not treat them as dates.
                        cell.SetCellValue(((DateTime)oValue).ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    else
                    {
                        cell.SetCellValue(oValue.ToString());
                    }
                }
                // iCount counts data rows and becomes the return value.
                iCount++;
            }
            //打印设置
            oSheet.PrintSetup.Landscape = uExcel.Landscape;
            // Margins, paper size and the page-number header are set only when bIsPrintPage is
            // true, whereas Landscape is copied in every case.
            if (uExcel.bIsPrintPage)
            {
                oSheet.SetMargin(MarginType.LeftMargin, 0.4);
                oSheet.SetMargin(MarginType.RightMargin, 0.4);
                oSheet.SetMargin(MarginType.TopMargin, 0.6);
                oSheet.SetMargin(MarginType.BottomMargin, 0.6);
                oSheet.PrintSetup.PaperSize = 9;
                oSheet.Header.Right = "第 " + HSSFHeader.Page + " 页 / 共 " + HSSFHeader.NumPages + " 页";
            }
            if (uExcel.iReapterRow > 0)
            {
                // Rows 0 to min(iReapterRow, iHeadRow + 1) - 1 repeat on each printed page.
                // Example: with title, subtitle and header, the header sits on row 2; iReapterRow
                // 5 repeats rows 0–2, and iReapterRow 1 repeats only the title.
                oSheet.RepeatingRows = new CellRangeAddress(0, Math.Min(uExcel.iReapterRow, iHeadRow + 1) - 1, 0, iLastCol);
            }
            // File.Create overwrites any file at that path, and the using block closes it before
            // the download reads it.
            using (FileStream file = File.Create(sPath))
            {
                oWb.Write(file);
            }
            // The file stays on the server after the download, and the row count is returned
            // either way.
            if (uExcel.bExcelToClient)
            {
                UsExportExcelOut(sPath, uExcel.sShowName);
            }
            return iCount;
        }
        #endregion

        #region UsExcelGridView 列表导出
        /// <summary>
        /// 列表导出：uExcel.gr 的各列（标题 HeaderText），数据取 uExcel.dt，
        /// dt 为空时取列表数据源或列表显示的文字
        /// </summary>
        public int UsExcelGridView(ref UsExcelSet uExcel)
        {
            // Fills in what the caller left empty from the grid, then hands everything to
            // UsExcelDataTable. A null gr with no dt exports an empty table.
            GridView gr = uExcel.gr;
            if (uExcel.dt == null && gr != null)
            {
                // Only a null dt is replaced, so a table the caller supplied wins over the grid's
                // own data.
                uExcel.dt = UsExcelGridViewSource(gr);
            }
            if (gr != null && string.IsNullOrEmpty(uExcel.sExcelValueKey))
            {
                // Titles and fields come from the grid only when no value key was given. This also
                // overwrites any title key, which keeps both lists aligned column by column.
                UsExcelGridViewColumnAuto(gr, "UsCText", ref uExcel.sExcelTitleKey, ref uExcel.sExcelValueKey);
            }
            if (string.IsNullOrEmpty(uExcel.sShowName) && gr != null)
            {
                // The grid's ID becomes the download name when none was set.
                uExcel.sShowName = gr.ID;
            }
            return UsExcelDataTable(ref uExcel);
        }

        /// <summary>
        /// 列表导出（标题、字段取列表的列）
        /// </summary>
        public int UsExcelGridView(GridView gr)
        {
            // A fresh UsExcelSet means the sheet, save path and show name all take their defaults.
            UsExcelSet uExcel = new UsExcelSet();
            uExcel.gr = gr;
            return UsExcelGridView(ref uExcel);
        }

        /// <summary>
        /// 列表导出（指定标题与字段）
        /// </summary>
        public int UsExcelGridView(GridView gr, string sExcelTitleKey, string sExcelValueKey)
        {
            // The keys are set explicitly here, so the grid's columns do not replace them.
            UsExcelSet uExcel = new UsExcelSet();
            uExcel.gr = gr;
            uExcel.sExcelTitleKey = sExcelTitleKey;
            uExcel.sExcelValueKey = sExcelValueKey;
            return UsExcelGridView(ref uExcel);
        }

        /// <summary>
        /// 由列表的列生成标题与字段：BoundField 取 DataField，其它列取 SortExpression；
        /// sAttribute 为列表列的文字属性名（保留，列表的列无自定义属性）
        /// </summary>
        public void UsExcelGridViewColumnAuto(GridView gr, string sAttribute, ref string sExcelTitleKey, ref string sExcelValueKey)
        {
            // Builds comma-joined lists, skipping hidden columns and columns with no field.
            // Example: visible BoundFields sName and iAge plus a hidden column give values
            // 'sName,iAge'. If no column is usable, both keys are empty and UsExcelDataTable
            // exports every dt column.
            string sTitle = "";
            string sValue = "";
            foreach (DataControlField field in gr.Columns)
            {
                string sField = field is BoundField ? ((BoundField)field).DataField : field.SortExpression;
                if (!field.Visible || string.IsNullOrEmpty(sField))
                {
                    continue;
                }
                sTitle += field.HeaderText + ",";
                sValue += sField + ",";
            }
            sExcelTitleKey = sTitle.TrimEnd(',');
            sExcelValueKey = sValue.TrimEnd(',');
        }

        /// <summary>
        /// 列表的数据：数据源为 DataTable/DataView/DataSet 时取其表，否则取列表显示的文字
        /// </summary>
        DataTable UsExcelGridViewSource(GridView gr)
        {
            // DataSource is set only in the request that bound the grid; otherwise the rendered
            // rows are read below.
            if (gr.DataSource is DataTable)
            {
                return (DataTable)gr.DataSource;
            }
            if (gr.DataSource is DataView)
            {
                // ToTable copies the view's rows with its filter and sort applied.
                return ((DataView)gr.DataSource).ToTable();
            }
            // An empty DataSet falls through to the rendered text.
            if (gr.DataSource is DataSet && ((DataSet)gr.DataSource).Tables.Count > 0)
            {
                return ((DataSet)gr.DataSource).Tables[0];
            }
            DataTable dt = new DataTable();
            for (int i = 0; i < gr.Columns.Count; i++)
            {
                DataControlField field = gr.Columns[i];
                string sField = field is BoundField ? ((BoundField)field).DataField : field.SortExpression;
                // DataTable column names must be unique, so a missing or repeated field name
                // becomes 'c' plus the column index: two columns bound to sName give sName and c1.
                dt.Columns.Add(string.IsNullOrEmpty(sField) || dt.Columns.Contains(sField) ? "c" + i.ToString() : sField);
            }
            foreach (GridViewRow gRow in gr.Rows)
            {
                DataRow dr = dt.NewRow();
                // Cells are copied by position, bounded by both counts so a row with fewer cells
                // does not overrun.
                for (int i = 0; i < gr.Columns.Count && i < gRow.Cells.Count; i++)
                {
                    // Cell Text is HTML-encoded, and an empty bound cell renders as &nbsp;, which
                    // decodes to U+00A0. Replacing that with a space and trimming turns such cells
                    // into empty strings.
                    dr[i] = HttpUtility.HtmlDecode(gRow.Cells[i].Text).Replace("\u00a0", " ").Trim();
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion

        #region 单元格
        /// <summary>
        /// 合并单元格
        /// </summary>
        public void UsExcelSetCellMerge(ISheet sheet, int iFirstRow, int iLastRow, int iFirstCol, int iLastCol)
        {
            sheet.AddMergedRegion(new CellRangeAddress(iFirstRow, iLastRow, iFirstCol, iLastCol));
        }

        /// <summary>
        /// 设置区域边框：区域内每个单元格使用带边框的样式 style（没有的行、单元格新建）
        /// </summary>
        public void UsExcelSetCellBorder(ISheet sheet, ICellStyle style, int iFirstRow, int iLastRow, int iFirstCol, int iLastCol)
        {
            // The bounds are inclusive. Missing rows and cells are created, and every cell's style
            // is replaced by style, so any font or alignment set earlier on those cells is lost
            // unless style carries it.
            for (int r = iFirstRow; r <= iLastRow; r++)
            {
                IRow row = sheet.GetRow(r) ?? sheet.CreateRow(r);
                for (int c = iFirstCol; c <= iLastCol; c++)
                {
                    ICell cell = row.GetCell(c) ?? row.CreateCell(c);
                    cell.CellStyle = style;
                }
            }
        }

        /// <summary>
        /// 数据库值转字符串，DBNull 为空字符串
        /// </summary>
        public string UsExcelDBNull(object oValue)
        {
            return (oValue == null || oValue is DBNull) ? "" : oValue.ToString();
        }

        /// <summary>
        /// 课程行的学期列表，形如 ('学期1','学期2')，用于 DataTable.Select 的 in 条件
        /// （学期列为 TermCode，没有时为 F_TERM）
        /// </summary>
        public string SCourseToSkyTerm(DataRow[] drCourses)
        {
            // Collects distinct terms in first-seen order, checking for each row which term column
            // its table has.
            System.Collections.Generic.List<string> lTerms = new System.Collections.Generic.List<string>();
            foreach (DataRow dr in drCourses)
            {
                string sColumn = dr.Table.Columns.Contains("TermCode") ? "TermCode" : "F_TERM";
                // Single quotes are doubled so a term like A'B stays one literal inside the quoted
                // list.
                string sTerm = UsExcelDBNull(dr[sColumn]).Replace("'", "''");
                if (!lTerms.Contains(sTerm))
                {
                    lTerms.Add(sTerm);
                }
            }
            // With no rows the result is ('') rather than (), which keeps the in clause valid.
            // Example: terms T1, T1, T2 give ('T1','T2').
            if (lTerms.Count == 0)
            {
                lTerms.Add("");
            }
            return "('" + string.Join("','", lTerms.ToArray()) + "')";
        }
        #endregion

        #region 输出
        /// <summary>
        /// 将服务器上的文件输出至客户端下载
        /// </summary>
        /// <param name="sFilePath">文件路径（物理路径或站点路径）</param>
        /// <param name="sShowName">下载时展示的名称</param>
        public int UsExportExcelOut(string sFilePath, string sShowName)
        {
            // HttpContext.Current must exist here, since the response is taken from it.
            string sPath = UsExcelPhysicalPath(sFilePath);
            string sName = string.IsNullOrEmpty(sShowName) ? Path.GetFileName(sPath) : sShowName;
            // The stored file's extension is appended when the name has none or a different one:
            // '成绩' for an .xlsx file becomes '成绩.xlsx', and 'a.xls' becomes 'a.xls.xlsx'.
            if (string.IsNullOrEmpty(Path.GetExtension(sName)) || !sName.EndsWith(Path.GetExtension(sPath), StringComparison.OrdinalIgnoreCase))
            {
                sName += Path.GetExtension(sPath);
            }
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            // UrlEncode keeps non-ASCII names intact in the header; it also encodes spaces as '+'.
            response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(sName, System.Text.Encoding.UTF8));
            response.WriteFile(sPath);
            response.Flush();
            // After Flush, SuppressContent and CompleteRequest stop the rest of the page from
            // being appended to the file, without the thread abort that Response.End raises.
            response.SuppressContent = true;
            if (HttpContext.Current.ApplicationInstance != null)
            {
                HttpContext.Current.ApplicationInstance.CompleteRequest();
            }
            return 0;
        }

        /// <summary>
        /// Excel（及 Access）文件的 OleDb 连接字符串
        /// </summary>
        public static string UsExcelConnStringGet(string sPath)
        {
            // The extension is compared lower-cased. HDR=YES reads the first row as column names,
            // and IMEX=1 reads mixed-type columns as text. Any other extension, such as .mdb, gets
            // the Jet provider with no extended properties.
            string sExt = Path.GetExtension(sPath).ToLower();
            if (sExt == ".xlsx")
            {
                return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + sPath + ";Extended Properties='Excel 12.0 Xml;HDR=YES;IMEX=1'";
            }
            if (sExt == ".xls")
            {
                return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sPath + ";Extended Properties='Excel 8.0;HDR=YES;IMEX=1'";
            }
            if (sExt == ".accdb")
            {
                return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + sPath;
            }
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sPath;
        }

        /// <summary>
        /// 物理路径：已存在的文件、站点目录下或服务器上已有目录中的路径原样返回，否则按站点路径 MapPath
        /// </summary>
        static string UsExcelPhysicalPath(string sPath)
        {
            // The path is returned unchanged outside a web request, for an existing file, or when
            // it already lies under the application's physical root.
            if (HttpContext.Current == null || File.Exists(sPath) || sPath.StartsWith(HttpRuntime.AppDomainAppPath))
            {
                return sPath;
            }
            string sDir = Path.GetDirectoryName(sPath);
            // A rooted path whose directory exists is taken as physical. A site path like
            // /Temp/Export/a.xls is rooted too, so it stays as written if that folder exists on
            // the server's current drive. Paths directly under the root and ~ paths go to
            // UsMapPath.UsPath.
            if (!sPath.StartsWith("~") && Path.IsPathRooted(sPath) && !string.IsNullOrEmpty(sDir) && sDir != "/" && sDir != "\\" && Directory.Exists(sDir))
            {
                return sPath;
            }
            return UsMapPath.UsPath(sPath);
        }

        /// <summary>
        /// 拆分 "字段:标题{代码:名称,...}" 形式的字段键（{} 内的逗号不分隔）：字段、标题，
        /// 及各字段的代码与名称对照（{link:...} 为链接，单元格取原值）
        /// </summary>
        static System.Collections.Generic.Dictionary<string, string>[] UsExcelFieldTitleKey(string sKey, ref string[] vValueKeys, ref string[] vTitleKeys)
        {
            var lValues = new System.Collections.Generic.List<string>();
            var lTitles = new System.Collections.Generic.List<string>();
            var lCodes = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>();
            int iDepth = 0, iStart = 0;
            // Scans one step past the end so the last item is flushed, and brace depth keeps
            // commas inside {...} from splitting. Example: 'iSex:性别{1:男,2:女},sName:姓名' gives
            // fields iSex and sName, titles 性别 and 姓名, and maps {1→男,2→女} and null.
            for (int i = 0; i <= sKey.Length; i++)
            {
                if (i < sKey.Length && (sKey[i] == '{' || sKey[i] == '}')) iDepth += sKey[i] == '{' ? 1 : -1;
                if (i < sKey.Length && (sKey[i] != ',' || iDepth > 0)) continue;
                string sItem = sKey.Substring(iStart, i - iStart).Trim();
                iStart = i + 1;
                if (sItem.Length == 0) continue;
                int iBrace = sItem.IndexOf('{');
                // Only the text before '{' is split, at its first colon; an item without a colon
                // uses the field as its own title.
                string[] vHead = (iBrace < 0 ? sItem : sItem.Substring(0, iBrace)).Split(new char[] { ':' }, 2);
                lValues.Add(vHead[0].Trim());
                lTitles.Add(vHead[vHead.Length - 1].Trim());
                System.Collections.Generic.Dictionary<string, string> codes = null;
                // A list starting with link: builds no map, so that column keeps its raw values.
                // Code entries without a colon are dropped, and a repeated code keeps its last
                // name.
                if (iBrace >= 0 && !sItem.Substring(iBrace + 1).StartsWith("link:"))
                {
                    codes = new System.Collections.Generic.Dictionary<string, string>();
                    foreach (string sCode in sItem.Substring(iBrace + 1).TrimEnd('}').Split(','))
                    {
                        string[] vCode = sCode.Split(new char[] { ':' }, 2);
                        if (vCode.Length == 2) codes[vCode[0].Trim()] = vCode[1].Trim();
                    }
                }
                // A null entry is still added so that fields, titles and maps stay aligned by
                // index, which the export loop's vCodeKeys[i] lookup needs.
                lCodes.Add(codes);
            }
            vValueKeys = lValues.ToArray();
            vTitleKeys = lTitles.ToArray();
            return lCodes.ToArray();
        }

        /// <summary>
        /// 拆分导出键（, | $ ^ ; 或 [&N] 分隔；只有 # 时以 # 分隔，否则 # 后为类型后缀；去掉引号、[]与空项）
        /// </summary>
        static string[] UsExcelSplitKey(string sKey)
        {
            if (string.IsNullOrEmpty(sKey))
            {
                return new string[0];
            }
            System.Collections.Generic.List<string> lKeys = new System.Collections.Generic.List<string>();
            // [&N] becomes a comma first, so it works like any other separator.
            sKey = sKey.Replace("[&N]", ",");
            // Example: 'a#b#c' has none of , | $ ^ ; so it splits on # into a, b and c.
            // 'sName#S,iAge#I' splits on the comma and drops each # suffix, giving sName and iAge.
            char[] vSplit = sKey.IndexOfAny(new char[] { ',', '|', '$', '^', ';' }) < 0 ? new char[] { '#' } : new char[] { ',', '|', '$', '^', ';' };
            foreach (string s in UsExcelSplitOutside(sKey, vSplit))
            {
                // Each item loses surrounding spaces and single quotes and every [ and ], so
                // '[sName]' and quoted 'sName' both become sName. Empty items, such as those from
                // a trailing separator, are dropped.
                string sItem = s.Split('#')[0].Trim().Trim('\'').Replace("[", "").Replace("]", "");
                if (sItem.Length > 0)
                {
                    lKeys.Add(sItem);
                }
            }
            return lKeys.ToArray();
        }

        /// <summary>
        /// 按分隔符拆分，括号内的分隔符不拆（CONVERT(varchar,dWriteDate,120) 为一个键）
        /// </summary>
        static System.Collections.Generic.List<string> UsExcelSplitOutside(string sKey, char[] vSplit)
        {
            System.Collections.Generic.List<string> lParts = new System.Collections.Generic.List<string>();
            int iDepth = 0, iStart = 0;
            for (int i = 0; i < sKey.Length; i++)
            {
                // Depth counts open parentheses, a stray ')' at depth 0 is ignored, and separators
                // count only at depth 0, so 'ISNULL(a,b)|c' gives two parts.
                if (sKey[i] == '(') iDepth++;
                else if (sKey[i] == ')' && iDepth > 0) iDepth--;
                else if (iDepth == 0 && Array.IndexOf(vSplit, sKey[i]) >= 0)
                {
                    lParts.Add(sKey.Substring(iStart, i - iStart));
                    iStart = i + 1;
                }
            }
            // The text after the last separator is always added, even when empty; UsExcelSplitKey
            // then drops empty parts.
            lParts.Add(sKey.Substring(iStart));
            return lParts;
        }
        #endregion
    }
}
