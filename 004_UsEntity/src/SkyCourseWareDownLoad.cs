/*
 * Serializable string-only record that pairs sUserType and sUserID with an sCWID value, plus
 * creation, update and iIsDel fields. The parameterless constructor leaves every field null. The
 * bool constructor fills empty strings, a local timestamp and iIsDel "0", and the nine-argument
 * constructor copies its values unchecked.
 */
using System;

namespace Us.Entity
{
	/// <summary>
	/// SkyCourseWareDownLoad 实体类
	/// </summary>
	[Serializable]
	public class SkyCourseWareDownLoad
	{
		public SkyCourseWareDownLoad()
		{}
        /// <summary>
        /// Ignores the flag. Only dCreateDate and iIsDel get non-empty values, and dUpdateDate
        /// stays empty until a caller sets it.
        /// </summary>
        public SkyCourseWareDownLoad(bool b)
		{
		iID="";
		sUserType="";
		sUserID="";
		sCWID="";
		dCreateDate =System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		sCreateBy="";
		dUpdateDate="";
		sUpdateBy="";
		iIsDel="0";
		}
		
		/// <summary>
		/// Arguments are matched by position only; all nine are strings, so two swapped arguments
		/// compile and land in the wrong fields.
		/// </summary>
		public SkyCourseWareDownLoad(string iID,string sUserType,string sUserID,string sCWID,string dCreateDate,string sCreateBy,string dUpdateDate,string sUpdateBy,string iIsDel)
		{
		this.iID = iID;
		this.sUserType = sUserType;
		this.sUserID = sUserID;
		this.sCWID = sCWID;
		this.dCreateDate = dCreateDate;
		this.sCreateBy = sCreateBy;
		this.dUpdateDate = dUpdateDate;
		this.sUpdateBy = sUpdateBy;
		this.iIsDel = iIsDel;
		}
		
		#region Model
		private string _iID;
		private string _sUserType;
		private string _sUserID;
		private string _sCWID;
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
		public string sCWID
		{
			set{ _sCWID=value;}
			get{return _sCWID;}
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
