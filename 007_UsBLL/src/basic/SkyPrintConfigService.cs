/*
 * Turns print configurations stored in the database into Excel XML (SpreadsheetML) workbooks, and
 * also lists, looks up, adds and updates those configuration records. The keyed constructor loads
 * the configuration for a key plus the "Default" one, fills an empty header, footer, margins or
 * CSS from the default, and caches per-column title, note and width settings. Each AddSheet call
 * renders one worksheet string into DSheet from those settings and the ReplaceModel placeholders.
 * ExportWorkSheet then joins the stored sheets behind the workbook header and writes them to a
 * timestamped .xls file, so the sheet methods rely on the keyed constructor having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;  
using System.Web;
using Us.FrameWork;
using Us.Entity; 
using System.Data;

using NPOI;
using NPOI.HSSF;
using NPOI.HSSF.Model;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.HSSF.Util;
using NPOI.POIFS;
using NPOI.Util;
using NPOI.XSSF.UserModel;
using NPOI.XSSF.Model;

namespace Us.BLL.basic
{
    /// <summary>
    /// 服务类
    /// </summary>
    public partial class SkyPrintConfigService : BaseService,  IService<SkyPrintConfig>
    {
        /// <summary>
        /// Database helper shared by every query and entity call below.
        /// </summary>
        public DbTools res = new DbTools();
        /// <summary>
        /// Holds the most recently built SQL; GetList, GetEntityByEntitySQL and GetPrintColumn each
        /// overwrite it, and GetList also copies it into pPage.sSQL.
        /// </summary>
        public string sSQL = "";
        public string sSearch = "";
        string pPKey = "Default";
        /// <summary>
        /// Rendered worksheet XML keyed by the numbered name from sheetNameTitle; ExportWorkSheet
        /// concatenates its values in enumeration order.
        /// </summary>
        public Dictionary<string,string> DSheet;
        /// <summary>
        /// Placeholder values that ContentDataPrint substitutes for "$" plus the key; the keyed
        /// constructor adds Date and Time, so adding either key again throws.
        /// </summary>
        public Dictionary<string,string> ReplaceModel;
        /// <summary>
        /// Configuration for the requested key; the keyed constructor fills its empty header,
        /// footer, margins and CSS from the Default record.
        /// </summary>
        SkyPrintConfig sPHConfig;


        #region 基本操作
        /// <summary>
        /// 获取实体集合
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetList(SkyPrintConfig objType, ref PaginationPage pPage)
        {
            int iAffect = 0;
            // The table name comes from the entity's runtime type, and dCreateDate is returned a
            // second time under the alias sDATE.
            sSQL = "select " + objType.GetType().Name + ".*,";
            sSQL += "dCreateDate as sDATE from " + objType.GetType().Name + " where 1=1 ";
            sSearch = "";
            // Each non-empty filter adds a substring LIKE match with quotes doubled by SqlEscape,
            // so sPName a'b becomes like '%a''b%'.
            if (objType.sPName != "")
            {
                sSearch += "and  sPName like '%" + SqlEscape(objType.sPName) + "%' ";
            }
            if (objType.sPKey != "")
            {
                sSearch += "and  sPKey like '%" + SqlEscape(objType.sPKey) + "%' ";
            }

            // The ORDER BY below reads pPage.sKeyID and pPage.sOrder only after SkySortInit has
            // run on pPage.
            SkySortInit(ref pPage);

            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            // Paging is handed to res.PaginationPage with the full SQL and pPage by reference, and
            // its return value is passed back unchanged.
            iAffect = res.PaginationPage(sSQL, ref pPage);
            return iAffect;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public SkyPrintConfig GetEntityByEntity(SkyPrintConfig entity)
        {
            return  (SkyPrintConfig)res.GetEntityByEntity(entity);
        }

        public SkyPrintConfig GetEntityByEntitySQL(SkyPrintConfig entity)
        {
            // Looks the record up by sPKey alone, whatever other fields the entity carries.
            sSQL = "select * from SkyPrintConfig where sPKey='" + SqlEscape(entity.sPKey) + "'";
            return (SkyPrintConfig)res.GetEntityByEntity(entity, sSQL);
        }
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddByEntity(SkyPrintConfig entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(SkyPrintConfig entity)
        {
            return res.UpdateByEntity(entity);
        }
        #endregion

        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; null is
            // returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Leaves DSheet, ReplaceModel and sPHConfig null, so only the query methods are usable on
        /// an instance built this way.
        /// </summary>
        public SkyPrintConfigService()
        {
        }

        /// <summary>
        /// The Default configuration, used only as a fallback source in the keyed constructor.
        /// </summary>
        private SkyPrintConfig sPC;
        /// <summary>
        /// Number of comma-separated entries in sPColumnShow; passed to the sheet template and,
        /// minus one, to the title, description and note templates.
        /// </summary>
        private int iColumnCount = 0;
        private int iRowCount = 0;
        private string sSheetTemplate = "";
        private DataTable dtTableConfig;
        /// <summary>
        /// Width for any column without a SkyPrintConfigC row; the keyed constructor replaces 60
        /// with iPHTableColumn.
        /// </summary>
        private int iHTableColumn = 60;
        /// <summary>
        /// Column specs from sPColumnShow in display order; each is either a data field name or one
        /// of the literal forms handled by TableDataPrintFormat.
        /// </summary>
        private string[] vColumn;
        /// <summary>
        /// Per-column settings keyed by the trimmed spec, filled only for specs that have a
        /// SkyPrintConfigC row.
        /// </summary>
        Dictionary<string, SheetSetting> DicSheetSetting = new Dictionary<string, SheetSetting>();
        /// <summary>
        /// Counter behind the numeric prefix from sheetNameTitle; it rises on every AddSheet call
        /// of either overload.
        /// </summary>
        private int iSheetIndex = 0;

        /// <summary>
        /// One SkyPrintConfigC row: header text from sPSMark, a description from sPSDescri that
        /// goes into each data cell's style markup, and the width from iPSColumn.
        /// </summary>
        class SheetSetting{
            public string sColumnShow;
            public string sHeadTitle;
            public int iColumnWidth;
            public string sHeadDescription;
        }

        private int GetColumnWidth(string colName)
        {
            // Falls back to the default width when the column has no configured row.
            int iColumnWidth = iHTableColumn;
            if (DicSheetSetting.ContainsKey(colName))
            {
                iColumnWidth = DicSheetSetting[colName].iColumnWidth;
            }
            return iColumnWidth;
        }

        private string GetColumnHeadTitle(string colName)
        {
            string sHeadTitle = "";
            if (DicSheetSetting.ContainsKey(colName))
            {
                sHeadTitle = DicSheetSetting[colName].sHeadTitle;
            }
            else {
                // Without a configured title the spec itself is shown with every leading and
                // trailing 's' trimmed, so "sItems" becomes "Item" and "sPName" becomes "PName".
                sHeadTitle = colName;
                sHeadTitle= sHeadTitle.Trim("s".ToCharArray());
            }
            return sHeadTitle;
        }

        private string GetColumnHeadNote(string colName)
        {
            string sHeadTitle = "";
            if (DicSheetSetting.ContainsKey(colName))
            {
                sHeadTitle = DicSheetSetting[colName].sHeadDescription;
            }
            else
            {
                // Unconfigured columns put "Excel" into the cell style markup where a configured
                // description would go.
                sHeadTitle = "Excel";              
            }
            return sHeadTitle;
        }
        /// <summary>
        /// Returns true when the spec is a literal form rather than a field name, and rewrites
        /// colData to the text to print: "$" prints nothing, the #序编# marker prints the 1-based row
        /// number (index 2 gives "3"), an "s#" prefix prints nothing, and any other "$" prefix
        /// prints the text with its surrounding '$' removed ("$Total$" gives "Total"). Returns
        /// false and leaves colData unchanged for field names.
        /// </summary>
        private bool TableDataPrintFormat(int iRowIndex,ref string colData)
        {
            bool blResult = true;            
            if (colData == "$")
            {
                colData = "";
            }
            else if (colData=="#序编#")
            {
                colData = "" + (iRowIndex+1);
            }
            else if (colData.Length >= 2 && colData.Substring(0, 2)=="s#")
            {
                colData = "";
            }
            else if (colData.Length >= 1 && colData.Substring(0, 1) == "$")
            {
                colData = colData.Trim("$".ToCharArray());
            }
            else {
                blResult = false;
            }
            return blResult;
        }
        //空数据处理
        private string TableNullData(int iRowIndex, string colData)
        {
            // Used for padding rows past the end of the data: literal forms still print, so row
            // numbers keep counting, but field names print empty.
            if (!TableDataPrintFormat(iRowIndex, ref colData))
            {
                colData = "";               
            }
            return colData;

        }

 
        //数据表格的数据处理
        private string TableDataPrint(int iRowIndex, string colData, DataRow dr)
        {
            string data = "";
            if (!TableDataPrintFormat(iRowIndex, ref colData))
            {
                // A field-name spec indexes the DataRow by column name, so the DataTable must
                // contain every such column or the indexer throws; res.UsToolsIsDBNull supplies
                // the string to print.
                data = res.UsToolsIsDBNull( dr[colData]);
            }
            else
            {
                data = colData;
            }
            return data;
        }

        private string ContentDataPrint(string s)
        {
            // Replaces each "$" plus key with its value, one key at a time; with the constructor's
            // entries "Printed $Date" becomes "Printed " followed by the yyyy-MM-dd date.
            string sResult = s;
            foreach (KeyValuePair<string, string> r in ReplaceModel)
            {             
                sResult = sResult.Replace("$" + r.Key, r.Value.ToString());
            }        
            return sResult;
        }

        public SkyPrintConfigService(string pKey)
        {
            DSheet = new Dictionary<string, string>();
            ReplaceModel = new Dictionary<string, string>();
            sPC = new SkyPrintConfig();
            sPHConfig = new SkyPrintConfig();
            pPKey = pKey;
            // The Default record is loaded first because the fallbacks below copy from it.
            sPC.sPKey = "Default";
            sPC = GetEntityByEntitySQL(sPC);
            sPHConfig.sPKey = pKey;
            sPHConfig = GetEntityByEntitySQL(sPHConfig);
            // A spec list "sName,sQty,$Total" gives three columns.
            iColumnCount = sPHConfig.sPColumnShow.Split(',').Length;
            iHTableColumn = System.Convert.ToInt32(sPHConfig.iPHTableColumn);
            // Only an empty page header, footer, margins or CSS falls back to Default; every other
            // setting comes from the key's own record.
            if (string.IsNullOrEmpty(sPHConfig.sPCHeader)) {
                sPHConfig.sPCHeader = sPC.sPCHeader;
            }
            if (string.IsNullOrEmpty(sPHConfig.sPCMargins))
            {
                sPHConfig.sPCMargins = sPC.sPCMargins;
            }
            if (string.IsNullOrEmpty(sPHConfig.sPCFooter))
            {
                sPHConfig.sPCFooter = sPC.sPCFooter;
            }
            if (string.IsNullOrEmpty(sPHConfig.sPOCss))
            {
                sPHConfig.sPOCss = sPC.sPOCss;
            }
            // Only specs with a matching SkyPrintConfigC row get an entry here; the rest use the
            // width, title and note fallbacks above.
            dtTableConfig = GetPrintColumn(pKey);
            vColumn = sPHConfig.sPColumnShow.Split(',');           
            for (int j = 0; j < vColumn.Length; j++)
            {                
                if (!DicSheetSetting.ContainsKey(vColumn[j]))
                {
                    SheetSetting ss = new SheetSetting();
                    ss.sColumnShow = vColumn[j].ToString().Trim();
                    DataRow[] drToConfig = dtTableConfig.Select("sPSKey='"+ ss.sColumnShow + "'");
                    if (drToConfig.Length > 0)
                    {
                        ss.sHeadTitle = res.UsToolsIsDBNull(drToConfig[0]["sPSMark"]);
                        ss.sHeadDescription = res.UsToolsIsDBNull(drToConfig[0]["sPSDescri"]);
                        ss.iColumnWidth = System.Convert.ToInt32(res.UsToolsIsDBNull(drToConfig[0]["iPSColumn"])) ;
                        DicSheetSetting.Add(ss.sColumnShow, ss);
                    }
                }
                
            }
            // Date and Time are captured once, so every sheet built by this instance shows the
            // moment of construction.
            ReplaceModel.Add("Date", System.DateTime.Now.ToString("yyyy-MM-dd"));
            ReplaceModel.Add("Time", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// 添加页
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public int AddSheet(string sName, DataTable dt)
        {
            // The numbered prefix is applied before the duplicate check, so a second call with
            // "Sales Report" stores "2-SalesReport".
            sName = sheetNameTitle(sName);
            if (DSheet.ContainsKey(sName))
            {
                return 1; //表示已存在
            }
            else
            {
                iRowCount = dt.Rows.Count + 4;

                string sheetContent = "";
                string sTemp = "";

                string sTemplate = "";
                //Sheet表头
                sTemplate = SheetPreTemplate + sSheetTemplate;
                sTemp = string.Format(sTemplate, sName, iColumnCount.ToString());
                sheetContent = sTemp;
                //Sheet列头表信息
                sTemplate = TablePreTemplate + sSheetTemplate;
                string s1;
                string s2;
                int l = 0;
                int iSum = 0;
                sTemp = "";
                // Widths come from the column settings, and the running total iSum is used only to
                // stretch the last column.
                for (int i = 0; i < vColumn.Length; i++)
                {
                    l = GetColumnWidth(vColumn[i]);
                    iSum += l;
                    if (i == vColumn.Length-1) {                        
                        // When sPHAutoWidth is "否", the last column absorbs the gap up to 560 when
                        // sPCOrientation is "否" and up to 800 for any other value; widths 100, 120
                        // and 80 in the first case give a last width of 560 - 300 + 80 = 340. A
                        // total already at or above the target is left as is.
                        if (sPHConfig.sPHAutoWidth=="否") {
                            int iSumA4 = 560; //除去预留的宽度
                            int iSumA3 = 800;
                            if (sPHConfig.sPCOrientation == "否")
                            {                                
                                if (iSumA4 > iSum)
                                {
                                    l = iSumA4 - iSum+l;
                                }
                            }
                            else {
                                if (iSumA3 > iSum)
                                {
                                    l = iSumA3 - iSum+l;
                                }
                            }
                        }
                    }
                    sTemp += string.Format("<Column ss:Width=\"{0}\" />", l.ToString())+sSheetTemplate;
                }
                sheetContent += sTemp;
                //Sheet标题
                s1 = sPHConfig.sPContentTitle;
                s1 = ContentDataPrint(s1);
                // The title, description and note templates each receive their own iPH setting,
                // the column count minus one and the text after placeholder substitution.
                sTemp = string.Format(sTemplate, (sPHConfig.iPHTitle).ToString(), (iColumnCount - 1).ToString(), s1);
                sheetContent += sTemp;
                //Sheet描述信息
                sTemplate = TableDescrTemplate+sSheetTemplate;
                s1 = sPHConfig.sPContentATitle;
                s1 = ContentDataPrint(s1);
                sTemp = string.Format(sTemplate, (sPHConfig.iPHATitle).ToString(), (iColumnCount - 1).ToString(), s1);
                sheetContent += sTemp;
                //Sheet表格头
                sTemp = string.Format(TableHeaderTemplate + sSheetTemplate, (sPHConfig.iPHTableTitle));
                for (int j = 0; j < vColumn.Length; j++)
                {
                    s1 = "ss:StyleID=\"s62\"";
                    if (j == 0) {
                        s1 = "ss:StyleID=\"s63\"";
                    }
                    if (j == vColumn.Length - 1)
                    {
                        s1 = "ss:StyleID=\"s64\"";
                    }
                    s2 = GetColumnHeadTitle(vColumn[j]);
                    sTemp += string.Format(TableRowTemplate+ s1+TableRowTemplateA, s2);
                }
                sTemp += TableRowTemplateB;
                sheetContent += sTemp;
                //Sheet表格数据
                int iRowmax = System.Convert.ToInt32(sPHConfig.iPHRowCount);
                for (int i = 0; i < iRowmax; i++)
                {
                    sTemp = string.Format(TableHeaderTemplate + sSheetTemplate, (sPHConfig.iPHTableItem));
                    for (int j = 0; j < vColumn.Length; j++)
                    {
                        s1 = "ss:StyleID=\"s66\"";
                        if (j == 0)
                        {
                            s1 = "ss:StyleID=\"s67\"";
                        }
                        if (j == vColumn.Length - 1)
                        {
                            s1 = "ss:StyleID=\"s68\"";
                        }
                        string colData = "";
                        if (i >= dt.Rows.Count)
                        {
                            colData = TableNullData(i,vColumn[j]);
                        }
                        else
                        {
                            colData = TableDataPrint(i,vColumn[j], dt.Rows[i]);
                        }                     
                        string colStyle = "Excel";
                        colStyle = GetColumnHeadNote(vColumn[j]);
                        // Cell text is XML-escaped by SecurityElement.Escape, and the column's
                        // description is placed between the two style template pieces.
                        sTemp += string.Format(TableRowTemplate + s1 + TableRowStyleTemplate + colStyle + TableRowStyleTemplateA, System.Security.SecurityElement.Escape(colData));
                        sTemp += sSheetTemplate;
                    }
                    sTemp = sTemp + TableRowTemplateB+sSheetTemplate;
                    sheetContent += sTemp;
                }

                sTemplate = TableNoteTemplate + sSheetTemplate;

                // The note block is written only when a note text is configured.
                if (!string.IsNullOrEmpty(sPHConfig.sPContentNote))
                {
                    //Sheet标注信息
                    s1 = sPHConfig.sPContentNote;
                    s1 = ContentDataPrint(s1);
                    sTemp = string.Format(sTemplate, sPHConfig.iPHNote.ToString(), (iColumnCount - 1).ToString(), s1);
                    sheetContent += sTemp;
                }

                sheetContent = sheetContent + "</Table>" + sSheetTemplate;
                //Sheet页尾信息
                sTemp = SheetPageTemplate;

                sTemp = sTemp + SheetWorkSetting+ sSheetTemplate;
                // The landscape element is added only for the exact value "是", and centred
                // printing likewise only for "是".
                if (sPHConfig.sPCOrientation=="是")
                {
                    s1 = SheetSettingPaperOrientationLandScape;
                }
                else
                {
                    s1 = "";
                }
                if (sPHConfig.sPCCenterPrint == "是")
                {
                    s2 = SheetSettingCenterPrint;
                }
                else
                {
                    s2 = "";
                }
                sTemp = sTemp + SheetSettingPapersize +s1+" "+s2 + SheetSettingEnd + sSheetTemplate;
                // Header, footer and margins are appended as raw markup from the configuration,
                // already backed by the Default record.
                sTemp = sTemp + sPHConfig.sPCHeader + sSheetTemplate;
                sTemp = sTemp + sPHConfig.sPCFooter + sSheetTemplate;
                sTemp = sTemp + sPHConfig.sPCMargins + sSheetTemplate;
                sTemp = sTemp + "</PageSetup>" + sSheetTemplate;

                sTemp += SheetEndWorkSetting;
                sheetContent += sTemp;

                sheetContent += "</Worksheet>";
                DSheet.Add(sName, sheetContent);
                return 0;
            }
        }

       
        /// <summary>
        /// Removes all spaces after trimming and prefixes the incremented counter, so names from
        /// one instance differ by their prefix.
        /// </summary>
        private string sheetNameTitle(string name) {
            string result = "";
            iSheetIndex++;
            name = name.Trim().Replace(" ", "");
            result = iSheetIndex.ToString()+"-" + name;
            return result;
        }
        /// <summary>
        /// 添加页
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="sSheetInfo"></param>
        /// <returns></returns>
        public int AddSheet(string sName, string sSheetInfo)
        {
            // Stores caller-built sheet markup as is, under the same numbered naming as the
            // DataTable overload.
            sName = sheetNameTitle(sName);
            if (DSheet.ContainsKey(sName))
            {
                return 1; //表示已存在
            }
            else
            {
                DSheet.Add(sName, sSheetInfo);
                return 0;
            }
        }

        /// <summary>
        /// 删除页
        /// </summary>
        /// <param name="sName"></param>
        /// <returns></returns>
        public int DeleteSheet(string sName)
        {
            return 0;
        }


        /// <summary>
        /// 导出工作簿
        /// </summary>
        /// <param name="sFileName"></param>
        /// <returns></returns>
        public bool ExportWorkSheet(ref string sFileName)
        {
            string sheetContent = "";

            // The configured CSS text comes before the sheets, directly after the workbook header.
            sheetContent = sPHConfig.sPOCss;

            foreach (KeyValuePair<string, string> d in DSheet)
            {
                sheetContent += d.Value.ToString();
            }
            sheetContent = GetWorkBookString() + sheetContent + @"</Workbook>";

            // The file goes to UP_File/TempFile with a second-resolution timestamp, so "Orders"
            // becomes "UP_File/TempFile/Orders-" plus yyyyMMddHHmmss and ".xls"; the relative path
            // is handed back through sFileName before it is mapped to a physical path.
            string path = "UP_File/TempFile/" + sFileName + "-" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            sFileName = path;
            // MapPath needs a current HTTP request, so export works only inside one.
            path = System.Web.HttpContext.Current.Server.MapPath(sFileName);
            UsFile.UsFileWritePhysics(path, sheetContent.ToString(), false, Encoding.UTF8);
            return true;
        }

        /// <summary>
        /// 获取工作簿
        /// </summary>
        /// <returns></returns>
        public string GetWorkBookString()
        {
            string result = "";
            // The root Workbook element is left open and ExportWorkSheet closes it after the
            // sheets; Created and LastSaved use the current time in the current culture's default
            // format.
            result = @"<?xml version=""1.0""?>
<?mso-application progid=""Excel.Sheet""?>
<Workbook xmlns=""urn:schemas-microsoft-com:office:spreadsheet""
 xmlns:o=""urn:schemas-microsoft-com:office:office""
 xmlns:x=""urn:schemas-microsoft-com:office:excel""
 xmlns:ss=""urn:schemas-microsoft-com:office:spreadsheet""
 xmlns:html=""http://www.w3.org/TR/REC-html40"">
 <DocumentProperties xmlns=""urn:schemas-microsoft-com:office:office"">
  <Created>" + System.DateTime.Now.ToString() + @"</Created>
  <LastSaved>" + System.DateTime.Now.ToString() + @"</LastSaved>
  <Version>12.00</Version>
 </DocumentProperties>
 <OfficeDocumentSettings xmlns=""urn:schemas-microsoft-com:office:office"">
  <AllowPNG/>
 </OfficeDocumentSettings>";
            return result;
        }


        /// <summary>
        /// 获取打印配置
        /// </summary>
        /// <param name="sPKey"></param>
        /// <returns></returns>
        public DataTable GetPrintColumn(string sPKey)
        {
            DataTable dt = new DataTable();
            // Column settings for the key in iDefCodeSortID order; the constructor keeps the first
            // row per spec, so this order decides which duplicate wins.
            sSQL = @"SELECT   sPSKey,sPSMark,sPSDescri,iPSColumn, iPGID
FROM      dbo.SkyPrintConfigC where sPKey='" + SqlEscape(sPKey) + @"' order by iDefCodeSortID
";
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
    }
}
