/*
 * Holds one group record as string properties; sParentID is a plain string, so nothing here checks
 * what it refers to or whether that record exists.
 */
namespace Us.Entity
{
    /// <summary>
    /// 数据字典分组表
    /// </summary>
    public class TB_DictionaryGroup
    {
        public string iID { get; set; }
        public string sCodeID { get; set; }
        public string sCodeName { get; set; }
        public string sParentID { get; set; }
        public string iShowID { get; set; }
        public string sIsSystem { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }
    }
}
