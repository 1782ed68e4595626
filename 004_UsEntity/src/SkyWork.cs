/*
 * Serializable record of sixteen string fields that link to sSkyDepartCourseID, sSkyCID and
 * sTeacherID and carry type, name, info, note, address and start and end date strings, plus
 * creation, update and iIsDel fields. The parameterless constructor leaves all fields null. The
 * bool constructor sets empty strings, a local timestamp and iIsDel "0", and the full constructor
 * copies arguments. Properties are plain pass-throughs.
 */
using System;

namespace Us.Entity
{
	/// <summary>
	/// SkyWork 实体类
	/// </summary>
	[Serializable]
    public class SkyWork
	{
		public SkyWork()
		{}
        /// <summary>
        /// The bool's value is never read, so any value yields the same defaults.
        /// </summary>
        public SkyWork(bool b)
		{
		iID="";
		sSkyDepartCourseID="";
		sSkyCID="";
		sWType="";
		sWName="";
		sWInfo="";
		sWNote="";
		sTeacherID="";
		sWAddr="";
		// sStartDate and sEndDate start empty and are never filled from the clock; only
		// dCreateDate is.
		sStartDate="";
		sEndDate="";
		// Local time in the yyyy-MM-dd HH:mm:ss pattern, 24-hour clock.
		dCreateDate =System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		sCreateBy="";
		dUpdateDate="";
		sUpdateBy="";
		iIsDel="0";
		}
		
		/// <summary>
		/// Copies sixteen strings in declaration order. Dates are not parsed or compared, so any
		/// text, including an end before a start, is stored unchanged.
		/// </summary>
		public SkyWork(string iID,string sSkyDepartCourseID,string sSkyCID,string sWType,string sWName,string sWInfo,string sWNote,string sTeacherID,string sWAddr,string sStartDate,string sEndDate,string dCreateDate,string sCreateBy,string dUpdateDate,string sUpdateBy,string iIsDel)
		{
		this.iID = iID;
		this.sSkyDepartCourseID = sSkyDepartCourseID;
		this.sSkyCID = sSkyCID;
		this.sWType = sWType;
		this.sWName = sWName;
		this.sWInfo = sWInfo;
		this.sWNote = sWNote;
		this.sTeacherID = sTeacherID;
		this.sWAddr = sWAddr;
		this.sStartDate = sStartDate;
		this.sEndDate = sEndDate;
		this.dCreateDate = dCreateDate;
		this.sCreateBy = sCreateBy;
		this.dUpdateDate = dUpdateDate;
		this.sUpdateBy = sUpdateBy;
		this.iIsDel = iIsDel;
		}
		
		#region Model
		private string _iID;
		private string _sSkyDepartCourseID;
		private string _sSkyCID;
		private string _sWType;
		private string _sWName;
		private string _sWInfo;
		private string _sWNote;
		private string _sTeacherID;
		private string _sWAddr;
		private string _sStartDate;
		private string _sEndDate;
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
		/// <summary>
		/// Pass-through property; the link value is not checked against anything.
		/// </summary>
		public string sSkyDepartCourseID
		{
			set{ _sSkyDepartCourseID=value;}
			get{return _sSkyDepartCourseID;}
		}
		public string sSkyCID
		{
			set{ _sSkyCID=value;}
			get{return _sSkyCID;}
		}
		public string sWType
		{
			set{ _sWType=value;}
			get{return _sWType;}
		}
		public string sWName
		{
			set{ _sWName=value;}
			get{return _sWName;}
		}
		public string sWInfo
		{
			set{ _sWInfo=value;}
			get{return _sWInfo;}
		}
		public string sWNote
		{
			set{ _sWNote=value;}
			get{return _sWNote;}
		}
		public string sTeacherID
		{
			set{ _sTeacherID=value;}
			get{return _sTeacherID;}
		}
		public string sWAddr
		{
			set{ _sWAddr=value;}
			get{return _sWAddr;}
		}
		public string sStartDate
		{
			set{ _sStartDate=value;}
			get{return _sStartDate;}
		}
		public string sEndDate
		{
			set{ _sEndDate=value;}
			get{return _sEndDate;}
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
