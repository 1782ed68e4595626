/*
 * Holds one record as twenty string properties, each a plain get/set over its own private field.
 * How fields start depends on the constructor: the parameterless one leaves all of them null, the
 * bool one fills defaults, and the positional one copies twenty arguments in the declared order.
 * Week numbers, dates and the iIsDel flag are kept as text, and nothing here parses them or checks
 * that they agree with each other. Callers must handle empty strings after the bool constructor
 * and nulls after the parameterless one.
 */
using System;
using System.Web;

namespace Us.Entity
{
    public class SkyStudentPractice//SkyStudentPractice
	{

        public SkyStudentPractice()
        {
        }

        /// <summary>
        /// After this constructor no property is null: all are empty strings except dCreateDate,
        /// which holds the current time, and iIsDel, which holds "0".
        /// </summary>
        public SkyStudentPractice(bool b)
        {
            //构造默认值
            this.iID = "";
            // sSPType starts empty, so nothing here picks a default type.
            this.sSPType = "";
            this.sSkyYID = "";
            this.sSkyTID = "";
            this.sSPTitle = "";
            this.sSkyCID = "";
            this.sUserID = "";
            this.sSPUserNumber = "";
            // sSPWeekNumber starts as an empty string, not "0", so numeric parsing must handle the
            // empty value.
            this.sSPWeekNumber = "";
            // sStartDate and sEndDate both start empty; no date is supplied by default.
            this.sStartDate = "";
            this.sEndDate = "";
            this.sSPCompany = "";
            this.sSPCompanyInfo = "";
            this.sSPOther = "";
            this.sSPInfo = "";
            // The timestamp is taken once at construction with a 24-hour clock, so 2:00:05 PM
            // becomes 14:00:05 in a 19-character string.
            this.dCreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;
            this.sCreateBy = "";
            this.dUpdateDate = "";
            this.sUpdateBy = "";
            // iIsDel starts as the text "0".
            this.iIsDel = "0";
        }

        /// <summary>
        /// Twenty string parameters are copied by position without checks, so a misordered call,
        /// such as swapping sStartDate and sEndDate, compiles and stores the wrong values.
        /// </summary>
        public SkyStudentPractice(string iID, string sSPType, string sSkyYID, string sSkyTID, string sSPTitle, string sSkyCID, string sUserID, string sSPUserNumber, string sSPWeekNumber, string sStartDate, string sEndDate, string sSPCompany, string sSPCompanyInfo, string sSPOther, string sSPInfo, string dCreateDate, string sCreateBy, string dUpdateDate, string sUpdateBy, string iIsDel)
        {
            this.iID = iID;
            this.sSPType = sSPType;
            this.sSkyYID = sSkyYID;
            this.sSkyTID = sSkyTID;
            this.sSPTitle = sSPTitle;
            this.sSkyCID = sSkyCID;
            this.sUserID = sUserID;
            this.sSPUserNumber = sSPUserNumber;
            this.sSPWeekNumber = sSPWeekNumber;
            this.sStartDate = sStartDate;
            this.sEndDate = sEndDate;
            this.sSPCompany = sSPCompany;
            this.sSPCompanyInfo = sSPCompanyInfo;
            this.sSPOther = sSPOther;
            this.sSPInfo = sSPInfo;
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
        /// sSPType
        /// </summary>		
        private string _sSPType;
        public string sSPType
        {
            get { return _sSPType; }
            set { _sSPType = value; }
        }
        /// <summary>
        /// sSkyYID
        /// </summary>		
        private string _sskyyid;
        public string sSkyYID
        {
            get { return _sskyyid; }
            set { _sskyyid = value; }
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
        /// sSPTitle
        /// </summary>		
        private string _sSPTitle;
        public string sSPTitle
        {
            get { return _sSPTitle; }
            set { _sSPTitle = value; }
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
        private string _sUserID;
        public string sUserID
        {
            get { return _sUserID; }
            set { _sUserID = value; }
        }
        /// <summary>
        /// sSPUserNumber
        /// </summary>		
        private string _sSPUserNumber;
        public string sSPUserNumber
        {
            get { return _sSPUserNumber; }
            set { _sSPUserNumber = value; }
        }
        /// <summary>
        /// sSPWeekNumber
        /// </summary>		
        private string _sSPWeekNumber;
        /// <summary>
        /// Any string is accepted; nothing here checks that it is a number or that it matches the
        /// span from sStartDate to sEndDate.
        /// </summary>
        public string sSPWeekNumber
        {
            get { return _sSPWeekNumber; }
            set { _sSPWeekNumber = value; }
        }
        /// <summary>
        /// sStartDate
        /// </summary>		
        private string _sstartdate;
        /// <summary>
        /// Stored as given; no format or ordering against sEndDate is enforced.
        /// </summary>
        public string sStartDate
        {
            get { return _sstartdate; }
            set { _sstartdate = value; }
        }
        /// <summary>
        /// sEndDate
        /// </summary>		
        private string _senddate;
        public string sEndDate
        {
            get { return _senddate; }
            set { _senddate = value; }
        }
        /// <summary>
        /// sSPCompany
        /// </summary>		
        private string _sSPCompany;
        public string sSPCompany
        {
            get { return _sSPCompany; }
            set { _sSPCompany = value; }
        }
        /// <summary>
        /// sSPCompanyInfo
        /// </summary>		
        private string _sSPCompanyInfo;
        public string sSPCompanyInfo
        {
            get { return _sSPCompanyInfo; }
            set { _sSPCompanyInfo = value; }
        }
        /// <summary>
        /// sSPOther
        /// </summary>		
        private string _sSPOther;
        public string sSPOther
        {
            get { return _sSPOther; }
            set { _sSPOther = value; }
        }
        /// <summary>
        /// sSPInfo
        /// </summary>		
        private string _sSPInfo;
        public string sSPInfo
        {
            get { return _sSPInfo; }
            set { _sSPInfo = value; }
        }
        /// <summary>
        /// dCreateDate
        /// </summary>		
        private string _dCreateDate;
        public string dCreateDate
        {
            get { return _dCreateDate; }
            // The setter takes any string, so the yyyy-MM-dd HH:mm:ss layout holds only for values
            // written by the bool constructor.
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
            // Stored as text, so tests on this flag compare strings.
            set { _iIsDel = value; }
        }
        #endregion Model

    }
}
