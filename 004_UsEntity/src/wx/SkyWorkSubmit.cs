/*
 * Same shape as SkyWork: sixteen string properties and three constructors. The parameterless one
 * leaves everything null; the bool one sets empty strings, a local-clock creation time and iIsDel
 * "0"; the long one copies its sixteen arguments by position. iWID and sUserID are plain text, and
 * this class holds no reference to a SkyWork object.
 */
using System;

namespace Us.Entity.wx
{
    /// <summary>
    /// 作业提交表
    /// </summary>
    public class SkyWorkSubmit
    {
        #region Model

        /// <summary>
        /// 构造函数
        /// </summary>
        public SkyWorkSubmit()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SkyWorkSubmit(bool b)
        {
            this.iID = "";
            this.iWID = "";
            this.sUserID = "";
            this.sWType = "";
            this.sWTName = "";
            this.sWTNote = "";
            this.sWTAddr = "";
            this.sWState = "";
            // sWScore starts as an empty string, so code that parses it as a number has to handle
            // "" before any score is set.
            this.sWScore = "";
            this.sWFeedback = "";
            this.sTeacherID = "";
            // The creation time is formatted once, here, and later changes to the clock do not
            // update it.
            this.dCreateDate =System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") ;
            this.sCreateBy = "";
            this.dUpdateDate = "";
            this.sUpdateBy ="";
            // As in the other work classes, iIsDel defaults to the string "0".
            this.iIsDel ="0";
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public SkyWorkSubmit(string iID,
        	string iWID,
        	string sUserID,
        	string sWType,
        	string sWTName,
        	string sWTNote,
        	string sWTAddr,
        	string sWState,
        	string sWScore,
        	string sWFeedback,
        	string sTeacherID,
        	string dCreateDate,
        	string sCreateBy,
        	string dUpdateDate,
        	string sUpdateBy,
        	string iIsDel
        	)
        {
        	// Parameters map to properties by their position in the signature, and all of them are
        	// strings, so swapping two arguments such as iWID and sUserID still compiles but
        	// stores each value in the wrong place.
        	this.iID =iID;
        	this.iWID =iWID;
        	this.sUserID =sUserID;
        	this.sWType =sWType;
        	this.sWTName =sWTName;
        	this.sWTNote =sWTNote;
        	this.sWTAddr =sWTAddr;
        	this.sWState =sWState;
        	this.sWScore =sWScore;
        	this.sWFeedback =sWFeedback;
        	this.sTeacherID =sTeacherID;
        	this.dCreateDate =dCreateDate;
        	this.sCreateBy =sCreateBy;
        	this.dUpdateDate =dUpdateDate;
        	this.sUpdateBy =sUpdateBy;
        	this.iIsDel =iIsDel;
        }

        public string iID { get; set; }

        public string iWID { get; set; }

        public string sUserID { get; set; }

        public string sWType { get; set; }

        public string sWTName { get; set; }

        public string sWTNote { get; set; }

        public string sWTAddr { get; set; }

        public string sWState { get; set; }

        public string sWScore { get; set; }

        public string sWFeedback { get; set; }

        public string sTeacherID { get; set; }

        public string dCreateDate { get; set; }

        public string sCreateBy { get; set; }

        public string dUpdateDate { get; set; }

        public string sUpdateBy { get; set; }

        public string iIsDel { get; set; }
        #endregion Model

    }
}
