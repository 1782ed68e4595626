/*
 * Stores one record as string properties with no logic; sExcelTitle and sExcelValue are separate
 * strings, so nothing here keeps their contents matching in count or order.
 */
namespace Us.Entity
{
    public class SkyConfigPageExcel
    {
        public string iID { get; set; }
        public string sPageName { get; set; }
        public string sPagePath { get; set; }
        public string sExcelTitle { get; set; }
        public string sExcelValue { get; set; }
        public string sPageHelp { get; set; }

        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string iIsDel { get; set; }
    }
}
