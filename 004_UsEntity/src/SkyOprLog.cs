/*
 * Serializable record of twelve string fields holding sLFID, sLName, sLInfo, sLType, sLKeyID,
 * sLSQL, the acting user's ID, name and role, a creation timestamp and sIP. Unlike the other
 * records it has no update fields and no iIsDel. The parameterless constructor leaves fields null,
 * the bool constructor sets empty strings plus a timestamp, and the full constructor copies
 * arguments.
 */
using System;

namespace Us.Entity
{
	/// <summary>
	/// SkyOprLog 实体类
	/// </summary>
	[Serializable]
	public class SkyOprLog
	{
		public SkyOprLog()
		{}
        /// <summary>
        /// The flag is unused; every field except dCreateDate becomes an empty string, and there is
        /// no iIsDel to default.
        /// </summary>
        public SkyOprLog(bool b)
		{
		iID="";
		sLFID="";
		sLName="";
		sLInfo="";
		sLType="";
		sLKeyID="";
		// sLSQL is stored as plain text and never run or parsed by this class.
		sLSQL="";
		sUserID="";
		sUserName="";
		sRoleID="";
		// Local time in the yyyy-MM-dd HH:mm:ss pattern, 24-hour clock.
		dCreateDate =System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		sIP="";
		}
		
		/// <summary>
		/// Twelve strings copied in declaration order without validation.
		/// </summary>
		public SkyOprLog(string iID,string sLFID,string sLName,string sLInfo,string sLType,string sLKeyID,string sLSQL,string sUserID,string sUserName,string sRoleID,string dCreateDate,string sIP)
		{
		this.iID = iID;
		this.sLFID = sLFID;
		this.sLName = sLName;
		this.sLInfo = sLInfo;
		this.sLType = sLType;
		this.sLKeyID = sLKeyID;
		this.sLSQL = sLSQL;
		this.sUserID = sUserID;
		this.sUserName = sUserName;
		this.sRoleID = sRoleID;
		this.dCreateDate = dCreateDate;
		this.sIP = sIP;
		}
		
		#region Model
		private string _iID;
		private string _sLFID;
		private string _sLName;
		private string _sLInfo;
		private string _sLType;
		private string _sLKeyID;
		private string _sLSQL;
		private string _sUserID;
		private string _sUserName;
		private string _sRoleID;
		private string _dCreateDate;
		private string _sIP;
		public string iID
		{
			set{ _iID=value;}
			get{return _iID;}
		}
		public string sLFID
		{
			set{ _sLFID=value;}
			get{return _sLFID;}
		}
		public string sLName
		{
			set{ _sLName=value;}
			get{return _sLName;}
		}
		public string sLInfo
		{
			set{ _sLInfo=value;}
			get{return _sLInfo;}
		}
		public string sLType
		{
			set{ _sLType=value;}
			get{return _sLType;}
		}
		public string sLKeyID
		{
			set{ _sLKeyID=value;}
			get{return _sLKeyID;}
		}
		public string sLSQL
		{
			set{ _sLSQL=value;}
			get{return _sLSQL;}
		}
		public string sUserID
		{
			set{ _sUserID=value;}
			get{return _sUserID;}
		}
		public string sUserName
		{
			set{ _sUserName=value;}
			get{return _sUserName;}
		}
		public string sRoleID
		{
			set{ _sRoleID=value;}
			get{return _sRoleID;}
		}
		public string dCreateDate
		{
			set{ _dCreateDate=value;}
			get{return _dCreateDate;}
		}
		public string sIP
		{
			set{ _sIP=value;}
			get{return _sIP;}
		}
		#endregion Model


	}
}
