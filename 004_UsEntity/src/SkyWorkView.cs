/*
 * Serializable record of eight string fields pairing an sUserID with an iWID, plus creation,
 * update and iIsDel fields. The parameterless constructor leaves all fields null. The bool
 * constructor sets empty strings, the local time and iIsDel "0", and the eight-argument
 * constructor copies its values unchanged.
 */
using System;

namespace Us.Entity
{
	/// <summary>
	/// SkyWorkView 实体类
	/// </summary>
	[Serializable]
	public class SkyWorkView
	{
		public SkyWorkView()
		{}
        /// <summary>
        /// The flag's value is unused; both true and false give these defaults.
        /// </summary>
        public SkyWorkView(bool b)
		{
		iID="";
		iWID="";
		sUserID="";
		dCreateDate =System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		sCreateBy="";
		dUpdateDate="";
		sUpdateBy="";
		iIsDel="0";
		}
		
		/// <summary>
		/// Stores the eight strings as passed, in declaration order, with no checks.
		/// </summary>
		public SkyWorkView(string iID,string iWID,string sUserID,string dCreateDate,string sCreateBy,string dUpdateDate,string sUpdateBy,string iIsDel)
		{
		this.iID = iID;
		this.iWID = iWID;
		this.sUserID = sUserID;
		this.dCreateDate = dCreateDate;
		this.sCreateBy = sCreateBy;
		this.dUpdateDate = dUpdateDate;
		this.sUpdateBy = sUpdateBy;
		this.iIsDel = iIsDel;
		}
		
		#region Model
		private string _iID;
		private string _iWID;
		private string _sUserID;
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
		public string iWID
		{
			set{ _iWID=value;}
			get{return _iWID;}
		}
		public string sUserID
		{
			set{ _sUserID=value;}
			get{return _sUserID;}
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
