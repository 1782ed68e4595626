/*
 * Holds one record in the wx namespace as string properties; sAStudents, iShowID and sSImages are
 * plain text, so their values are not checked as numbers, lists or links here.
 */
namespace Us.Entity.wx
{
    public class SkySchoolArea
    {
        public string iID { get; set; }
        public string sSkySAName { get; set; }
        public string sATel { get; set; }
        public string sAPost { get; set; }
        public string sAAddr { get; set; }
        public string sAPerson { get; set; }
        public string sAInfo { get; set; }
        public string dCreateDate { get; set; }
        public string sIP { get; set; }
        public string sAStudents { get; set; }
        public string iShowID { get; set; }
        public string sSImages { get; set; }
    }
}
