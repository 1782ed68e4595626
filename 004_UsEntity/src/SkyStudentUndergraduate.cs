/*
 * Holds one record as sixteen string properties, each a plain get/set over a private field. The
 * parameterless constructor leaves every property null, the bool constructor fills defaults, and
 * the positional constructor copies sixteen arguments in order. The five count-like properties
 * whose names start with iS default to "0" rather than an empty string, so they can be parsed as
 * numbers right after the bool constructor. Nothing here validates or converts any value, and no
 * property depends on another.
 */
using System;
using System.Web;

namespace Us.Entity
{
    public class SkyStudentUndergraduate//SkyStudentUndergraduate
	{

        public SkyStudentUndergraduate()
        {
        }

        /// <summary>
        /// After this constructor no property is null: the iS properties and iIsDel hold "0",
        /// dCreateDate holds the current time, and the rest are empty strings.
        /// </summary>
        public SkyStudentUndergraduate(bool b)
        {
            //构造默认值
            this.iID = "";
            this.sUserID = "";
            // These five properties start as "0", so an int parse of them succeeds right after
            // this constructor, unlike the empty defaults used for the other properties.
            this.iSCorse = "0";
            this.iSEnglishCorse = "0";
            this.iSWCorse = "0";
            this.iSMakeUpNumber = "0";
            this.iSAddCorse = "0";
            this.sSaward = "";
            this.sSCheckType = "";
            this.sSOprType = "";
            this.sSInfo = "";
            // The time is read once at construction and formatted with a 24-hour clock, for
            // example 11:09:30 PM as 23:09:30, always 19 characters.
            this.dCreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;
            this.sCreateBy = "";
            this.dUpdateDate = "";
            this.sUpdateBy = "";
            this.iIsDel = "0";
        }

        /// <summary>
        /// All sixteen parameters are strings copied in declared order with no checks, so swapped
        /// arguments, such as two of the iS counts, compile and are stored in the wrong properties.
        /// </summary>
        public SkyStudentUndergraduate(string iID, string sUserID, string iSCorse, string iSEnglishCorse, string iSWCorse, string iSMakeUpNumber, string iSAddCorse, string sSaward, string sSCheckType, string sSOprType, string sSInfo, string dCreateDate, string sCreateBy, string dUpdateDate, string sUpdateBy, string iIsDel)
        {
            this.iID = iID;
            this.sUserID = sUserID;
            this.iSCorse = iSCorse;
            this.iSEnglishCorse = iSEnglishCorse;
            this.iSWCorse = iSWCorse;
            this.iSMakeUpNumber = iSMakeUpNumber;
            this.iSAddCorse = iSAddCorse;
            this.sSaward = sSaward;
            this.sSCheckType = sSCheckType;
            this.sSOprType = sSOprType;
            this.sSInfo = sSInfo;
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
        /// sUserID
        /// </summary>		
        private string _suserid;
        public string sUserID
        {
            get { return _suserid; }
            set { _suserid = value; }
        }
        /// <summary>
        /// iSCorse
        /// </summary>		
        private string _iscorse;
        /// <summary>
        /// The setter accepts any string, so the "0" default is no guarantee of a numeric value
        /// once a caller has assigned it.
        /// </summary>
        public string iSCorse
        {
            get { return _iscorse; }
            set { _iscorse = value; }
        }
        /// <summary>
        /// iSEnglishCorse
        /// </summary>		
        private string _iSEnglishCorse;
        public string iSEnglishCorse
        {
            get { return _iSEnglishCorse; }
            set { _iSEnglishCorse = value; }
        }
        /// <summary>
        /// iSWCorse
        /// </summary>		
        private string _iSWCorse;
        public string iSWCorse
        {
            get { return _iSWCorse; }
            set { _iSWCorse = value; }
        }
        /// <summary>
        /// iSMakeUpNumber
        /// </summary>		
        private string _iSMakeUpNumber;
        public string iSMakeUpNumber
        {
            get { return _iSMakeUpNumber; }
            set { _iSMakeUpNumber = value; }
        }
        /// <summary>
        /// iSAddCorse
        /// </summary>		
        private string _iSAddCorse;
        public string iSAddCorse
        {
            get { return _iSAddCorse; }
            set { _iSAddCorse = value; }
        }
        /// <summary>
        /// sSaward
        /// </summary>		
        private string _ssaward;
        public string sSaward
        {
            get { return _ssaward; }
            set { _ssaward = value; }
        }
        /// <summary>
        /// sSCheckType
        /// </summary>		
        private string _sscheckType;
        /// <summary>
        /// sSCheckType and sSOprType are free text; no set of allowed values is checked here.
        /// </summary>
        public string sSCheckType
        {
            get { return _sscheckType; }
            set { _sscheckType = value; }
        }
        /// <summary>
        /// sSOprType
        /// </summary>		
        private string _ssoprType;
        public string sSOprType
        {
            get { return _ssoprType; }
            set { _ssoprType = value; }
        }
        /// <summary>
        /// sSInfo
        /// </summary>		
        private string _sSInfo;
        public string sSInfo
        {
            get { return _sSInfo; }
            set { _sSInfo = value; }
        }
        /// <summary>
        /// dCreateDate
        /// </summary>		
        private string _dCreateDate;
        public string dCreateDate
        {
            get { return _dCreateDate; }
            // Any string or null is accepted; the yyyy-MM-dd HH:mm:ss layout applies only when the
            // bool constructor set it.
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
            // Stored as a string, so tests against this flag compare text such as "0".
            set { _iIsDel = value; }
        }
        #endregion Model

    }
}
