/*
 * Holds one building record as string properties; iBNumber and iShowID are text, so they accept
 * non-numeric values and sort as text, and sAID is not checked against any other record.
 */
namespace Us.Entity
{
    /// <summary>
    /// 楼栋类型
    /// </summary>
    public class TB_ExtBuilding
    {
        public string iID { get; set; }
        public string sBID { get; set; }
        public string sBName { get; set; }
        public string iBNumber { get; set; }
        public string iShowID { get; set; }
        public string sAID { get; set; }
        public string sBInfo { get; set; }
        public string sBOther { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }
    }
}
