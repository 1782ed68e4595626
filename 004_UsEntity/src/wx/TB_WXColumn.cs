/*
 * Fourteen string auto-properties with no behaviour. Every value, including iShowID, sIsShow and
 * sUserType, is null until set and is stored as text without checks, and sCURL is not validated as
 * a link.
 */
namespace Us.Entity.wx
{
    public class TB_WXColumn
    {
        public string iID { get; set; }

        public string sCType { get; set; }

        public string sCName { get; set; }

        public string sCImages { get; set; }

        public string sCInfo { get; set; }

        public string sCURL { get; set; }

        public string iShowID { get; set; }


        public string sIsShow { get; set; }

        public string dCreateDate { get; set; }

        public string sCreateBy { get; set; }

        public string dUpdateDate { get; set; }

        public string sUpdateBy { get; set; }

        public string sIsDel { get; set; }

        public string sUserType { get; set; }
    }
}
