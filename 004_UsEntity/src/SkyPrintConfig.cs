/*
 * Holds one print setting record as a flat set of string properties with no logic. Counts such as
 * iPHRowCount and iPHTableColumn, switches such as sPHAutoWidth and sPCCenterPrint, and sPCMargins
 * are all text, so their formats go unchecked and a value like "abc" is accepted.
 */
namespace Us.Entity
{
    /// <summary>
    /// 打印配置
    /// </summary>
    public class SkyPrintConfig
    {
        
        public string iID { get; set; }
        public string sPName { get; set; }
        /// <summary>
        /// sPKey is a plain string; SkyPrintColumn declares a property of the same name, but
        /// nothing in either class links or checks the two.
        /// </summary>
        public string sPKey { get; set; }
        public string iPHTitle { get; set; }
        public string iPHATitle { get; set; }
        public string iPHTableTitle { get; set; }
        public string iPHTableItem { get; set; }
        public string iPHNote { get; set; }
        public string iPHRowCount { get; set; }
        public string iPHTableColumn { get; set; }
        public string sPHAutoWidth { get; set; }
        public string sPUseURL { get; set; }
        public string sPCOrientation { get; set; }
        public string sPCCenterPrint { get; set; }
        public string sPCMargins { get; set; }
        public string sPCHeader { get; set; }
        public string sPCFooter { get; set; }
        public string sPContentTitle { get; set; }
        public string sPContentATitle { get; set; }
        public string sPContentNote { get; set; }
        public string sPColumnShow { get; set; }
        public string sPOCss { get; set; }
        public string sPOShow { get; set; }
        public string sPONote { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }
    }
}
