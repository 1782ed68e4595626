/*
 * Holds one attendance record as string properties. iUCount, iUJoinCount and iUNoCount are
 * separate strings and nothing here relates them; for example "30", "28" and "5" are stored
 * together as given.
 */
namespace Us.Entity
{
    /// <summary>
    /// 考勤表
    /// </summary>
    public class TB_ExtAttendance
    {

        public string iID { get; set; }
        public string sAttendID { get; set; }
        public string sAttendDate { get; set; }
        public string sAttendWeek { get; set; }
        public string sHTID { get; set; }
        public string sHID { get; set; }
        public string iUCount { get; set; }
        public string iUJoinCount { get; set; }
        public string iUNoCount { get; set; }
        public string sUName { get; set; }
        public string sAttendNote { get; set; }
        public string dCreateDate { get; set; }
        public string sCreateBy { get; set; }
        public string dUpdateDate { get; set; }
        public string sUpdateBy { get; set; }
        public string sIsDel { get; set; }
    }
}
