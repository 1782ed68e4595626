/*
 * Carries everything an export call needs as settable properties: the template path to read, the
 * output path to write, the DataTable whose rows fill the sheet, and the layout settings the
 * exporter reads.
 */
using System;
namespace Us.BLL.export
{
    [Serializable]
    public class ExcelExportEntity
    {
        private string sFilePath_;
        private string sFileName_;
        private string sTitle_;
        private string sPageFoot_;
        private System.Data.DataTable dtExcelExport_;
        private string sPathTo_;
        private int iStartRow_;
        private int iWarpText_;

        public string sFilePath { get => sFilePath_; set => sFilePath_ = value; }
        public string sFileName { get => sFileName_; set => sFileName_ = value; }
        public string sTitle { get => sTitle_; set => sTitle_ = value; }
        public string sPageFoot { get => sPageFoot_; set => sPageFoot_ = value; }
        public System.Data.DataTable dtExcelExport { get => dtExcelExport_; set => dtExcelExport_ = value; }
        public string sPathTo { get => sPathTo_; set => sPathTo_ = value; }
        public int iStartRow { get => iStartRow_; set => iStartRow_ = value; }
        public int iWarpText { get => iWarpText_; set => iWarpText_ = value; }
        /// <summary>
        /// Comma-separated DataTable column names in output order; an entry of No means a running
        /// row number.
        /// </summary>
        public string sTitleSplit { get; set; }
        /// <summary>
        /// Entries shaped row,column|value, each written into one template cell after the data
        /// rows.
        /// </summary>
        public System.Collections.Generic.List<string> sListSet { get; set; }
    }
}
