/*
 * Holds one detail row as string properties; it declares sAttendID, sAttendDate, sAttendWeek,
 * sHTID and sHID like TB_ExtAttendance, but nothing in either class keeps the values of these
 * same-named properties in agreement.
 */
namespace Us.Entity
{
    /// <summary>
    /// 考勤详情表
    /// </summary>
    public class TB_ExtAttendanceDetail
    {
        public string iID { get; set; }
        public string sAttendID { get; set; }
        public string sAttendDate { get; set; }
        public string sAttendWeek { get; set; }
        public string sHTID { get; set; }
        public string sHID { get; set; }
        public string sUserID { get; set; }
        public string sAttendType { get; set; }
        public string sAttendNote { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }
    }
}
