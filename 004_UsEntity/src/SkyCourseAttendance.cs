/*
 * Holds one record of eighteen string properties; counts, dates and the iIsDel flag are all kept
 * as text and never parsed or checked. There are three ways to build it: with no arguments,
 * leaving every property null; through the bool constructor, which sets defaults; or from eighteen
 * arguments copied in order. No property is computed from another anywhere in the type.
 */
using System;
using System.Web;

namespace Us.Entity
{
    public class SkyCourseAttendance
    {
        public SkyCourseAttendance() { }
        /// <summary>
        /// The flag's value is ignored, so true and false behave alike. All fields become empty
        /// strings, including the numeric-prefixed ones, except iIsDel set to "0" and dCreateDate
        /// set to the local current time formatted year-month-day, a space, then 24-hour
        /// hours:minutes:seconds.
        /// </summary>
        public SkyCourseAttendance(bool b)
        {
            this.iID = "";
            this.sSkyDepartCourseID = "";
            this.sSAType = "";
            this.sSADate = "";
            this.sSATtile = "";
            this.iSANumber = "";
            this.iSAYesNumber = "";
            this.iSAYesP = "";
            this.sSAYesDetail = "";
            this.iSANoNumber = "";
            this.iSANoP = "";
            this.sSANoDetail = "";
            this.sSAInfo = "";
            this.dCreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.sCreateBy = "";
            this.dUpdateDate = "";
            this.sUpdateBy = "";
            this.iIsDel = "0";

        }
        /// <summary>
        /// Each argument is stored exactly as passed, with no null or format checks. Because every
        /// parameter is a string, a misordered argument among the eighteen compiles without error,
        /// and dCreateDate is whatever the caller supplies rather than a fresh timestamp.
        /// </summary>
        public SkyCourseAttendance(string iID, string sSkyDepartCourseID, string sSAType, string sSADate, string sSATtile, string iSANumber, string iSAYesNumber, string iSAYesP, string sSAYesDetail, string iSANoNumber, string iSANoP, string sSANoDetail, string sSAInfo, string dCreateDate, string sCreateBy, string dUpdateDate, string sUpdateBy, string iIsDel)
        {
            this.iID = iID;
            this.sSkyDepartCourseID = sSkyDepartCourseID;
            this.sSAType = sSAType;
            this.sSADate = sSADate;
            this.sSATtile = sSATtile;
            this.iSANumber = iSANumber;
            this.iSAYesNumber = iSAYesNumber;
            this.iSAYesP = iSAYesP;
            this.sSAYesDetail = sSAYesDetail;
            this.iSANoNumber = iSANoNumber;
            this.iSANoP = iSANoP;
            this.sSANoDetail = sSANoDetail;
            this.sSAInfo = sSAInfo;
            this.dCreateDate = dCreateDate;
            this.sCreateBy = sCreateBy;
            this.dUpdateDate = dUpdateDate;
            this.sUpdateBy = sUpdateBy;
            this.iIsDel = iIsDel;
        }
        
        public string iID { set; get; }
        public string sSkyDepartCourseID { set; get; }
        public string sSAType { set; get; }
        public string sSADate { set; get; }
        public string sSATtile { set; get; }
        public string iSANumber { set; get; }
        public string iSAYesNumber { set; get; }
        public string iSAYesP { set; get; }
        public string sSAYesDetail { set; get; }
        public string iSANoNumber { set; get; }
        public string iSANoP { set; get; }
        public string sSANoDetail { set; get; }
        public string sSAInfo { set; get; }
        public string dCreateDate { set; get; }
        public string sCreateBy { set; get; }
        public string dUpdateDate { set; get; }
        public string sUpdateBy { set; get; }
        public string iIsDel { set; get; }
    }

}
