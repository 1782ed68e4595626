/*
 * Fills an existing .xls template with the rows of a DataTable and saves the result under a new
 * path. Each export method first loads the template into the shared static workbook through
 * InitializeWorkbook, edits its sheet named Sheet0, and then saves that same workbook with
 * WriteToFile, so the load must come before the write. ExportExcel writes every cell as text below
 * the first template row. ExportExcelV2 picks columns by name, turns numeric-looking text into
 * numbers through DBColumnType, copies a template row downward for each record and adds a sum
 * formula. Both return 0 on success and 1 when the template file is absent.
 */
using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using System.Data;

namespace Us.BLL.export
{
    public class ExcelExportNPOI
    {
        /// <summary>
        /// Set by InitializeWorkbook and read by every later step of the same export call; it holds
        /// only the most recently loaded template.
        /// </summary>
        private static HSSFWorkbook hssfworkbook;
        private static void InitializeWorkbook(ExcelExportEntity o)
        {
            // Opens the template read-only; the HSSF reader works on the legacy binary .xls
            // format.
            FileStream file = new FileStream(o.sFilePath, FileMode.Open, FileAccess.Read); 
            hssfworkbook = new HSSFWorkbook(file);
            // Replaces the document summary properties with a fresh set whose company field is the
            // literal below, so the saved file carries that value.
            DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
            dsi.Company = "AcceptableCode!";
            hssfworkbook.DocumentSummaryInformation = dsi;
        }
        private static void WriteToFile(ExcelExportEntity o)
        {
            //写入  
            FileStream file2 = new FileStream(o.sPathTo, FileMode.Create);
            // Serializes the shared workbook into a new file at sPathTo, overwriting any file
            // already there because of FileMode.Create.
            hssfworkbook.Write(file2);
            file2.Close();
        }
           
