/*
 * Holds one row as fourteen string properties, each a direct accessor over its own private field,
 * with nothing computed or checked. The Serializable attribute ties field-based serialization to
 * these private field names.
 */
using System;
namespace Us.Entity.Extend
{
	/// <summary>
	/// TB_Auto_TemplateNew:实体类
	/// </summary>
    [Serializable]
    public class TB_Auto_TemplateNew
	{
        public TB_Auto_TemplateNew()
		{}
		#region Model
		private string _iid;
		/// <summary>
		/// iTID is only a string; no template object is linked, and nothing here confirms that a
		/// TB_Auto_Template with that iID exists.
		/// </summary>
		private string _itid;
		private string _stnname;
		private string _stntitle;
		private string _stnsql;
		private string _stndefault;
		private string _stncode;
		private string _stnnote;
		private string _stype;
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
		public string iTID
		{
			set{ _itid=value;}
			get{return _itid;}
		}
		public string sTNName
		{
			set{ _stnname=value;}
			get{return _stnname;}
		}
		public string sTNTitle
		{
			set{ _stntitle=value;}
			get{return _stntitle;}
		}
		/// <summary>
		/// Stored verbatim, with no trimming or escaping applied in this class.
		/// </summary>
		public string sTNSQL
		{
			set{ _stnsql=value;}
			get{return _stnsql;}
		}
		/// <summary>
		/// A null or empty value is kept as it is; no default is substituted here.
		/// </summary>
		public string sTNDefault
		{
			set{ _stndefault=value;}
			get{return _stndefault;}
		}
		public string sTNCode
		{
			set{ _stncode=value;}
			get{return _stncode;}
		}
		public string sTNNote
		{
			set{ _stnnote=value;}
			get{return _stnnote;}
		}
		/// <summary>
		/// Backed by _stype, as in the other TB_Auto classes.
		/// </summary>
		public string sTType
		{
			set{ _stype=value;}
			get{return _stype;}
		}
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
