/*
 * Fills fixed cells of .xls report templates from DataTable rows using NPOI, saves the workbook
 * under the web root, and can then send it to the client. Each of the five report methods follows
 * the same path. It fills in defaults for the sheet name, save path and download name on the ref
 * settings, maps the path to disk, and loads its numbered template from /ExcelDefault or starts an
 * empty workbook. It then writes values, mostly integers, into sheet 0, writes the file once, and
 * calls UsExportExcelOut when bExcelToClient is set. The methods differ in which table columns
 * they read, which template rows receive the values, and whether those rows are reached by
 * position or by matching a label cell; LoadImage separately adds a file's bytes to a workbook as
 * a picture.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using System.Web;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
namespace Us.FrameWork
{
    public partial class UsExcel
    {
        /// <summary>
        /// 加载Excel中的图片
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="wb">Excel的对象</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int LoadImage(string path, HSSFWorkbook wb)
        {
            // Reads the whole file into one buffer sized from the file's length, so the complete
            // image goes to the workbook in a single call.
            FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
            byte[] buffer = new byte[file.Length];
            file.Read(buffer, 0, (int)file.Length);
            // The bytes are registered as JPEG whatever the file really contains, and the method
            // returns the picture index that AddPicture assigns in wb.
            return wb.AddPicture(buffer, PictureType.JPEG);
        }
        /// <summary>
        /// 根据DataTable数据内容输出Excel
        /// </summary>
        /// <param name="uExcel">输出参数设置</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int UsExcelDataTableTRhighReport1(ref UsExcelSet uExcel, string[] sZDefault)
        {
            //导出时用的
            //row 在Excel 行
            int row = 0;
            string sExcelPath;
            DataTable tblDatas = uExcel.dt;
            int iCol = -1;
            //保存的sheet名
            if (String.IsNullOrEmpty(uExcel.sSheet)) uExcel.sSheet = "1";
            //保存到服务器上的完整路径
            sExcelPath = uExcel.sSavePath;
            // An empty save path gets a virtual path under /Excel named from the current time. For
            // example, a call at 14:05:09 yields a name ending in _140509.xls. The path is stored
            // back through the ref parameter, so the caller learns where the file went.
            if (String.IsNullOrEmpty(uExcel.sSavePath))
            {
                sExcelPath = "/Excel/" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xls";
                uExcel.sSavePath = sExcelPath;
            }
            // MapPath goes through HttpContext.Current, which exists only while an ASP.NET request
            // is being handled, so this method must run inside a request.
            sExcelPath = HttpContext.Current.Server.MapPath(sExcelPath);
            //拿到用户下载看到的文件名
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                // The download name takes its own reading of the clock, separate from the one used
                // for the save path above.
                uExcel.sShowName = "Excel" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xls";
            }
            //判断路径是否存在，如果没有，先建
            string FileDirPath = Path.GetDirectoryName(sExcelPath);
            // CreateDirectory also creates any missing parent folders, so the first export on a
            // fresh site still has a folder to write into.
            if (!Directory.Exists(FileDirPath))//如果不存在，则建立该目录
            {
                Directory.CreateDirectory(FileDirPath);
            }
            //在每个工作薄上输出结果
            IWorkbook workbook;
            ISheet sheet;
            bool isSetting = false;
            // Report 1 uses its own template, and the cell positions below are tied to that
            // template's layout.
            string sExcelModuleFile = HttpContext.Current.Server.MapPath("/ExcelDefault/RClientReport_1.xls");
            if (File.Exists(sExcelModuleFile))
            {
                // HSSFWorkbook reads the whole template and closes the stream itself, so the next
                // export can open the same template again.
                FileStream fileTemp = new FileStream(sExcelModuleFile, FileMode.Open, FileAccess.ReadWrite);
                workbook = new HSSFWorkbook(fileTemp);
                isSetting = true;
            }
            else
            {
                workbook = new HSSFWorkbook();
            }
            // The whole fill runs once per DataTable row; the file is written once after it (with an
            // empty table, the template or an empty workbook).
            for (int j = 0; j < uExcel.dt.Rows.Count; j++)
            {
                DataRow row2 = uExcel.dt.Rows[j];
                // Sheet 0, and every row and cell written below, must already exist in the
                // template, because this method only fills existing cells and never creates rows
                // or cells.
                sheet = workbook.GetSheetAt(0);
                iCol = -1;
                //表头风格
                ICellStyle headStyle = workbook.CreateCellStyle();
                headStyle.Alignment = HorizontalAlignment.Center;
                headStyle.VerticalAlignment = VerticalAlignment.Distributed;
                headStyle.BorderBottom = BorderStyle.Thin;
                headStyle.BorderLeft = BorderStyle.Thin;
                headStyle.BorderRight = BorderStyle.Thin;
                headStyle.BorderTop = BorderStyle.Thin;
                headStyle.WrapText = true;
                IFont font = workbook.CreateFont();
                font.FontHeightInPoints = 10;
                font.FontName = "宋体";   
                headStyle.SetFont(font);
                //表头风格
                ICellStyle style = workbook.CreateCellStyle();
                style.Alignment = HorizontalAlignment.Center;
                style.VerticalAlignment = VerticalAlignment.Center;
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                style.WrapText = true;
                IFont font2 = workbook.CreateFont();
                font2.FontHeightInPoints = 10;
                font2.FontName = "宋体";
                style.SetFont(font2);
                //列头风格
                ICellStyle columnCellStyle = workbook.CreateCellStyle();
                ICellStyle columnCellStyle1 = workbook.CreateCellStyle();
                columnCellStyle1.Alignment = HorizontalAlignment.Left;
                columnCellStyle1.VerticalAlignment = VerticalAlignment.Center;
                columnCellStyle1.WrapText = true;
                columnCellStyle1.SetFont(font2);
                ICellStyle columnCellStyle3 = workbook.CreateCellStyle();
                columnCellStyle3.Alignment = HorizontalAlignment.Center;
                columnCellStyle3.VerticalAlignment = VerticalAlignment.Center;
                columnCellStyle3.BorderBottom = BorderStyle.Thin;
                columnCellStyle3.BorderLeft = BorderStyle.Thin;
                columnCellStyle3.BorderRight = BorderStyle.Thin;
                columnCellStyle3.BorderTop = BorderStyle.Thin;
                columnCellStyle3.WrapText = true;
                IFont fontColumn = workbook.CreateFont();
                fontColumn.FontHeightInPoints = 10;
                fontColumn.Color = HSSFColor.Red.Index;
                fontColumn.FontName = "宋体";
                columnCellStyle3.SetFont(fontColumn);                
                System.Drawing.Color backcolor = Color.FromArgb(242, 242, 242);
                ICellStyle columnCellStyle4 = workbook.CreateCellStyle();
                columnCellStyle4.Alignment = HorizontalAlignment.Center;
                columnCellStyle4.VerticalAlignment = VerticalAlignment.Distributed;
                columnCellStyle4.BorderBottom = BorderStyle.Thin;
                columnCellStyle4.BorderLeft = BorderStyle.Thin;
                columnCellStyle4.BorderRight = BorderStyle.Thin;
                columnCellStyle4.BorderTop = BorderStyle.Thin;
                columnCellStyle4.WrapText = true;
                IFont fontColumn2 = workbook.CreateFont();
                fontColumn2.FontHeightInPoints = 10;
                fontColumn2.Color = HSSFColor.Black.Index;
                fontColumn2.FontName = "宋体";
                fontColumn2.Boldweight = (Int16)FontBoldWeight.Bold;
                columnCellStyle4.SetFont(fontColumn2);     
                //总标头
                ICellStyle columnCellStyleTittle = workbook.CreateCellStyle();
                columnCellStyleTittle.Alignment = HorizontalAlignment.Center;
                columnCellStyleTittle.VerticalAlignment = VerticalAlignment.Distributed;
                columnCellStyleTittle.BorderBottom = BorderStyle.None;
                columnCellStyleTittle.BorderLeft = BorderStyle.None;
                columnCellStyleTittle.BorderRight = BorderStyle.None;
                columnCellStyleTittle.BorderTop = BorderStyle.None;
                columnCellStyleTittle.WrapText = true;
                IFont fontColumnTittle = workbook.CreateFont();
                fontColumnTittle.FontHeightInPoints = 20;
                fontColumnTittle.FontName = "宋体";
                columnCellStyleTittle.SetFont(fontColumnTittle);       
                //总标头
                ICellStyle columnCellStyleDate = workbook.CreateCellStyle();
                columnCellStyleDate.Alignment = HorizontalAlignment.Left;
                columnCellStyleDate.VerticalAlignment = VerticalAlignment.Distributed;
                columnCellStyleDate.BorderBottom = BorderStyle.None;
                columnCellStyleDate.BorderLeft = BorderStyle.None;
                columnCellStyleDate.BorderRight = BorderStyle.None;
                columnCellStyleDate.BorderTop = BorderStyle.None;
                columnCellStyleDate.WrapText = true;
                IFont fontColumnDate = workbook.CreateFont();
                fontColumnDate.FontHeightInPoints = 10;
                fontColumnDate.FontName = "宋体";
                columnCellStyleDate.SetFont(fontColumnDate);       
                //取每个组的数据
                iCol++;
                // Only rows with a non-null GroupName are written. The filter runs against the
                // same table that the outer loop walks, so every pass selects the same rows.
                DataRow[] arr = uExcel.dt.Select("GroupName is not null ");
                int ic = 0;
                // The index starts at 11 and is advanced before each write, so the first selected
                // row lands in sheet row 12 (Excel row 13), the second in row 13, and so on.
                iCol = 11;//准备写第一个值的位置，从 
                for (int ip = 0; ip < arr.Length; ip++)
                {
                    DataRow orw = arr[ip];
                    iCol++;
                    for (int ik = 0; ik < uExcel.dt.Columns.Count; ik++)
                    {
                        // DataTable column ik maps to sheet column 3 + ik: column 0 goes to D and
                        // column 1 to E. Every column, GroupName included, must hold text that
                        // Convert.ToInt32 accepts, or the method throws before the file is
                        // created.
                        ic = 3 + ik;
                        sheet.GetRow(iCol).GetCell(ic).SetCellValue(Convert.ToInt32(orw[ik].ToString()));
                    }
                }
            }
            // File.Create replaces an existing file, so two exports in the same second without a
            // save path write to the same name and the later one wins.
            FileStream file = File.Create(sExcelPath);
            workbook.Write(file);
            file.Close();
            // The download starts only after the file is fully written and closed, and it uses the
            // physical path together with the display name.
            if (uExcel.bExcelToClient)
            {
                UsExportExcelOut(sExcelPath, uExcel.sShowName);
            }
            // Returns 0, because row keeps its initial value.
            return row;
        }
        /// <summary>
        /// 根据DataTable数据内容输出Excel
        /// </summary>
        /// <param name="uExcel">输出参数设置</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int UsExcelDataTableTRhighReport2(ref UsExcelSet uExcel, string[] sZDefault)
        {
            //导出时用的
            //row 在Excel 行
            int row = 0;
            string sExcelPath;
            DataTable tblDatas = uExcel.dt;
            int iCol = -1;
            //保存的sheet名
            if (String.IsNullOrEmpty(uExcel.sSheet)) uExcel.sSheet = "1";
            //保存到服务器上的完整路径
            sExcelPath = uExcel.sSavePath;
            // Default-path and download-name handling is the same as in report 1, including
            // writing both values back to the caller.
            if (String.IsNullOrEmpty(uExcel.sSavePath))
            {
                sExcelPath = "/Excel/" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xls";
                uExcel.sSavePath = sExcelPath;
            }
            sExcelPath = HttpContext.Current.Server.MapPath(sExcelPath);
            //拿到用户下载看到的文件名
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                uExcel.sShowName = "Excel" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xls";
            }
            //判断路径是否存在，如果没有，先建
            string FileDirPath = Path.GetDirectoryName(sExcelPath);
            if (!Directory.Exists(FileDirPath))//如果不存在，则建立该目录
            {
                Directory.CreateDirectory(FileDirPath);
            }
            //在每个工作薄上输出结果
            IWorkbook workbook;
            ISheet sheet;
            bool isSetting = false;
            // Report 2 reads the RClientReport_2 template, and its cell positions are fixed by
            // that layout.
            string sExcelModuleFile = HttpContext.Current.Server.MapPath("/ExcelDefault/RClientReport_2.xls");
            if (File.Exists(sExcelModuleFile))
            {
                FileStream fileTemp = new FileStream(sExcelModuleFile, FileMode.Open, FileAccess.ReadWrite);
                workbook = new HSSFWorkbook(fileTemp);
                isSetting = true;
            }
            else
            {
                workbook = new HSSFWorkbook();
            }
            //把每一个工作表作为工作薄
            for (int j = 0; j < uExcel.dt.Rows.Count; j++)
            {
                DataRow row2 = uExcel.dt.Rows[j];
                // As in report 1, sheet 0 and the target rows and cells must exist in the
                // template, because none are created here.
                sheet = workbook.GetSheetAt(0);
                iCol = -1;
                iCol++;
                DataRow[] arr = uExcel.dt.Select("GroupName is not null ");
                int ic = 0;
                // Writing starts at sheet row 9 (Excel row 10): the index is set to 8 and advanced
                // before each group row.
                iCol = 8;
                for (int ip = 0; ip < arr.Length; ip++)
                {
                    DataRow orw = arr[ip];
                    iCol++;
                    // The last DataTable column is left out. A 5-column table therefore fills
                    // sheet columns 3 to 6 (D to G).
                    for (int ik = 0; ik < uExcel.dt.Columns.Count-1; ik++)
                    {
                        ic = 3 + ik;
                        string stemp = orw[ik].ToString();
                        // An empty value, which includes DBNull because its ToString is empty, is
                        // written as text rather than converted, since Convert.ToInt32 throws on
                        // an empty string. Any other value must still parse as an integer.
                        if(!string.IsNullOrEmpty(stemp))
                        {
                            sheet.GetRow(iCol).GetCell(ic).SetCellValue(Convert.ToInt32(stemp));
                        }
                        else
                        {
                            // Writing the empty string replaces whatever the template held in that
                            // cell with blank text.
                            sheet.GetRow(iCol).GetCell(ic).SetCellValue(stemp);
                        }
                    }
                }
            }
            // The file is saved once after the fill, then offered for download only if
            // bExcelToClient is set.
            FileStream file = File.Create(sExcelPath);
            workbook.Write(file);
            file.Close();
            if (uExcel.bExcelToClient)
            {
                UsExportExcelOut(sExcelPath, uExcel.sShowName);
            }
            // Returns 0, as row is not changed after it is set.
            return row;
        }
        /// <summary>
        /// 根据DataTable数据内容输出Excel
        /// </summary>
        /// <param name="uExcel">输出参数设置</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int UsExcelDataTableTRhighReport3(ref UsExcelSet uExcel, string[] sZDefault)
        {
            //导出时用的
            //row 在Excel 行
            int row = 0;
            string sExcelPath;
            DataTable tblDatas = uExcel.dt;
            int iCol = -1;
            //保存的sheet名
            if (String.IsNullOrEmpty(uExcel.sSheet)) uExcel.sSheet = "1";
            //保存到服务器上的完整路径
            sExcelPath = uExcel.sSavePath;
            if (String.IsNullOrEmpty(uExcel.sSavePath))
            {
                sExcelPath = "/Excel/" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xls";
                uExcel.sSavePath = sExcelPath;
            }
            sExcelPath = HttpContext.Current.Server.MapPath(sExcelPath);
            //拿到用户下载看到的文件名
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                uExcel.sShowName = "Excel" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xls";
            }
            //判断路径是否存在，如果没有，先建
            string FileDirPath = Path.GetDirectoryName(sExcelPath);
            if (!Directory.Exists(FileDirPath))//如果不存在，则建立该目录
            {
                Directory.CreateDirectory(FileDirPath);
            }
            //在每个工作薄上输出结果
            IWorkbook workbook;
            ISheet sheet;
            bool isSetting = false;
            // Report 3 uses the RClientReport_3 template, whose label rows decide where each value
            // lands.
            string sExcelModuleFile = HttpContext.Current.Server.MapPath("/ExcelDefault/RClientReport_3.xls");
            if (File.Exists(sExcelModuleFile))
            {
                FileStream fileTemp = new FileStream(sExcelModuleFile, FileMode.Open, FileAccess.ReadWrite);
                workbook = new HSSFWorkbook(fileTemp);
                isSetting = true;
            }
            else
            {
                workbook = new HSSFWorkbook();
            }
            //把每一个工作表作为工作薄
            for (int j = 0; j < uExcel.dt.Rows.Count; j++)
            {
                DataRow row2 = uExcel.dt.Rows[j];
                sheet = workbook.GetSheetAt(0);
                iCol = -1;
                iCol++;
                // Same GroupName filter as the other reports, applied to uExcel.dt on every pass.
                DataRow[] arr = uExcel.dt.Select("GroupName is not null ");
                int ic = 0;
                // The scan below overwrites iCol for each group row, so placement depends only on
                // which label matches, not on the row's position in arr.
                iCol = 10;
                for (int ip = 0; ip < arr.Length; ip++)
                {
                    DataRow orw = arr[ip];
                    iCol++;
                    // Every match is written to sheet column 9 (J).
                    ic = 9;
                    // BadRate is the lookup key and Result is the value written. Both are taken as
                    // text from the row.
                    string sCheck = orw["BadRate"].ToString();
                    string sNumber = orw["Result"].ToString();
                    // Scans sheet rows 6 through 38 (Excel rows 7 to 39). For example, a group row
                    // with BadRate "0.5" writes its Result into column J of each scanned row whose
                    // column B reads exactly "0.5".
                    for (int sk = 6; sk < 39; sk++)
                    {
                        iCol = sk;
                        // The comparison uses the cell's ToString text rather than a typed value.
                        // Each of rows 6 to 38 must have a cell in column 1 for this to succeed.
                        string scheck = sheet.GetRow(iCol).GetCell(1).ToString();
                        if (scheck == sCheck)
                        {
                            // Result must parse as an integer. When several group rows match the
                            // same label, the later row's value replaces the earlier one.
                            sheet.GetRow(iCol).GetCell(ic).SetCellValue(Convert.ToInt32(sNumber));
                        }
                    }
                }
            }
            // The file is written once after all matches are filled, then sent on only when
            // bExcelToClient is set.
            FileStream file = File.Create(sExcelPath);
            workbook.Write(file);
            file.Close();
            if (uExcel.bExcelToClient)
            {
                UsExportExcelOut(sExcelPath, uExcel.sShowName);
            }
            // Returns 0, since row is not changed.
            return row;
        }
        /// <summary>
        /// 根据DataTable数据内容输出Excel GroupName 是方法， Id是缺陷名称比率  ParentId是缺陷名称缺陷数量，TopId是工件名称
        /// </summary>
        /// <param name="uExcel">输出参数设置</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int UsExcelDataTableTRhighReport4(ref UsExcelSet uExcel, string[] sZDefault, DataTable dtAll)
        {
            //导出时用的
            //row 在Excel 行
            int row = 0;
            string sExcelPath;
            DataTable tblDatas = uExcel.dt;
            int iCol = -1;
            //保存的sheet名
            if (String.IsNullOrEmpty(uExcel.sSheet)) uExcel.sSheet = "1";
            //保存到服务器上的完整路径
            sExcelPath = uExcel.sSavePath;
            if (String.IsNullOrEmpty(uExcel.sSavePath))
            {
                sExcelPath = "/Excel/" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xls";
                uExcel.sSavePath = sExcelPath;
            }
            sExcelPath = HttpContext.Current.Server.MapPath(sExcelPath);
            //拿到用户下载看到的文件名
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                uExcel.sShowName = "Excel" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xls";
            }
            //判断路径是否存在，如果没有，先建
            string FileDirPath = Path.GetDirectoryName(sExcelPath);
            if (!Directory.Exists(FileDirPath))//如果不存在，则建立该目录
            {
                Directory.CreateDirectory(FileDirPath);
            }
            //在每个工作薄上输出结果
            IWorkbook workbook;
            ISheet sheet;
            bool isSetting = false;
            // Two tables fill one template: uExcel.dt feeds column 6 (G), and dtAll feeds column 7
            // (H), matched against the same label rows.
            string sExcelModuleFile = HttpContext.Current.Server.MapPath("/ExcelDefault/RClientReport_4.xls");
            if (File.Exists(sExcelModuleFile))
            {
                FileStream fileTemp = new FileStream(sExcelModuleFile, FileMode.Open, FileAccess.ReadWrite);
                workbook = new HSSFWorkbook(fileTemp);
                isSetting = true;
            }
            else
            {
                workbook = new HSSFWorkbook();
            }
            //把每一个工作表作为工作薄
            for (int j = 0; j < uExcel.dt.Rows.Count; j++)
            {
                DataRow row2 = uExcel.dt.Rows[j];
                sheet = workbook.GetSheetAt(0);
                iCol = -1;
                iCol++;
                DataRow[] arr = uExcel.dt.Select("GroupName is not null ");
                int ic = 0;
                iCol = 10;
                for (int ip = 0; ip < arr.Length; ip++)
                {
                    DataRow orw = arr[ip];
                    iCol++;
                    // The first pass writes uExcel.dt's totals into column 6 (G).
                    ic = 6;
                    string sCheck = orw["BadRateRemark"].ToString();//工件名称
                    string sNumber = orw["Result"].ToString();//工件的缺陷总数
                    // Rows 4 through 27 inclusive are scanned, which is 24 rows (Excel 5 to 28),
                    // and column 0 (A) holds the label.
                    for (int sk = 4; sk <= 27; sk++)
                    {
                        iCol = sk;
                        string scheck = sheet.GetRow(iCol).GetCell(0).ToString();
                        // Matching is by containment, not equality. A label "Part A-1" matches the
                        // key "Part A", and an empty BadRateRemark is contained in every label, so
                        // it writes its Result into all 24 rows.
                        if (scheck.IndexOf(sCheck) >= 0 )
                        {
                            // Result must parse as an integer. A later group row that matches the
                            // same label overwrites the value.
                            sheet.GetRow(iCol).GetCell(ic).SetCellValue(Convert.ToInt32(sNumber));
                        }
                    }
                }
                // The second pass reuses arr and ic for dtAll. That table must have BadRateRemark
                // and Result columns like uExcel.dt, and it is filtered on GroupName the same way.
                arr = dtAll.Select("GroupName is not null ");
                ic = 0;
                for (int ip = 0; ip < arr.Length; ip++)
                {
                    DataRow orw = arr[ip];
                    iCol++;
                    // Column 7 receives dtAll's totals, next to the column 6 values from the first
                    // pass, so each label row shows both figures.
                    ic = 7;
                    string sCheck = orw["BadRateRemark"].ToString();//工件名称
                    string sNumber = orw["Result"].ToString();//工件的缺陷总数
                    for (int sk = 4; sk <= 27; sk++)
                    {
                        iCol = sk;
                        string scheck = sheet.GetRow(iCol).GetCell(0).ToString();
                        // Uses the same containment test as the first pass, so an empty key or a
                        // shared substring fills several rows here too.
                        if (scheck.IndexOf(sCheck) >= 0)
                        {
                            sheet.GetRow(iCol).GetCell(ic).SetCellValue(Convert.ToInt32(sNumber));
                        }
                    }
                }
            }
            // The file is saved only after both passes finish, so one file holds both columns.
            FileStream file = File.Create(sExcelPath);
            workbook.Write(file);
            file.Close();
            if (uExcel.bExcelToClient)
            {
                UsExportExcelOut(sExcelPath, uExcel.sShowName);
            }
            // Returns 0, since row is not changed.
            return row;
        }
        /// <summary>
        /// 根据DataTable数据内容输出Excel
        /// </summary>
        /// <param name="uExcel">输出参数设置</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int UsExcelDataTableTRhighReport5(ref UsExcelSet uExcel, string[] sZDefault)
        {
            //导出时用的
            //row 在Excel 行
            int row = 0;
            string sExcelPath;
            DataTable tblDatas = uExcel.dt;
            int iCol = -1;
            //保存的sheet名
            if (String.IsNullOrEmpty(uExcel.sSheet)) uExcel.sSheet = "1";
            //保存到服务器上的完整路径
            sExcelPath = uExcel.sSavePath;
            if (String.IsNullOrEmpty(uExcel.sSavePath))
            {
                sExcelPath = "/Excel/" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xls";
                uExcel.sSavePath = sExcelPath;
            }
            sExcelPath = HttpContext.Current.Server.MapPath(sExcelPath);
            //拿到用户下载看到的文件名
            if (string.IsNullOrEmpty(uExcel.sShowName))
            {
                uExcel.sShowName = "Excel" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xls";
            }
            //判断路径是否存在，如果没有，先建
            string FileDirPath = Path.GetDirectoryName(sExcelPath);
            if (!Directory.Exists(FileDirPath))//如果不存在，则建立该目录
            {
                Directory.CreateDirectory(FileDirPath);
            }
            //在每个工作薄上输出结果
            IWorkbook workbook;
            ISheet sheet;
            bool isSetting = false;
            // Report 5 uses the RClientReport_5 template and fills it by position rather than by
            // label.
            string sExcelModuleFile = HttpContext.Current.Server.MapPath("/ExcelDefault/RClientReport_5.xls");
            if (File.Exists(sExcelModuleFile))
            {
                FileStream fileTemp = new FileStream(sExcelModuleFile, FileMode.Open, FileAccess.ReadWrite);
                workbook = new HSSFWorkbook(fileTemp);
                isSetting = true;
            }
            else
            {
                workbook = new HSSFWorkbook();
            }
            //把每一个工作表作为工作薄
            for (int j = 0; j < uExcel.dt.Rows.Count; j++)
            {
                DataRow row2 = uExcel.dt.Rows[j];
                sheet = workbook.GetSheetAt(0);
                iCol = -1;
                iCol++;
                DataRow[] arr = uExcel.dt.Select("GroupName is not null ");
                int ic = 0;
                // Rows are written from sheet row 11 (Excel row 12) onward, one per group row in
                // the order Select returns them, with no label lookup.
                iCol = 10;
                for (int ip = 0; ip < arr.Length; ip++)
                {
                    DataRow orw = arr[ip];
                    iCol++;
                    // BadRateAll goes to column 8 (I) of the current row. GroupDBCount goes to
                    // column 16 (Q) of the same row.
                    ic = 8;
                    string sNumber = orw["BadRateAll"].ToString();//工件的缺陷总数
                    // Both values must parse as integers, so a DBNull or empty entry in either
                    // column stops the export before the file is created.
                    sheet.GetRow(iCol).GetCell(ic).SetCellValue(Convert.ToInt32(sNumber));
                    ic = 16;
                    sNumber = orw["GroupDBCount"].ToString();
                    sheet.GetRow(iCol).GetCell(ic).SetCellValue(Convert.ToInt32(sNumber));
                }
                
            }
            // The file is written once after the fill, then downloaded only if bExcelToClient is
            // set.
            FileStream file = File.Create(sExcelPath);
            workbook.Write(file);
            file.Close();
            if (uExcel.bExcelToClient)
            {
                UsExportExcelOut(sExcelPath, uExcel.sShowName);
            }
            // Returns 0, because row keeps its initial value.
            return row;
        }
    }
}
