/*
 * Holds one rule as string properties with no logic; sRuleData is plain text whose structure this
 * class does not define. sSkyTID, sSkyDID, sSkyCID, sSkyPID, sSSex and sSkyStudentType are
 * independent strings, and sIsEnable is text, so any value is accepted, not just an on or off
 * flag.
 */
namespace Us.Entity
{
    /// <summary>
    /// 系统规则表
    /// </summary>
    public class TB_SalaryRule
    {
        public string iID { get; set; }
        public string sRuleID { get; set; }
        public string sRuleName { get; set; }
        public string sRuleInfo { get; set; }
        public string iShowID { get; set; }
        public string sRuleData { get; set; }
        public string sIsEnable { get; set; }
        public string sSkyTID { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sSkyDID { get; set; }
        public string sSkyCID { get; set; }
        public string sSkyPID { get; set; }
        public string sSSex { get; set; }
        public string sSkyStudentType { get; set; }
        public string sIsDel { get; set; }

    }
}
