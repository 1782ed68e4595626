/*
 * Holds one log record as string properties; sFilePath is kept as text, and nothing here checks
 * that the file exists or that sOprType holds a known value.
 */
namespace Us.Entity
{
    public class SkySalaryImgLog
    {
        public string iID { get; set; }
        public string sSTableName { get; set; }
        public string sFilePath { get; set; }
        public string sImpInfo { get; set; }
        public string sOprType { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string iIsDel { get; set; }
    }
}
