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
            DataTable dt = uExcel.dt ?? new DataTable();
            if (string.IsNullOrEmpty(uExcel.sSheet))
            {
                uExcel.sSheet = "Sheet1";
            }
            if (string.IsNullOrEmpty(uExcel.sSavePath))
            {
                uExcel.sSavePath = "/Temp/Export/" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xls";
            }
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                uExcel.sShowName = "报表_" + DateTime.Now.ToString("yyyyMMddHHmmss");
            }
            string sPath = UsExcelPhysicalPath(uExcel.sSavePath);
            Directory.CreateDirectory(Path.GetDirectoryName(sPath));

            string[] vValueKeys = UsExcelSplitKey(uExcel.sExcelValueKey);
            if (vValueKeys.Length == 0)
            {
                vValueKeys = new string[dt.Columns.Count];
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    vValueKeys[i] = dt.Columns[i].ColumnName;
                }
            }
            string[] vTitleKeys = UsExcelSplitKey(uExcel.sExcelTitleKey);
            string[] vWidthKeys = UsExcelSplitKey(uExcel.sExcelWidthKey);

            HSSFWorkbook oWb = new HSSFWorkbook();
            ISheet oSheet = oWb.CreateSheet(uExcel.sSheet);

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

            int iLastCol = Math.Max(vValueKeys.Length - 1, 0);
            int iRow = -1;
            //标题
            if (!string.IsNullOrEmpty(uExcel.sTitle))
            {
                iRow++;
                IRow rowTitle = oSheet.CreateRow(iRow);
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
                if (i < vWidthKeys.Length && int.TryParse(vWidthKeys[i], out int iWidth))
                {
                    oSheet.SetColumnWidth(i, Math.Min(iWidth, 255) * 256);
                }
            }
            int iHeadRow = iRow;
            // 字段名可不带类型字母（SName 对应列 sSName）
            for (int i = 0; i < vValueKeys.Length; i++)
            {
                if (!dt.Columns.Contains(vValueKeys[i]) && vValueKeys[i].IndexOf('.') > 0)
                {
                    // 带表别名的字段（i.sSTNumber 对应列 sSTNumber）
                    vValueKeys[i] = vValueKeys[i].Substring(vValueKeys[i].LastIndexOf('.') + 1);
                }
                if (!dt.Columns.Contains(vValueKeys[i]))
                {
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
                    if (!dt.Columns.Contains(vValueKeys[i]))
                    {
                        continue;
                    }
                    object oValue = dr[vValueKeys[i]];
                    if (oValue is DBNull || oValue == null)
                    {
                        continue;
                    }
                    if (oValue is int || oValue is long || oValue is short || oValue is decimal || oValue is double || oValue is float)
                    {
                        cell.SetCellValue(Convert.ToDouble(oValue));
                    }
                    else if (oValue is DateTime)
                    {
                        cell.SetCellValue(((DateTime)oValue).ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    else
                    {
                        cell.SetCellValue(oValue.ToString());
                    }
                }
                iCount++;
            }
            //打印设置
            oSheet.PrintSetup.Landscape = uExcel.Landscape;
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
                oSheet.RepeatingRows = new CellRangeAddress(0, Math.Min(uExcel.iReapterRow, iHeadRow + 1) - 1, 0, iLastCol);
            }
            using (FileStream file = File.Create(sPath))
            {
                oWb.Write(file);
            }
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
            GridView gr = uExcel.gr;
            if (uExcel.dt == null && gr != null)
            {
                uExcel.dt = UsExcelGridViewSource(gr);
            }
            if (gr != null && string.IsNullOrEmpty(uExcel.sExcelValueKey))
            {
                UsExcelGridViewColumnAuto(gr, "UsCText", ref uExcel.sExcelTitleKey, ref uExcel.sExcelValueKey);
            }
            if (string.IsNullOrEmpty(uExcel.sShowName) && gr != null)
            {
                uExcel.sShowName = gr.ID;
            }
            return UsExcelDataTable(ref uExcel);
        }

        /// <summary>
        /// 列表导出（标题、字段取列表的列）
        /// </summary>
        public int UsExcelGridView(GridView gr)
        {
            UsExcelSet uExcel = new UsExcelSet();
            uExcel.gr = gr;
            return UsExcelGridView(ref uExcel);
        }

        /// <summary>
        /// 列表导出（指定标题与字段）
        /// </summary>
        public int UsExcelGridView(GridView gr, string sExcelTitleKey, string sExcelValueKey)
        {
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
            if (gr.DataSource is DataTable)
            {
                return (DataTable)gr.DataSource;
            }
            if (gr.DataSource is DataView)
            {
                return ((DataView)gr.DataSource).ToTable();
            }
            if (gr.DataSource is DataSet && ((DataSet)gr.DataSource).Tables.Count > 0)
            {
                return ((DataSet)gr.DataSource).Tables[0];
            }
            DataTable dt = new DataTable();
            for (int i = 0; i < gr.Columns.Count; i++)
            {
                DataControlField field = gr.Columns[i];
                string sField = field is BoundField ? ((BoundField)field).DataField : field.SortExpression;
                dt.Columns.Add(string.IsNullOrEmpty(sField) || dt.Columns.Contains(sField) ? "c" + i.ToString() : sField);
            }
            foreach (GridViewRow gRow in gr.Rows)
            {
                DataRow dr = dt.NewRow();
                for (int i = 0; i < gr.Columns.Count && i < gRow.Cells.Count; i++)
                {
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
            System.Collections.Generic.List<string> lTerms = new System.Collections.Generic.List<string>();
            foreach (DataRow dr in drCourses)
            {
                string sColumn = dr.Table.Columns.Contains("TermCode") ? "TermCode" : "F_TERM";
                string sTerm = UsExcelDBNull(dr[sColumn]).Replace("'", "''");
                if (!lTerms.Contains(sTerm))
                {
                    lTerms.Add(sTerm);
                }
            }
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
            string sPath = UsExcelPhysicalPath(sFilePath);
            string sName = string.IsNullOrEmpty(sShowName) ? Path.GetFileName(sPath) : sShowName;
            if (string.IsNullOrEmpty(Path.GetExtension(sName)) || !sName.EndsWith(Path.GetExtension(sPath), StringComparison.OrdinalIgnoreCase))
            {
                sName += Path.GetExtension(sPath);
            }
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(sName, System.Text.Encoding.UTF8));
            response.WriteFile(sPath);
            response.Flush();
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
            if (HttpContext.Current == null || File.Exists(sPath) || sPath.StartsWith(HttpRuntime.AppDomainAppPath))
            {
                return sPath;
            }
            string sDir = Path.GetDirectoryName(sPath);
            if (!sPath.StartsWith("~") && Path.IsPathRooted(sPath) && !string.IsNullOrEmpty(sDir) && sDir != "/" && sDir != "\\" && Directory.Exists(sDir))
            {
                return sPath;
            }
            return UsMapPath.UsPath(sPath);
        }

        /// <summary>
        /// 拆分导出键（, | $ ^ ; 分隔，去掉引号、#类型后缀与空项）
        /// </summary>
        static string[] UsExcelSplitKey(string sKey)
        {
            if (string.IsNullOrEmpty(sKey))
            {
                return new string[0];
            }
            System.Collections.Generic.List<string> lKeys = new System.Collections.Generic.List<string>();
            // 只用 # 分隔的键（UserID#UserName#SInd）按 # 分开；其他分隔符之后的 #n 是列宽
            char[] cSplit = new char[] { ',', '|', '$', '^', ';' };
            foreach (string s in sKey.Split(sKey.IndexOfAny(cSplit) < 0 ? new char[] { '#' } : cSplit))
            {
                string sItem = s.Split('#')[0].Trim().Trim('\'');
                if (sItem.Length > 0)
                {
                    lKeys.Add(sItem);
                }
            }
            return lKeys.ToArray();
        }
        #endregion
    }
}