         /// <summary>  
         /// 导出EXCEL  
         /// </summary>  
         /// <param name="Entity"></param>  
        public static int ExportExcel(ExcelExportEntity Entity)
        {
            //0-成功
            int iRet = 0;
            string filePath = Entity.sFilePath;
            // A missing template returns 1 before anything is loaded or written.
            if (!File.Exists(filePath))
            {
                iRet = 1;
                return iRet;
            }
            string pathTo = Entity.sPathTo;
            //读取到excel模板  
            InitializeWorkbook(Entity);
            ISheet sheet = hssfworkbook.GetSheet("Sheet0");
            // Row 1 of the template, just under the header row 0, supplies the height used for
            // every data row, so that row must exist in the template.
            short rowheight = sheet.GetRow(1).Height;
            // One style is shared by all data cells: centered both ways, with thin borders on all
            // four sides.
            ICellStyle cellstlye = hssfworkbook.CreateCellStyle();
            cellstlye.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            cellstlye.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            cellstlye.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            cellstlye.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            cellstlye.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            cellstlye.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            DataTable dt = Entity.dtExcelExport;
            int row = dt.Rows.Count;
            int col = dt.Columns.Count;
            // An empty table returns 0 without writing any output file, so a 0 result does not
            // mean a file exists at sPathTo.
            if(row==0 )
            {
                return 0;
            }
            int count = 0;
            for (int i = 0; i < row; i++)
            {
                // Record i goes to sheet row i+1, so the first record lands on row 1, directly
                // under the template header.
                count = i + 1;
                sheet.CreateRow(count).Height = rowheight;
                for (int j = 0; j < col; j++)
                {
                    // Every value, numbers and dates included, is written as its ToString text,
                    // and the column order follows the DataTable.
                    string strValue = dt.Rows[i][j].ToString();
                    sheet.GetRow(count).CreateCell(j).SetCellValue(strValue);
                    sheet.GetRow(count).GetCell(j).CellStyle = cellstlye;
                }
            }
            // Tells Excel to recalculate the template's formulas when the file is opened, because
            // the inserted values change their inputs.
            sheet.ForceFormulaRecalculation = true;
            WriteToFile(Entity);
            return iRet;
        }
        public static int ExportExcelV2(ExcelExportEntity Entity)
        {
            // A missing table returns -1, which is distinct from the 1 used for a missing
            // template.
            if (Entity.dtExcelExport == null)
            {
                return -1;
            }
            //0-成功
            int iRet = 0;
            string filePath = Entity.sFilePath;
            if (!File.Exists(filePath))
            {
                iRet = 1;
                return iRet;
            }
            string pathTo = Entity.sPathTo;
            //读取到excel模板  
            InitializeWorkbook(Entity);
            ISheet sheet = hssfworkbook.GetSheet("Sheet0");
            // The template row at iStartRow is the prototype data row: its height is read here,
            // and the row itself is copied down for each further record.
            short rowheight = sheet.GetRow(Entity.iStartRow).Height;
            ICellStyle cellstlye = hssfworkbook.CreateCellStyle();
            cellstlye.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            cellstlye.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Top;
            cellstlye.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            cellstlye.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            cellstlye.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            cellstlye.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            // This style gives wrapped, top-aligned, centered text for most columns; cellstlyeNo
            // below differs only by left alignment and serves the MEMO column.
            cellstlye.WrapText = true;
            NPOI.SS.UserModel.IFont font = hssfworkbook.CreateFont();
            font.FontName = "宋体";
            font.FontHeightInPoints = 10;
            cellstlye.SetFont(font);
            ICellStyle cellstlyeNo = hssfworkbook.CreateCellStyle();
            cellstlyeNo.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
            cellstlyeNo.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Top;
            cellstlyeNo.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            cellstlyeNo.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            cellstlyeNo.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            cellstlyeNo.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            cellstlyeNo.WrapText = true;
            cellstlyeNo.SetFont(font);
            DataTable dt = Entity.dtExcelExport;
            int count = 1;
            int row = dt.Rows.Count;
            // Each comma-separated name selects the DataTable column for output column j, so the
            // column count comes from this list, not from the table.
            string[] arySplit = Entity.sTitleSplit.Split(',');
            int col = arySplit.Length;
            if (row == 0)
            {
                return 0;
            }
            int rowIndex = 0;
            string sType = ""; string sRet = "";
            for (int i = 0; i < row; i++)
            {
                rowIndex = i + Entity.iStartRow;
                // Copies the current formatted row to the next index before filling it, so the
                // following record has a prepared row; the last record gets no copy.
                if (i < row - 1)
                {
                    sheet.CopyRow(rowIndex, rowIndex + 1);
                }
                for (int j = 0; j < col; j++)
                {
                    sType = arySplit[j];
                    sRet = "";
                    // A No entry produces a 1-based running counter instead of a table value, and
                    // an empty entry leaves the cell blank.
                    if (sType == "No")
                    {
                        sRet = (count++).ToString();
                    }
                    else if(!string.IsNullOrEmpty(sType) )
                    {
                        sRet = dt.Rows[i][sType].ToString();
                    }
                    // Digit-only text shorter than 8 characters becomes an int, and text of digits
                    // with at most one dot becomes a double; everything else is written as text
                    // with HTML breaks converted.
                    string strType = DBColumnType(sRet);
                    if (strType == DbType.Int32.ToString())
                    {
                        sheet.GetRow(rowIndex).CreateCell(j).SetCellValue(Convert.ToInt32(sRet));//int 格式化
                    }
                    else if (strType == DbType.Double.ToString())
                    {
                        double dValue = Convert.ToDouble(sRet);
                        sheet.GetRow(rowIndex).CreateCell(j).SetCellValue(dValue);
                    }
                    else
                    {
                        sRet = Us.BLL.export.ExcelExportNPOI.ValueHTMLtoNo(sRet);
                        sheet.GetRow(rowIndex).CreateCell(j).SetCellValue(sRet);
                    }
                    // Only the MEMO column gets the left-aligned style; the choice depends on the
                    // column name, not on the value.
                    if (sType == "MEMO")
                    {
                        sheet.GetRow(rowIndex).GetCell(j).CellStyle = cellstlyeNo;
                    }
                    else
                    {
                        sheet.GetRow(rowIndex).GetCell(j).CellStyle = cellstlye;
                    }
                    
                }
            }
            // After the loop rowIndex is the last data row, so this gives the row just below the
            // data. For example, with iStartRow 3 and 5 records, data fills rows 3 to 7, rowIndex
            // becomes 8, and the formula is SUM(D4:D8) in 1-based Excel numbering.
            rowIndex++;
            //合计金额
            string sFoot = "SUM(D" + (Entity.iStartRow + 1).ToString() + ":D" + (rowIndex).ToString() + ")";
            // Puts the total in column D of the row below the data; that cell must already exist
            // in the template.
            sheet.GetRow(rowIndex).GetCell(3).SetCellFormula(sFoot);
            sheet.ForceFormulaRecalculation = true;
            //修改导出标题
            if (!string.IsNullOrEmpty(Entity.sTitle))
            {
                // When a title is given, it overwrites the text of the template's top-left cell,
                // which must already exist.
                sheet.GetRow(0).GetCell(0).SetCellValue(Entity.sTitle);
            }
            if (Entity.sListSet != null)
            {
                string[] setxy;
                string setvalue="";
                foreach (string setTmp in Entity.sListSet)
                {
                    // Each entry is row,column|value with zero-based indices; for example,
                    // 2,5|Total writes Total into row 2, column 5 of a cell that already exists.
                    setxy = setTmp.Split('|');
                    setvalue = setxy[1];
                    string[] setCell = setxy[0].Split(',');
                    sheet.GetRow(Convert.ToInt32(setCell[0])).GetCell(Convert.ToInt32(setCell[1])).SetCellValue(setvalue);
                }
            }
            WriteToFile(Entity);
            return iRet;
        }

