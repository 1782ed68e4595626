/*
 * Fourteen string auto-properties with no constructor or logic, so each is null until assigned.
 * iCID, iShowID and the sIs flags are text, and nothing here parses them or checks sAURL.
 */
namespace Us.Entity.wx
{
    public class TB_WXArticle
    {
        public string iID { get; set; }

        public string iCID { get; set; }

        public string sAName { get; set; }

        public string sAImages { get; set; }

        public string sAInfo { get; set; }

        public string sAURL { get; set; }

        public string iShowID { get; set; }


        public string sIsShow { get; set; }

        public string dCreateDate { get; set; }

        public string sCreateBy { get; set; }

        public string dUpdateDate { get; set; }

        public string sUpdateBy { get; set; }

        public string sIsDel { get; set; }

        public string sIsShowTitle { get; set; }
    }
}
