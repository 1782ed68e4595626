/*
 * Serializable record in which every field is a string, including iID, iIsDel and the date fields.
 * Its three constructors give three starting states: every field null, every model field empty
 * apart from a creation timestamp and iIsDel of "0", or every value copied from arguments. Each
 * property only stores to or returns its private backing field, with no checks or conversion.
 */
using System;

namespace Us.Entity
{
	/// <summary>
	/// SkyCourseWare 实体类
	/// </summary>
	[Serializable]
	public class SkyCourseWare
	{
		public SkyCourseWare()
		{}
        /// <summary>
        /// The flag's value is never read, so passing true or false builds the same object. sCType,
        /// sIsSY and sCourseType are not assigned here and stay null.
        /// </summary>
        public SkyCourseWare(bool b)
		{
		iID="";
		sCWID="";
		sCWName="";
		sCWTID="";
		sCWInfo="";
		sCWAddr="";
		sCWSize="";
		sCWExt="";
		sCWState="";
		// Current local time formatted with the yyyy-MM-dd HH:mm:ss pattern; HH is the 24-hour
		// hour, so 3 pm is written as 15.
		dCreateDate =System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		sCreateBy="";
		dUpdateDate="";
		sUpdateBy="";
		iIsDel="0";
		}
		
		/// <summary>
		/// Copies each argument into its property in order, with no checks. Nulls and malformed
		/// dates or numbers are kept as given, and the three trailing auto-properties are left
		/// null. All fourteen parameters are strings, so a swapped pair still compiles.
		/// </summary>
		public SkyCourseWare(string iID,string sCWID,string sCWName,string sCWTID,string sCWInfo,string sCWAddr,string sCWSize,string sCWExt,string sCWState,string dCreateDate,string sCreateBy,string dUpdateDate,string sUpdateBy,string iIsDel)
		{
		this.iID = iID;
		this.sCWID = sCWID;
		this.sCWName = sCWName;
		this.sCWTID = sCWTID;
		this.sCWInfo = sCWInfo;
		this.sCWAddr = sCWAddr;
		this.sCWSize = sCWSize;
		this.sCWExt = sCWExt;
		this.sCWState = sCWState;
		this.dCreateDate = dCreateDate;
		this.sCreateBy = sCreateBy;
		this.dUpdateDate = dUpdateDate;
		this.sUpdateBy = sUpdateBy;
		this.iIsDel = iIsDel;
		}
		
		#region Model
		private string _iID;
		private string _sCWID;
		private string _sCWName;
		private string _sCWTID;
		private string _sCWInfo;
		private string _sCWAddr;
		private string _sCWSize;
		private string _sCWExt;
		private string _sCWState;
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
		public string sCWID
		{
			set{ _sCWID=value;}
			get{return _sCWID;}
		}
		public string sCWName
		{
			set{ _sCWName=value;}
			get{return _sCWName;}
		}
		public string sCWTID
		{
			set{ _sCWTID=value;}
			get{return _sCWTID;}
		}
		public string sCWInfo
		{
			set{ _sCWInfo=value;}
			get{return _sCWInfo;}
		}
		public string sCWAddr
		{
			set{ _sCWAddr=value;}
			get{return _sCWAddr;}
		}
		public string sCWSize
		{
			set{ _sCWSize=value;}
			get{return _sCWSize;}
		}
		public string sCWExt
		{
			set{ _sCWExt=value;}
			get{return _sCWExt;}
		}
		public string sCWState
		{
			set{ _sCWState=value;}
			get{return _sCWState;}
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
        public string sCType { get; set; }
        public string sIsSY { get; set; }
        public string sCourseType { get; set; }
        #endregion Model


	}
}
