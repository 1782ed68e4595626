/*
 * Serializable record of fifteen string properties describing an entry with sCName, contact,
 * address, URL, email, info and type fields, plus creation, update and iIsDel fields. The
 * parameterless constructor leaves all of them null. The bool constructor sets empty strings, a
 * local timestamp and iIsDel "0", and the fourteen-argument constructor copies values. sCSType is
 * a separate auto-property that no constructor assigns.
 */
using System;

namespace Us.Entity
{
    /// <summary>
    /// SkyJobCompany 实体类
    /// </summary>
    [Serializable]
	public class SkyJobCompany
	{
        public SkyJobCompany()
		{}
        /// <summary>
        /// The bool's value is ignored. sCSType is not set here, so it stays null while the other
        /// fields become empty strings.
        /// </summary>
        public SkyJobCompany(bool b)
		{

            this.iID = "";

            this.sCName = "";

            this.sCUser = "";

            this.sCTel = "";

            this.sCAddr = "";

            this.sCURL = "";

            this.sCEmail = "";

            this.sCInfo = "";

            this.sCompanyType = "";

            // Local time in the yyyy-MM-dd HH:mm:ss pattern, with a 24-hour hour.
            this.dCreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            this.sCreateBy = "";

            this.dUpdateDate="";

            this.sUpdateBy="";

            this.iIsDel="0";

		}

        /// <summary>
        /// sCompanyType comes ninth, between sCInfo and dCreateDate. Because every parameter is a
        /// string, callers must follow this order exactly. sCSType has no parameter and stays null.
        /// </summary>
        public SkyJobCompany(string iID, string sCName, string sCUser, string sCTel, string sCAddr, string sCURL, string sCEmail, string sCInfo,string sCompanyType, string dCreateDate, string sCreateBy, string dUpdateDate, string sUpdateBy, string iIsDel)
		{
		this.iID = iID;
		this.sCName = sCName;
		this.sCUser = sCUser;
		this.sCTel = sCTel;
		this.sCAddr = sCAddr;
		this.sCURL = sCURL;
		this.sCEmail = sCEmail;
		this.sCInfo = sCInfo;
        this.sCompanyType = sCompanyType;
		this.dCreateDate = dCreateDate;
		this.sCreateBy = sCreateBy;
		this.dUpdateDate = dUpdateDate;
		this.sUpdateBy = sUpdateBy;
		this.iIsDel = iIsDel;
		}

		#region Model
		private string _iID;
		private string _sCName;
		private string _sCUser;
		private string _sCTel;
		private string _sCAddr;
		private string _sCURL;
		private string _sCEmail;
		private string _sCInfo;
        /// <summary>
        /// Backing field for sCompanyType; like the others it is only read and written through its
        /// property.
        /// </summary>
        private string _sCompanyType;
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

        public string sCName
		{
			set{ _sCName=value;}
			get{return _sCName;}
		}
		

        public string sCUser
		{
			set{ _sCUser=value;}
			get{return _sCUser;}
		}
		

        public string sCTel
		{
			set{ _sCTel=value;}
			get{return _sCTel;}
		}
		

        public string sCAddr
		{
			set{ _sCAddr=value;}
			get{return _sCAddr;}
		}
		

        public string sCURL
		{
			set{ _sCURL=value;}
			get{return _sCURL;}
		}
		

        public string sCEmail
		{
			set{ _sCEmail=value;}
			get{return _sCEmail;}
		}
		

        public string sCInfo
		{
			set{ _sCInfo=value;}
			get{return _sCInfo;}
		}

        /// <summary>
        /// Plain pass-through property; any string, including null, is accepted.
        /// </summary>
        public string sCompanyType
        {
            set { _sCompanyType = value; }
            get { return _sCompanyType; }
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
        /// <summary>
        /// 单位状态
        /// </summary>
        public string sCSType { get; set; }
		#endregion Model


	}
}
