/*
 * Serializable record of sixteen string fields tying an sUserID to an iWID. It holds type, name,
 * note, address, sWState, sWScore, sWFeedback and sTeacherID, plus creation, update and iIsDel
 * fields. The parameterless constructor leaves all fields null. The bool constructor sets empty
 * strings, a local timestamp and iIsDel "0", and the full constructor copies its arguments
 * unchecked. Properties store and return values directly.
 */
using System;

namespace Us.Entity
{
	/// <summary>
	/// SkyWorkSubmit 实体类
	/// </summary>
	[Serializable]
	public class SkyWorkSubmit
	{
		public SkyWorkSubmit()
		{}
        /// <summary>
        /// The flag is not read. The new object has empty strings everywhere except dCreateDate and
        /// iIsDel.
        /// </summary>
        public SkyWorkSubmit(bool b)
		{
		iID="";
		iWID="";
		sUserID="";
		sWType="";
		sWTName="";
		sWTNote="";
		sWTAddr="";
		sWState="";
		// sWScore is text; its empty default is not a number, so callers must handle it before any
		// arithmetic or comparison.
		sWScore="";
		sWFeedback="";
		sTeacherID="";
		// Local time in the yyyy-MM-dd HH:mm:ss pattern, 24-hour clock.
		dCreateDate =System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		sCreateBy="";
		dUpdateDate="";
		sUpdateBy="";
		iIsDel="0";
		}
		
		/// <summary>
		/// Sixteen string parameters stored in declaration order with no parsing or range checks,
		/// so sWScore may hold any text.
		/// </summary>
		public SkyWorkSubmit(string iID,string iWID,string sUserID,string sWType,string sWTName,string sWTNote,string sWTAddr,string sWState,string sWScore,string sWFeedback,string sTeacherID,string dCreateDate,string sCreateBy,string dUpdateDate,string sUpdateBy,string iIsDel)
		{
		this.iID = iID;
		this.iWID = iWID;
		this.sUserID = sUserID;
		this.sWType = sWType;
		this.sWTName = sWTName;
		this.sWTNote = sWTNote;
		this.sWTAddr = sWTAddr;
		this.sWState = sWState;
		this.sWScore = sWScore;
		this.sWFeedback = sWFeedback;
		this.sTeacherID = sTeacherID;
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
		private string _sWType;
		private string _sWTName;
		private string _sWTNote;
		private string _sWTAddr;
		private string _sWState;
		private string _sWScore;
		private string _sWFeedback;
		private string _sTeacherID;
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
		/// iWID links this record to a work item by string value only; nothing here checks that the
		/// item exists.
		/// </summary>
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
		public string sWType
		{
			set{ _sWType=value;}
			get{return _sWType;}
		}
		public string sWTName
		{
			set{ _sWTName=value;}
			get{return _sWTName;}
		}
		public string sWTNote
		{
			set{ _sWTNote=value;}
			get{return _sWTNote;}
		}
		public string sWTAddr
		{
			set{ _sWTAddr=value;}
			get{return _sWTAddr;}
		}
		public string sWState
		{
			set{ _sWState=value;}
			get{return _sWState;}
		}
		public string sWScore
		{
			set{ _sWScore=value;}
			get{return _sWScore;}
		}
		public string sWFeedback
		{
			set{ _sWFeedback=value;}
			get{return _sWFeedback;}
		}
		public string sTeacherID
		{
			set{ _sTeacherID=value;}
			get{return _sTeacherID;}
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
