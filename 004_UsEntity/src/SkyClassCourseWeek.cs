/*
 * Carries one record of seventeen string properties, so every value, including the dates and the
 * iIsDel flag, stays text with no parsing or checks. The parameterless constructor leaves all
 * properties null. The bool constructor fills defaults. The long constructor copies each argument
 * in order onto the property of the same name.
 */
using System;
using System.Web;

namespace Us.Entity
{
    public class SkyClassCourseWeek
    {
        public SkyClassCourseWeek() { }
        /// <summary>
        /// The flag is never read. Every property starts as an empty string except two: iIsDel
        /// starts as "0", and dCreateDate is stamped with the local current time as year-month-day,
        /// a space, then 24-hour hours:minutes:seconds. dUpdateDate stays empty until set.
        /// </summary>
        public SkyClassCourseWeek(bool b)
        {
            this.iID = "";
            this.sSkyDepartCourseID = "";
            this.sStartDate = "";
            this.sEndDate = "";
            this.sCCWTime = "";
            this.sMasterTeahcer = "";
            this.sAddTeacher = "";
            this.sRoomName = "";
            this.sCCWInfo = "";
            this.sCCWColor = "";
            this.dCreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.sCreateBy = "";
            this.dUpdateDate = "";
            this.sUpdateBy = "";
            this.iIsDel = "0";
            this.sCCWCode = "";
            this.sCCWWord = "";

        }
        /// <summary>
        /// Arguments are positional and all strings, so swapping two of the seventeen still
        /// compiles. Null arguments are stored as given with no checks, and dCreateDate is not
        /// stamped here, so callers must pass it.
        /// </summary>
        public SkyClassCourseWeek(string iID, string sSkyDepartCourseID, string sStartDate, string sEndDate, string sCCWTime, string sMasterTeahcer, string sAddTeacher, string sRoomName, string sCCWInfo, string sCCWColor, string dCreateDate, string sCreateBy, string dUpdateDate, string sUpdateBy, string iIsDel, string sCCWCode, string sCCWWord)
        {
            this.iID = iID;
            this.sSkyDepartCourseID = sSkyDepartCourseID;
            this.sStartDate = sStartDate;
            this.sEndDate = sEndDate;
            this.sCCWTime = sCCWTime;
            this.sMasterTeahcer = sMasterTeahcer;
            this.sAddTeacher = sAddTeacher;
            this.sRoomName = sRoomName;
            this.sCCWInfo = sCCWInfo;
            this.sCCWColor = sCCWColor;
            this.dCreateDate = dCreateDate;
            this.sCreateBy = sCreateBy;
            this.dUpdateDate = dUpdateDate;
            this.sUpdateBy = sUpdateBy;
            this.iIsDel = iIsDel;
            this.sCCWCode = sCCWCode;
            this.sCCWWord = sCCWWord;
        }
        
        public string iID { set; get; }
        public string sSkyDepartCourseID { set; get; }
        public string sStartDate { set; get; }
        public string sEndDate { set; get; }
        public string sCCWTime { set; get; }
        public string sMasterTeahcer { set; get; }
        public string sAddTeacher { set; get; }
        public string sRoomName { set; get; }
        public string sCCWInfo { set; get; }
        public string sCCWColor { set; get; }
        public string dCreateDate { set; get; }
        public string sCreateBy { set; get; }
        public string dUpdateDate { set; get; }
        public string sUpdateBy { set; get; }
        public string iIsDel { set; get; }
        public string sCCWCode { set; get; }
        public string sCCWWord { set; get; }
    }

}
