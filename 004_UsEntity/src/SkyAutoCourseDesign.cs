/*
 * Holds one record as plain string properties, each backed by a private field with no logic in its
 * getter or setter. It can be built three ways: the parameterless constructor leaves every
 * property null, the bool constructor fills defaults, and the positional constructor copies its
 * arguments. Every value is kept as text, including the ones whose names start with d or i, and
 * nothing here parses, checks or converts it. Code that reads properties after the parameterless
 * constructor must expect null rather than empty strings.
 */
using System;
using System.Web;

namespace Us.Entity
{
    public class SkyAutoCourseDesign//SkyAutoCourseDesign
	{

        public SkyAutoCourseDesign()
        {
        }

        /// <summary>
        /// Sets empty strings for the key and text properties, "0" for iIsDel and the current local
        /// time for dCreateDate, so the record has no nulls except sCourseMode.
        /// </summary>
        public SkyAutoCourseDesign(bool b)
        {
            //构造默认值
            this.iID = "";
            this.sSkyTID = "";
            this.sCourseWeek = "";
            this.sCourseNumber = "";
            this.sDateString = "";
            // The format uses a 24-hour clock with zero padding, so 3:05:09 PM becomes 15:05:09
            // and the result is always 19 characters long; the time is taken once, when the object
            // is built.
            this.dCreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;
            this.sCreateBy = "";
            this.dUpdateDate = "";
            this.sUpdateBy = "";
            // iIsDel starts as the text "0", not as an empty string like the other properties.
            this.iIsDel = "0";
        }

        /// <summary>
        /// All ten parameters are strings and are copied by position, so two arguments passed in
        /// the wrong order still compile and land in the wrong properties.
        /// </summary>
        public SkyAutoCourseDesign(string iID, string sSkyTID, string sCourseWeek, string sCourseNumber, string sDateString, string dCreateDate, string sCreateBy, string dUpdateDate, string sUpdateBy, string iIsDel)
        {
            this.iID = iID;
            this.sSkyTID = sSkyTID;
            this.sCourseWeek = sCourseWeek;
            this.sCourseNumber = sCourseNumber;
            this.sDateString = sDateString;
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
        /// sCourseMode
        /// </summary>		
        private string _sCourseMode;
        /// <summary>
        /// Neither constructor that takes arguments assigns this property, so it stays null until a
        /// caller sets it directly.
        /// </summary>
        public string sCourseMode
        {
            get { return _sCourseMode; }
            set { _sCourseMode = value; }
        }
        /// <summary>
        /// sCourseWeek
        /// </summary>		
        private string _sCourseWeek;
        public string sCourseWeek
        {
            get { return _sCourseWeek; }
            set { _sCourseWeek = value; }
        }
        /// <summary>
        /// sCourseNumber
        /// </summary>		
        private string _sCourseNumber;
        public string sCourseNumber
        {
            get { return _sCourseNumber; }
            set { _sCourseNumber = value; }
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
        /// dCreateDate
        /// </summary>		
        private string _dCreateDate;
        /// <summary>
        /// The setter takes any string or null; only the bool constructor guarantees the yyyy-MM-dd
        /// HH:mm:ss form.
        /// </summary>
        public string dCreateDate
        {
            get { return _dCreateDate; }
            set { _dCreateDate = value; }
        }
        /// <summary>
        /// sCreateBy
        /// </summary>		
        private string _sCreateBy;
        public string sCreateBy
        {
            get { return _sCreateBy; }
            set { _sCreateBy = value; }
        }
        /// <summary>
        /// dUpdateDate
        /// </summary>		
        private string _dUpdateDate;
        public string dUpdateDate
        {
            get { return _dUpdateDate; }
            set { _dUpdateDate = value; }
        }
        /// <summary>
        /// sUpdateBy
        /// </summary>		
        private string _sUpdateBy;
        public string sUpdateBy
        {
            get { return _sUpdateBy; }
            set { _sUpdateBy = value; }
        }
        /// <summary>
        /// iIsDel
        /// </summary>		
        private string _iIsDel;
        public string iIsDel
        {
            get { return _iIsDel; }
            set { _iIsDel = value; }
        }
        #endregion Model

    }
}
