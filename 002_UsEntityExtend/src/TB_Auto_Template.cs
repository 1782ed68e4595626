/*
 * Holds one template record as fourteen string properties over private fields, with no validation
 * or derived values. Because the class is Serializable, its private field names define what
 * field-based serializers write and read.
 */
using System;
namespace Us.Entity.Extend
{
	/// <summary>
	/// TB_Auto_Template:实体类
	/// </summary>
    [Serializable]
    public class TB_Auto_Template
	{
        /// <summary>
        /// Leaves every field null; callers assign properties afterwards.
        /// </summary>
        public TB_Auto_Template()
		{}
		#region Model
		private string _iid;
		private string _stname;
		private string _stpath;
		/// <summary>
		/// sTLType and sTType are independent strings, and sTType is backed by _stype.
		/// </summary>
		private string _stltype;
		private string _stype;
		private string _stuser;
		private string _stnote;
		private string _stother;
		/// <summary>
		/// Text despite the prefix: compared as strings, "10" sorts before "9", so parse it before
		/// ordering by it.
		/// </summary>
		private string _itnumber;
		private string _dcreatedate;
		private string _screateby;
		private string _dupdatedate;
		private string _supdateby;
		private string _istatus;
		public string iID
		{
			set{ _iid=value;}
			get{return _iid;}
		}
		public string sTName
		{
			set{ _stname=value;}
			get{return _stname;}
		}
		public string sTPath
		{
			set{ _stpath=value;}
			get{return _stpath;}
		}
		public string sTLType
		{
			set{ _stltype=value;}
			get{return _stltype;}
		}
		public string sTType
		{
			set{ _stype=value;}
			get{return _stype;}
		}
		public string sTUser
		{
			set{ _stuser=value;}
			get{return _stuser;}
		}
		public string sTNote
		{
			set{ _stnote=value;}
			get{return _stnote;}
		}
		public string sTOther
		{
			set{ _stother=value;}
			get{return _stother;}
		}
		public string iTNumber
		{
			set{ _itnumber=value;}
			get{return _itnumber;}
		}
		/// <summary>
		/// No date format is enforced; any text, including empty text, is kept as given.
		/// </summary>
		public string dCreateDate
		{
			set{ _dcreatedate=value;}
			get{return _dcreatedate;}
		}
		public string sCreateBy
		{
			set{ _screateby=value;}
			get{return _screateby;}
		}
		public string dUpdateDate
		{
			set{ _dupdatedate=value;}
			get{return _dupdatedate;}
		}
		public string sUpdateBy
		{
			set{ _supdateby=value;}
			get{return _supdateby;}
		}
		public string iStatus
		{
			set{ _istatus=value;}
			get{return _istatus;}
		}
		#endregion Model

	}
}
