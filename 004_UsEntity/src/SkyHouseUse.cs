/*
 * Serializable record of thirteen string fields tying sUserType and sUserID to an sHID and an
 * iBedID, with sBState, start and end date strings, and creation, update and iIsDel fields. The
 * parameterless constructor leaves all fields null. The bool constructor fills defaults with two
 * local timestamps, and the full constructor copies its arguments unchecked.
 */
using System;

namespace Us.Entity
{
	/// <summary>
	/// SkyHouseUse 实体类
	/// </summary>
	[Serializable]
	public class SkyHouseUse
	{
		public SkyHouseUse()
		{}
        /// <summary>
        /// The flag is unused. Apart from the two timestamps and iIsDel "0", every field starts as
        /// an empty string.
        /// </summary>
        public SkyHouseUse(bool b)
        {
		iID="";
		sHID="";
		sUserType="";
		sUserID="";
		iBedID="";
		sBState="";
		// dBSDate and dCreateDate each read the clock separately, so when the two reads fall on
		// either side of a second boundary their texts differ by one second.
		dBSDate =System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		// dBEDate starts empty rather than null, so an end-date check must test for the empty
		// string.
		dBEDate="";
		dCreateDate =System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		sCreateBy="";
		dUpdateDate="";
		sUpdateBy="";
		iIsDel="0";
		}
		
		/// <summary>
		/// Stores all thirteen arguments exactly as passed; no date string is parsed or compared,
		/// so an end before a start is kept as given.
		/// </summary>
		public SkyHouseUse(string iID,string sHID,string sUserType,string sUserID,string iBedID,string sBState,string dBSDate,string dBEDate,string dCreateDate,string sCreateBy,string dUpdateDate,string sUpdateBy,string iIsDel)
		{
		this.iID = iID;
		this.sHID = sHID;
		this.sUserType = sUserType;
		this.sUserID = sUserID;
		this.iBedID = iBedID;
		this.sBState = sBState;
		this.dBSDate = dBSDate;
		this.dBEDate = dBEDate;
		this.dCreateDate = dCreateDate;
		this.sCreateBy = sCreateBy;
		this.dUpdateDate = dUpdateDate;
		this.sUpdateBy = sUpdateBy;
		this.iIsDel = iIsDel;
		}
		
		#region Model
		private string _iID;
		private string _sHID;
		private string _sUserType;
		private string _sUserID;
		private string _iBedID;
		private string _sBState;
		private string _dBSDate;
		private string _dBEDate;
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
		public string sUserType
		{
			set{ _sUserType=value;}
			get{return _sUserType;}
		}
		public string sUserID
		{
			set{ _sUserID=value;}
			get{return _sUserID;}
		}
		public string iBedID
		{
			set{ _iBedID=value;}
			get{return _iBedID;}
		}
		public string sBState
		{
			set{ _sBState=value;}
			get{return _sBState;}
		}
		public string dBSDate
		{
			set{ _dBSDate=value;}
			get{return _dBSDate;}
		}
		public string dBEDate
		{
			set{ _dBEDate=value;}
			get{return _dBEDate;}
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
