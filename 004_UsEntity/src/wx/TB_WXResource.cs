/*
 * Holds one resource record in the wx namespace as string properties; sRType and sRID are free
 * text with no check here, and sRBak is stored apart from sRInfo.
 */
namespace Us.Entity.wx
{
    public class TB_WXResource
    {
        public string iID { get; set; }
        public string sRType { get; set; }
        public string sRID { get; set; }
        public string sRInfo { get; set; }
        public string sRBak { get; set; }
        public string sRNote { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }
    }


}
