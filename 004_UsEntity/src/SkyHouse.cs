/*
 * Serializable record of thirteen string fields keyed by sHID and linked through sHTID, with
 * creation, update and iIsDel fields. A parameterless constructor leaves all fields null. The bool
 * constructor sets empty strings, a local creation timestamp and iIsDel "0", and the full
 * constructor copies arguments verbatim. Properties pass values straight to and from their backing
 * fields.
 */
using System;

namespace Us.Entity
{
	/// <summary>
	/// SkyHouse 实体类
	/// </summary>
	[Serializable]
	public class SkyHouse
	{
		public SkyHouse()
		{}
        /// <summary>
        /// The bool's value is unused; any call gives the same defaults.
        /// </summary>
        public SkyHouse(bool b)
		{
		iID="";
		sHID="";
		sHName="";
		sHTID="";
		// iHNumber is a string like every other field, so this empty default is not a parseable
		// number and callers must handle it before any numeric use.
		iHNumber="";
		sHSpecial="";
		sHInfo="";
		sHImage="";
		dCreateDate =System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		sCreateBy="";
		dUpdateDate="";
		sUpdateBy="";
		iIsDel="0";
		}
		
		/// <summary>
		/// Takes all thirteen values in declaration order and stores them without validation or
		/// trimming, so a null argument yields a null property.
		/// </summary>
		public SkyHouse(string iID,string sHID,string sHName,string sHTID,string iHNumber,string sHSpecial,string sHInfo,string sHImage,string dCreateDate,string sCreateBy,string dUpdateDate,string sUpdateBy,string iIsDel)
		{
		this.iID = iID;
		this.sHID = sHID;
		this.sHName = sHName;
		this.sHTID = sHTID;
		this.iHNumber = iHNumber;
		this.sHSpecial = sHSpecial;
		this.sHInfo = sHInfo;
		this.sHImage = sHImage;
		this.dCreateDate = dCreateDate;
		this.sCreateBy = sCreateBy;
		this.dUpdateDate = dUpdateDate;
		this.sUpdateBy = sUpdateBy;
		this.iIsDel = iIsDel;
		}
		
		#region Model
		private string _iID;
		private string _sHID;
		private string _sHName;
		private string _sHTID;
		private string _iHNumber;
		private string _sHSpecial;
		private string _sHInfo;
		private string _sHImage;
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
		public string sHID
		{
			set{ _sHID=value;}
			get{return _sHID;}
		}
		public string sHName
		{
			set{ _sHName=value;}
			get{return _sHName;}
		}
		public string sHTID
		{
			set{ _sHTID=value;}
			get{return _sHTID;}
		}
		public string iHNumber
		{
			set{ _iHNumber=value;}
			get{return _iHNumber;}
		}
		public string sHSpecial
		{
			set{ _sHSpecial=value;}
			get{return _sHSpecial;}
		}
		public string sHInfo
		{
			set{ _sHInfo=value;}
			get{return _sHInfo;}
		}
		public string sHImage
		{
			set{ _sHImage=value;}
			get{return _sHImage;}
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
