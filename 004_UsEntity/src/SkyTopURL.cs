/*
 * Holds one record as string properties; sTUPic and sTUAddr are plain text with no format check,
 * and iShowID, being a string, orders "10" before "9" if sorted as text.
 */
namespace Us.Entity
{
    public class SkyTopURL
    {
        public string iID { get; set; }
        public string sTUName { get; set; }
        public string sTUPic { get; set; }
        public string sTUAddr { get; set; }
        public string sTUOType { get; set; }
        public string iShowID { get; set; }
        public string sTUInfo { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }
    }
}
