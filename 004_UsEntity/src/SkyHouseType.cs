/*
 * Serializable record of twelve string fields keyed by sHTID, with creation, update and iIsDel
 * fields. The parameterless constructor leaves all fields null. The bool constructor sets every
 * field to an empty string except dCreateDate, which gets the local time, and iIsDel, which gets
 * "0". The full constructor copies arguments verbatim, and the properties store and return values
 * with no checks.
 */
using System;

namespace Us.Entity
{
	/// <summary>
	/// SkyHouseType 实体类
	/// </summary>
	[Serializable]
	public class SkyHouseType
	{
		public SkyHouseType()
		{}
        /// <summary>
        /// The flag is not read; its only role is to choose this overload over the empty one.
        /// </summary>
        public SkyHouseType(bool b)
		{
		iID="";
		sHTID="";
		sHTName="";
		sHTTel="";
		sHTLocation="";
		sHTUser="";
		sHTInfo="";
		dCreateDate =System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		sCreateBy="";
		dUpdateDate="";
		sUpdateBy="";
		iIsDel="0";
		}
		
		/// <summary>
		/// Copies the twelve values in the declared order; no value is checked, so nulls and empty
		/// strings pass through unchanged.
		/// </summary>
		public SkyHouseType(string iID,string sHTID,string sHTName,string sHTTel,string sHTLocation,string sHTUser,string sHTInfo,string dCreateDate,string sCreateBy,string dUpdateDate,string sUpdateBy,string iIsDel)
		{
		this.iID = iID;
		this.sHTID = sHTID;
		this.sHTName = sHTName;
		this.sHTTel = sHTTel;
		this.sHTLocation = sHTLocation;
		this.sHTUser = sHTUser;
		this.sHTInfo = sHTInfo;
		this.dCreateDate = dCreateDate;
		this.sCreateBy = sCreateBy;
		this.dUpdateDate = dUpdateDate;
		this.sUpdateBy = sUpdateBy;
		this.iIsDel = iIsDel;
		}
		
		#region Model
		private string _iID;
		private string _sHTID;
		private string _sHTName;
		private string _sHTTel;
		private string _sHTLocation;
		private string _sHTUser;
		private string _sHTInfo;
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
		public string sHTID
		{
			set{ _sHTID=value;}
			get{return _sHTID;}
		}
		public string sHTName
		{
			set{ _sHTName=value;}
			get{return _sHTName;}
		}
		public string sHTTel
		{
			set{ _sHTTel=value;}
			get{return _sHTTel;}
		}
		public string sHTLocation
		{
			set{ _sHTLocation=value;}
			get{return _sHTLocation;}
		}
		public string sHTUser
		{
			set{ _sHTUser=value;}
			get{return _sHTUser;}
		}
		public string sHTInfo
		{
			set{ _sHTInfo=value;}
			get{return _sHTInfo;}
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
		#endregion Model


	}
}
