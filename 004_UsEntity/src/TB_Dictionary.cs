/*
 * Holds one dictionary entry as string properties; sCodeID and sUseOf are plain text with no
 * uniqueness check here, so duplicate entries are possible unless something else rejects them.
 */
namespace Us.Entity
{
    /// <summary>
    /// 数据字典表
    /// </summary>
    public class TB_Dictionary
    {
        public string iID { get; set; }
        public string sCodeID { get; set; }
        public string sCodeName { get; set; }
        public string sUseOf { get; set; }
        public string sUseOfName { get; set; }
        public string iShowID { get; set; }
        public string sIsSystem { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }
    }
}