        /// <summary>
        /// HTML转换为普通格式
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        public static string ValueHTMLtoNo(string sValue)
        {
            string sRet = "";
            // Turns <br> and <p> tags into carriage returns so wrapped cells break lines; closing
            // tags and other markup are left unchanged.
            sRet = sValue.Replace(@"<br>","\r").Replace(@"<p>","\r");
            return sRet;
        }
        
        /// <summary>
        /// Classifies text by scanning its characters rather than by parsing, and returns the name
        /// of a DbType member that callers compare against DbType member names.
        /// </summary>
        public static string DBColumnType(string str)
        {
            string msg = DbType.String.ToString();
            if (string.IsNullOrEmpty(str))
            {
                return msg;
            }
            
            bool bIsInt = true;
            for (int i = 0; i <str.Length; i++)
            {
                if ("0123456789".IndexOf(str.Substring(i, 1))<0)
                {
                    bIsInt = false;
                    break;
                }
            }
            if (bIsInt)
            {
                // Digit strings of 8 or more characters stay text: 12345678 is String but 1234567
                // is Int32, so later Int32 conversions only see values up to seven digits.
                if (str.Length >= 8)
                {
                    return msg;
                }
                else return DbType.Int32.ToString();
            }
            bool bIsFloat = true;
            for (int i = 0; i < str.Length; i++)
            {
                if ("0123456789.".IndexOf(str.Substring(i, 1)) < 0)
                {
                    bIsFloat = false;
                    break;
                }
            }
            if (bIsFloat)
            {
                // Text with two or more dots, such as 1.2.3, splits into more than two parts and
                // stays String, while 12.5 becomes Double.
                if (str.Split('.').Length > 2)
                {
                    return DbType.String.ToString();
                }
                else return DbType.Double.ToString();
            }
            return msg;
        }
        public static int ExportExcelTitle(ExcelExportEntity Entity)
        {
            //0-成功
            int iRet = 0;
            // Delegates to ExportExcel with the same entity, so it has the same return codes and
            // output layout.
            return ExportExcel(Entity);
        }
    }
}
