/*
 * Carries one configuration row as twenty-three string properties, each a plain accessor over its
 * own private field. The SQL, URL, colour, font and chart fields are only stored here; no code in
 * this class runs, parses or formats them. The Serializable attribute makes the private field
 * names part of the persisted shape for field-based serializers.
 */
using System;
namespace Us.Entity.Extend
{
	/// <summary>
	/// TB_Auto_Configuration:实体类
	/// </summary>
    [Serializable]
    public class TB_Auto_Configuration
	{
        public TB_Auto_Configuration()
		{}
		#region Model
		/// <summary>
		/// All fields default to null, so an instance read straight after construction has every
		/// property null.
		/// </summary>
		private string _iid;
		private string _scname;
		private string _scsname;
		private string _itid;
		private string _ibid;
		private string _sbsql;
		private string _sbcolumnname;
		private string _sblinkurl;
		private string _sbcolor;
		private string _sburladd;
		private string _sburldel;
		private string _sbconfigfont;
		private string _sbchartname;
		private string _sbchartcvalue;
		private string _sbchartsvalue;
		private string _ibcharttype;
		private string _dcreatedate;
		private string _screateby;
		private string _dupdatedate;
		private string _supdateby;
		private string _istatus;
		private string _sbdelsql;
		private string _sbdeltooltip;
		public string iID
		{
			set{ _iid=value;}
			get{return _iid;}
		}
		public string sCName
		{
			set{ _scname=value;}
			get{return _scname;}
		}
		public string sCSName
		{
			set{ _scsname=value;}
			get{return _scsname;}
		}
		/// <summary>
		/// iTID and iBID are plain strings; no object reference is held, and nothing here checks
		/// that they match another record's iID.
		/// </summary>
		public string iTID
		{
			set{ _itid=value;}
			get{return _itid;}
		}
		public string iBID
		{
			set{ _ibid=value;}
			get{return _ibid;}
		}
		/// <summary>
		/// Returned exactly as set; no trimming or escaping is applied in this class.
		/// </summary>
		public string sBSQL
		{
			set{ _sbsql=value;}
			get{return _sbsql;}
		}
		public string sBColumnName
		{
			set{ _sbcolumnname=value;}
			get{return _sbcolumnname;}
		}
		public string sBLinkURL
		{
			set{ _sblinkurl=value;}
			get{return _sblinkurl;}
		}
		public string sBColor
		{
			set{ _sbcolor=value;}
			get{return _sbcolor;}
		}
		public string sBURLAdd
		{
			set{ _sburladd=value;}
			get{return _sburladd;}
		}
		public string sBURLDel
		{
			set{ _sburldel=value;}
			get{return _sburldel;}
		}
		public string sBConfigFont
		{
			set{ _sbconfigfont=value;}
			get{return _sbconfigfont;}
		}
		public string sBChartName
		{
			set{ _sbchartname=value;}
			get{return _sbchartname;}
		}
		public string sBChartCValue
		{
			set{ _sbchartcvalue=value;}
			get{return _sbchartcvalue;}
		}
		public string sBChartSValue
		{
			set{ _sbchartsvalue=value;}
			get{return _sbchartsvalue;}
		}
		/// <summary>
		/// Kept as text, so comparing chart types by string means "2" and "02" count as different
		/// values.
		/// </summary>
		public string iBChartType
		{
			set{ _ibcharttype=value;}
			get{return _ibcharttype;}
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
		/// <summary>
		/// Stored separately from sBSQL; setting one never changes the other.
		/// </summary>
		public string sBDelSQL
		{
			set{ _sbdelsql=value;}
			get{return _sbdelsql;}
		}
		public string sBDelToolTip
		{
			set{ _sbdeltooltip=value;}
			get{return _sbdeltooltip;}
		}
		#endregion Model

	}
}
