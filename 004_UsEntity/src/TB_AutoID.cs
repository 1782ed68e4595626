/*
 * Holds one numbering record as string properties; iAutoValue is text, so incrementing it needs
 * parsing first, and a non-numeric value is accepted as is.
 */
namespace Us.Entity
{
    /// <summary>
    /// 自动编号表
    /// </summary>
    public class TB_AutoID
    {
        public string iID { get; set; }
        public string sAutoName { get; set; }
        public string sAutoID { get; set; }
        public string sAutoAdd { get; set; }
        public string iAutoValue { get; set; }
        public string sAutoInfo { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }
    }
}
