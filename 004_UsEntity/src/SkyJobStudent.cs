/*
 * Serializable record of seventeen string properties linking an sUserID to an iCID. It holds job
 * name, pay, welfare and an in-date, plus sSProtocol, sSInfo, sSJobState, sSUserPlan and
 * sSSchoolHelp, and creation, update and iIsDel fields. The parameterless constructor leaves all
 * fields null. The bool constructor fills empty strings, a timestamp and iIsDel "0", and the long
 * constructor copies its arguments unchecked. sSArea and sSJobType are extra auto-properties that
 * no constructor sets.
 */
using System;

namespace Us.Entity
{
    /// <summary>
    /// SkyJobStudent 实体类
    /// </summary>
    [Serializable]
	public class SkyJobStudent
	{
        public SkyJobStudent()
		{}
        /// <summary>
        /// The flag's value is ignored. sSArea and sSJobType stay null after this runs, unlike the
        /// model fields, which become empty strings.
        /// </summary>
        public SkyJobStudent(bool b)
		{

            this.iID = "";

            this.sUserID = "";

            // sUserID and iCID both start empty, so a record built this way links to nothing until
            // both are assigned.
            this.iCID = "";

            this.sIJobName = "";

            this.sIPay = "";

            this.sIWelfare = "";

            // sIInDate starts as an empty string; it is not given the current time the way
            // dCreateDate is.
            this.sIInDate = "";

            this.sSProtocol = "";

            this.sSInfo = "";

            this.sSJobState = "";

            this.sSUserPlan = "";

            this.sSSchoolHelp = "";

            // Local time in the yyyy-MM-dd HH:mm:ss pattern, 24-hour clock.
            this.dCreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            this.sCreateBy = "";

            this.dUpdateDate="";

            this.sUpdateBy="";

            this.iIsDel="0";

		}

        /// <summary>
        /// Parameters follow declaration order, all as strings with no checks. sSArea and sSJobType
        /// are not parameters and must be set afterwards if needed.
        /// </summary>
        public SkyJobStudent(string iID, string sUserID, string iCID, string sIJobName, string sIPay, string sIWelfare, string sIInDate, string sSProtocol, string sSInfo, string sSJobState, string sSUserPlan, string sSSchoolHelp, string dCreateDate, string sCreateBy, string dUpdateDate, string sUpdateBy, string iIsDel)
		{
		this.iID = iID;
		this.sUserID = sUserID;
		this.iCID = iCID;
		this.sIJobName = sIJobName;
		this.sIPay = sIPay;
		this.sIWelfare = sIWelfare;
		this.sIInDate = sIInDate;
		this.sSProtocol = sSProtocol;
		this.sSInfo = sSInfo;
		this.sSJobState = sSJobState;
		this.sSUserPlan = sSUserPlan;
		this.sSSchoolHelp = sSSchoolHelp;
		this.dCreateDate = dCreateDate;
		this.sCreateBy = sCreateBy;
		this.dUpdateDate = dUpdateDate;
		this.sUpdateBy = sUpdateBy;
		this.iIsDel = iIsDel;
		}

		#region Model
		private string _iID;
		private string _sUserID;
		private string _iCID;
		private string _sIJobName;
		private string _sIPay;
		private string _sIWelfare;
		private string _sIInDate;
		private string _sSProtocol;
		private string _sSInfo;
		private string _sSJobState;
		private string _sSUserPlan;
		private string _sSSchoolHelp;
		private string _dCreateDate;
		private string _sCreateBy;
		private string _dUpdateDate;
		private string _sUpdateBy;
		private string _iIsDel;
		
		public string iID
		{
			set{ _iID=value;}
			get{return _iID;}
		}
		
        public string sUserID
		{
			set{ _sUserID=value;}
			get{return _sUserID;}
		}
		
        public string iCID
		{
			set{ _iCID=value;}
			get{return _iCID;}
		}
		
        public string sIJobName
		{
			set{ _sIJobName=value;}
			get{return _sIJobName;}
		}
		
        public string sIPay
		{
			set{ _sIPay=value;}
			get{return _sIPay;}
		}
		
        public string sIWelfare
		{
			set{ _sIWelfare=value;}
			get{return _sIWelfare;}
		}
		
        public string sIInDate
		{
			set{ _sIInDate=value;}
			get{return _sIInDate;}
		}
		
        public string sSProtocol
		{
			set{ _sSProtocol=value;}
			get{return _sSProtocol;}
		}
		
        public string sSInfo
		{
			set{ _sSInfo=value;}
			get{return _sSInfo;}
		}
		
        /// <summary>
        /// Free-text state; the class does not limit which values are allowed.
        /// </summary>
        public string sSJobState
		{
			set{ _sSJobState=value;}
			get{return _sSJobState;}
		}
		
        public string sSUserPlan
		{
			set{ _sSUserPlan=value;}
			get{return _sSUserPlan;}
		}
		
        public string sSSchoolHelp
		{
			set{ _sSSchoolHelp=value;}
			get{return _sSSchoolHelp;}
		}
		
        public string dCreateDate
		{
			set{ _dCreateDate=value;}
			get{return _dCreateDate;}
		}
		
        public string sCreateBy
		{
			set{ _sCreateBy=value;}
			get{return _sCreateBy;}
		}
		
        public string dUpdateDate
		{
			set{ _dUpdateDate=value;}
			get{return _dUpdateDate;}
		}
		
        public string sUpdateBy
		{
			set{ _sUpdateBy=value;}
			get{return _sUpdateBy;}
		}
		
        public string iIsDel
		{
			set{ _iIsDel=value;}
			get{return _iIsDel;}
		}

        /// <summary>
        /// 职位地址
        /// </summary>
        public string sSArea { get; set; }

        /// <summary>
        /// 应聘方式：学校推荐，随即应聘
        /// </summary>
        public string sSJobType { get; set; }
		#endregion Model


	}
}
