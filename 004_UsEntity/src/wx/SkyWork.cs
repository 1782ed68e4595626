/*
 * A record of sixteen string properties with three ways to build it. The parameterless constructor
 * leaves all of them null, the bool constructor fills in defaults, and the long constructor copies
 * its sixteen arguments in order. The bool version gives empty strings, a creation time taken from
 * the local clock and iIsDel set to "0". The long version stores whatever values it is handed.
 */
using System;

namespace Us.Entity.wx
{
    /// <summary>
    /// 作业管理表
    /// </summary>
    public class SkyWork
    {
        #region Model

        /// <summary>
        /// 构造函数
        /// </summary>
        public SkyWork()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SkyWork(bool b)
        {
            this.iID = "";
            this.sSkyDepartCourseID = "";
            this.sSkyCID = "";
            this.sWType = "";
            this.sWName = "";
            this.sWInfo = "";
            this.sWNote = "";
            this.sTeacherID = "";
            this.sWAddr = "";
            this.sStartDate = "";
            this.sEndDate = "";
            // DateTime.Now is the machine's local time, formatted with a 24-hour clock and zero
            // padding, so 3:05:09 pm becomes 15:05:09 after the date part.
            this.dCreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.sCreateBy ="";
            // The update fields start as empty strings rather than null, so readers get "" without
            // needing null checks.
            this.dUpdateDate = "";
            this.sUpdateBy ="";
            // iIsDel starts as the text "0", not as a number.
            this.iIsDel ="0";
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public SkyWork(string iID,
        	string sSkyDepartCourseID,
        	string sSkyCID,
        	string sWType,
        	string sWName,
        	string sWInfo,
        	string sWNote,
        	string sTeacherID,
        	string sWAddr,
        	string sStartDate,
        	string sEndDate,
        	string dCreateDate,
        	string sCreateBy,
        	string dUpdateDate,
        	string sUpdateBy,
        	string iIsDel
        	)
        {
        	// Arguments are copied as given, with no trimming or null checks, so a null argument
        	// stays null and dCreateDate is not stamped here.
        	this.iID =iID;
        	this.sSkyDepartCourseID =sSkyDepartCourseID;
        	this.sSkyCID =sSkyCID;
        	this.sWType =sWType;
        	this.sWName =sWName;
        	this.sWInfo =sWInfo;
        	this.sWNote =sWNote;
        	this.sTeacherID =sTeacherID;
        	this.sWAddr =sWAddr;
        	this.sStartDate =sStartDate;
        	this.sEndDate =sEndDate;
        	this.dCreateDate =dCreateDate;
        	this.sCreateBy =sCreateBy;
        	this.dUpdateDate =dUpdateDate;
        	this.sUpdateBy =sUpdateBy;
        	this.iIsDel =iIsDel;
        }

        public string iID { get; set; }

        public string sSkyDepartCourseID { get; set; }

        public string sSkyCID { get; set; }

        public string sWType { get; set; }

        public string sWName { get; set; }

        public string sWInfo { get; set; }

        public string sWNote { get; set; }

        public string sTeacherID { get; set; }

        public string sWAddr { get; set; }

        public string sStartDate { get; set; }

        public string sEndDate { get; set; }

        public string dCreateDate { get; set; }

        public string sCreateBy { get; set; }

        public string dUpdateDate { get; set; }

        public string sUpdateBy { get; set; }

        public string iIsDel { get; set; }
        #endregion Model

    }
}
