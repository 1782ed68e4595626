/*
 * Holds one record as fourteen string properties, each a plain get/set over a private field. The
 * parameterless constructor leaves every property null, the bool constructor fills every property
 * with a default, and the positional constructor copies fourteen arguments in order. No value is
 * validated or converted: key-like fields, sLType, sLInfo, dates and the iIsDel flag are all
 * stored as text exactly as given. Anything that compares or parses these values has to handle
 * empty strings and, after the parameterless constructor, null.
 */
using System;
using System.Web;

namespace Us.Entity
{
    public class SkyAutoCourseLimit//SkyAutoCourseLimit
	{

        public SkyAutoCourseLimit()
        {
        }

        /// <summary>
        /// Every property gets a value here, so none is null afterwards: empty strings everywhere
        /// except dCreateDate, which gets the current time, and iIsDel, which gets "0".
        /// </summary>
        public SkyAutoCourseLimit(bool b)
        {
            //构造默认值
            this.iID = "";
            this.sSkyTID = "";
            this.sSkyDID = "";
            this.sSkyPID = "";
            this.sSkyCID = "";
            this.sUserID = "";
            this.sDateString = "";
            this.sLType = "";
            this.sLInfo = "";
            // The time is read once at construction and formatted with a 24-hour clock, for
            // example 9:07:03 PM as 21:07:03, giving a 19-character string.
            this.dCreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;
            this.sCreateBy = "";
            // dUpdateDate starts empty rather than matching dCreateDate, so an empty value here
            // marks a record that no code has filled in since construction.
            this.dUpdateDate = "";
            this.sUpdateBy = "";
            // The default is the text "0"; it is the only property besides dCreateDate that does
            // not start as an empty string.
            this.iIsDel = "0";
        }

        /// <summary>
        /// Each of the fourteen string parameters is copied without change, null included, so the
        /// caller must keep the declared order because a swapped pair compiles and is silently
        /// stored.
        /// </summary>
        public SkyAutoCourseLimit(string iID, string sSkyTID, string sSkyDID, string sSkyPID, string sSkyCID, string sUserID, string sDateString, string sLType, string sLInfo, string dCreateDate, string sCreateBy, string dUpdateDate, string sUpdateBy, string iIsDel)
        {
            this.iID = iID;
            this.sSkyTID = sSkyTID;
            this.sSkyDID = sSkyDID;
            this.sSkyPID = sSkyPID;
            this.sSkyCID = sSkyCID;
            this.sUserID = sUserID;
            this.sDateString = sDateString;
            this.sLType = sLType;
            this.sLInfo = sLInfo;
            this.dCreateDate = dCreateDate;
            this.sCreateBy = sCreateBy;
            this.dUpdateDate = dUpdateDate;
            this.sUpdateBy = sUpdateBy;
            this.iIsDel = iIsDel;
        }


        #region Model

        /// <summary>
        /// iID
        /// </summary>		
        private string _iid;
        public string iID
        {
            get { return _iid; }
            set { _iid = value; }
        }
        /// <summary>
        /// sSkyTID
        /// </summary>		
        private string _sskytid;
        public string sSkyTID
        {
            get { return _sskytid; }
            set { _sskytid = value; }
        }
        /// <summary>
        /// sSkyDID
        /// </summary>		
        private string _sskydid;
        public string sSkyDID
        {
            get { return _sskydid; }
            set { _sskydid = value; }
        }
        /// <summary>
        /// sSkyPID
        /// </summary>		
        private string _sskypid;
        public string sSkyPID
        {
            get { return _sskypid; }
            set { _sskypid = value; }
        }
        /// <summary>
        /// sSkyCID
        /// </summary>		
        private string _sskycid;
        public string sSkyCID
        {
            get { return _sskycid; }
            set { _sskycid = value; }
        }
        /// <summary>
        /// sUserID
        /// </summary>		
        private string _suserid;
        public string sUserID
        {
            get { return _suserid; }
            set { _suserid = value; }
        }
        /// <summary>
        /// sDateString
        /// </summary>		
        private string _sdatestring;
        public string sDateString
        {
            get { return _sdatestring; }
            set { _sdatestring = value; }
        }
        /// <summary>
        /// sLType
        /// </summary>		
        private string _sltype;
        public string sLType
        {
            get { return _sltype; }
            // sLType is free text here; no set of allowed values is checked.
            set { _sltype = value; }
        }
        /// <summary>
        /// sLInfo
        /// </summary>		
        private string _slinfo;
        public string sLInfo
        {
            get { return _slinfo; }
            set { _slinfo = value; }
        }
        /// <summary>
        /// dCreateDate
        /// </summary>		
        private string _dcreatedate;
        public string dCreateDate
        {
            get { return _dcreatedate; }
            // Accepts any string, so a value set through this property or the positional
            // constructor need not follow the yyyy-MM-dd HH:mm:ss layout the bool constructor
            // uses.
            set { _dcreatedate = value; }
        }
        /// <summary>
        /// sCreateBy
        /// </summary>		
        private string _screateby;
        public string sCreateBy
        {
            get { return _screateby; }
            set { _screateby = value; }
        }
        /// <summary>
        /// dUpdateDate
        /// </summary>		
        private string _dupdatedate;
        public string dUpdateDate
        {
            get { return _dupdatedate; }
            set { _dupdatedate = value; }
        }
        /// <summary>
        /// sUpdateBy
        /// </summary>		
        private string _supdateby;
        public string sUpdateBy
        {
            get { return _supdateby; }
            set { _supdateby = value; }
        }
        /// <summary>
        /// iIsDel
        /// </summary>		
        private string _iisdel;
        public string iIsDel
        {
            get { return _iisdel; }
            // Stored as a string, so code that tests this flag compares text such as "0" rather
            // than a number.
            set { _iisdel = value; }
        }
        #endregion Model

    }
}
