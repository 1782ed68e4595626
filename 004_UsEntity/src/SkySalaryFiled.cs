/*
 * Describes one record as string properties. sSCheckType and sSCheckString are held as plain text
 * and not applied here, and sIsSystem and iIsDel are strings rather than booleans, so any value is
 * accepted.
 */
namespace Us.Entity
{
    public class SkySalaryFiled
    {
        public string iID { get; set; }
        public string sSTableName { get; set; }
        public string sSFiledName { get; set; }
        public string sSFiledType { get; set; }
        public string iShowID { get; set; }
        public string sSFiledInfo { get; set; }
        public string sSCheckType { get; set; }
        public string sSCheckString { get; set; }
        public string sIsSystem { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string iIsDel { get; set; }

        public string sSFileOpr { get; set; }
        public string sSFileList { get; set; }
    }
}
