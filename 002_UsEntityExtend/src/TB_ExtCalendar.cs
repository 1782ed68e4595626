/*
 * Carries a calendar record as string-only properties with no logic, so parsing and validating its
 * dates is left to whatever code fills or reads it.
 */
namespace Us.Entity.Extend
{
    public class TB_ExtCalendar
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        public string sCTitle { get; set; }
        public string sCInfo { get; set; }
        public string sCalType { get; set; }
        /// <summary>
        /// Stored as text; nothing here requires it to come before sEndDate.
        /// </summary>
        public string sStartDate { get; set; }
        public string sEndDate { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }

        public TB_ExtCalendar() { }
    }
}
