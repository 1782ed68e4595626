/*
 * Describes one column as string properties; iPWidth and iShowID are strings, so as text "100"
 * sorts before "20", and they must be parsed before being used as numbers.
 */
namespace Us.Entity
{
    public class SkyPrintColumn
    {
        public string iID { get; set; }
        public string sPKey { get; set; }
        public string sPEnglish { get; set; }
        public string sPChina { get; set; }
        public string iPWidth { get; set; }
        public string sPType { get; set; }
        public string iShowID { get; set; }
        public string sPNote { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }
    }
}
