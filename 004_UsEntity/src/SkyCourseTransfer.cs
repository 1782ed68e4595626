/*
 * Stores sixteen string properties as one plain record; dates, the iIsDel flag and every other
 * value stay as text, unparsed and unchecked. An instance can start fully null through the
 * parameterless constructor, with defaults through the bool constructor, or from sixteen arguments
 * copied in declaration order.
 */
using System;
using System.Web;

namespace Us.Entity
{
    public class SkyCourseTransfer
    {
        public SkyCourseTransfer() { }
        /// <summary>
        /// The flag argument has no effect: both values produce the same defaults. Every property
        /// is set to an empty string except iIsDel, which becomes "0", and dCreateDate, which takes
        /// the local current time formatted year-month-day, a space, then 24-hour
        /// hours:minutes:seconds.
        /// </summary>
        public SkyCourseTransfer(bool b)
        {
            this.iID = "";
            this.sSkyDepartCourseID = "";
            this.sSTType = "";
            this.sSTBecause = "";
            this.sSTDate = "";
            this.sSTWeek = "";
            this.sSTPlanDate = "";
            this.sSTPlanTeacher = "";
            this.sSTPlanRoom = "";
            this.sSTWay = "";
            this.sSTInfo = "";
            this.dCreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.sCreateBy = "";
            this.dUpdateDate = "";
            this.sUpdateBy = "";
            this.iIsDel = "0";

        }
        /// <summary>
        /// All sixteen parameters are strings in positional order, so two swapped arguments still
        /// compile. Values, including null, are stored as given, and dCreateDate is taken from the
        /// caller, not generated.
        /// </summary>
        public SkyCourseTransfer(string iID, string sSkyDepartCourseID, string sSTType, string sSTBecause, string sSTDate, string sSTWeek, string sSTPlanDate, string sSTPlanTeacher, string sSTPlanRoom, string sSTWay, string sSTInfo, string dCreateDate, string sCreateBy, string dUpdateDate, string sUpdateBy, string iIsDel)
        {
            this.iID = iID;
            this.sSkyDepartCourseID = sSkyDepartCourseID;
            this.sSTType = sSTType;
            this.sSTBecause = sSTBecause;
            this.sSTDate = sSTDate;
            this.sSTWeek = sSTWeek;
            this.sSTPlanDate = sSTPlanDate;
            this.sSTPlanTeacher = sSTPlanTeacher;
            this.sSTPlanRoom = sSTPlanRoom;
            this.sSTWay = sSTWay;
            this.sSTInfo = sSTInfo;
            this.dCreateDate = dCreateDate;
            this.sCreateBy = sCreateBy;
            this.dUpdateDate = dUpdateDate;
            this.sUpdateBy = sUpdateBy;
            this.iIsDel = iIsDel;
        }
        
        public string iID { set; get; }
        public string sSkyDepartCourseID { set; get; }
        public string sSTType { set; get; }
        public string sSTBecause { set; get; }
        public string sSTDate { set; get; }
        public string sSTWeek { set; get; }
        public string sSTPlanDate { set; get; }
        public string sSTPlanTeacher { set; get; }
        public string sSTPlanRoom { set; get; }
        public string sSTWay { set; get; }
        public string sSTInfo { set; get; }
        public string dCreateDate { set; get; }
        public string sCreateBy { set; get; }
        public string dUpdateDate { set; get; }
        public string sUpdateBy { set; get; }
        public string iIsDel { set; get; }
    }

}
