/*
 * Serializable record of seventeen string properties for a posting: name, key, sIJobName,
 * sIJobClaim, count, pay, welfare, two date strings and info. It links to another record through
 * iCID and also has creation, update and iIsDel fields. The parameterless constructor leaves
 * everything null, the bool constructor sets empty defaults plus a timestamp, and the long
 * constructor copies its arguments. sSArea is an extra auto-property that no constructor sets.
 */
using System;

namespace Us.Entity
{
    /// <summary>
    /// SkyJobInfo 实体类
    /// </summary>
    [Serializable]
	public class SkyJobInfo
	{
        public SkyJobInfo()
		{}
        /// <summary>
        /// The flag is not read. sSArea is left null while the seventeen model fields get empty
        /// strings, the local time or "0".
        /// </summary>
        public SkyJobInfo(bool b)
		{

            this.iID = "";

            this.sIName = "";

            this.sIKey = "";

            this.sIJobName = "";

            this.sIJobClaim = "";

            this.sINumber = "";

            this.sIPay = "";

            this.sIWelfare = "";

            // sIOutDate and sIInDate start empty, not timestamped; only dCreateDate gets the
            // current time.
            this.sIOutDate = "";

            this.sIInDate = "";

            this.sIInfo = "";

            // iCID is a string; the empty default means no linked record is set until a caller
            // assigns one.
            this.iCID = "";

            // Local time in the yyyy-MM-dd HH:mm:ss pattern, 24-hour clock.
            this.dCreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            this.sCreateBy = "";

            this.dUpdateDate="";

            this.sUpdateBy="";

            this.iIsDel="0";

		}

        /// <summary>
        /// Seventeen string parameters in declaration order; values are stored without parsing, so
        /// sINumber, sIPay or the date strings may hold any text. sSArea has no parameter.
        /// </summary>
        public SkyJobInfo(string iID, string sIName, string sIKey, string sIJobName, string sIJobClaim, string sINumber, string sIPay, string sIWelfare, string sIOutDate, string sIInDate, string sIInfo, string iCID, string dCreateDate, string sCreateBy, string dUpdateDate, string sUpdateBy, string iIsDel)
		{
		this.iID = iID;
		this.sIName = sIName;
		this.sIKey = sIKey;
		this.sIJobName = sIJobName;
		this.sIJobClaim = sIJobClaim;
		this.sINumber = sINumber;
		this.sIPay = sIPay;
		this.sIWelfare = sIWelfare;
		this.sIOutDate = sIOutDate;
		this.sIInDate = sIInDate;
		this.sIInfo = sIInfo;
		this.iCID = iCID;
		this.dCreateDate = dCreateDate;
		this.sCreateBy = sCreateBy;
		this.dUpdateDate = dUpdateDate;
		this.sUpdateBy = sUpdateBy;
		this.iIsDel = iIsDel;
		}

		#region Model
		private string _iID;
		private string _sIName;
		private string _sIKey;
		private string _sIJobName;
		private string _sIJobClaim;
		private string _sINumber;
		private string _sIPay;
		private string _sIWelfare;
		private string _sIOutDate;
		private string _sIInDate;
		private string _sIInfo;
		private string _iCID;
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
		
        public string sIName
		{
			set{ _sIName=value;}
			get{return _sIName;}
		}
		
        public string sIKey
		{
			set{ _sIKey=value;}
			get{return _sIKey;}
		}
		
        public string sIJobName
		{
			set{ _sIJobName=value;}
			get{return _sIJobName;}
		}
		
        public string sIJobClaim
		{
			set{ _sIJobClaim=value;}
			get{return _sIJobClaim;}
		}
		
        public string sINumber
		{
			set{ _sINumber=value;}
			get{return _sINumber;}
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
		
        public string sIOutDate
		{
			set{ _sIOutDate=value;}
			get{return _sIOutDate;}
		}
		
        public string sIInDate
		{
			set{ _sIInDate=value;}
			get{return _sIInDate;}
		}
		
        public string sIInfo
		{
			set{ _sIInfo=value;}
			get{return _sIInfo;}
		}
		
        /// <summary>
        /// Pass-through property for the iCID link; it does no lookup or validation.
        /// </summary>
        public string iCID
		{
			set{ _iCID=value;}
			get{return _iCID;}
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
		#endregion Model


	}
}
