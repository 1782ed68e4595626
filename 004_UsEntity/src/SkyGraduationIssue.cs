/*
 * Holds one record as nineteen string properties, each a plain get/set over a private field. The
 * parameterless constructor leaves everything null, the bool constructor gives every property a
 * default, and the positional constructor copies nineteen arguments in order. Four date-named
 * pairs of properties, the credit, the limit and the iIsDel flag are all kept as text, so no
 * ordering, numeric range or format is enforced when they are set. Code using this type must parse
 * and validate these values itself and be ready for empty strings or nulls.
 */
using System;
using System.Web;

namespace Us.Entity
{
    public class SkyGraduationIssue//SkyGraduationIssue
	{

        public SkyGraduationIssue()
        {
        }

        /// <summary>
        /// Every property gets a value, so none is null afterwards: empty strings, except the
        /// current time in dCreateDate and "0" in iIsDel.
        /// </summary>
        public SkyGraduationIssue(bool b)
        {
            //构造默认值
            this.iID = "";
            this.sGIName = "";
            this.sSkyTID = "";
            this.sSkyDID = "";
            this.sUserID = "";
            this.sGIRequest = "";
            this.sGIAttachment = "";
            this.sGIInfo = "";
            // sGICredit and iGILimit both start as empty strings rather than "0", so numeric
            // parsing must handle the empty case.
            this.sGICredit = "";
            this.iGILimit = "";
            // The four start and end properties all start empty; no date is filled in by default.
            this.sGICStartDate = "";
            this.sGICEndDate = "";
            this.sGISStartDate = "";
            this.sGISEndDate = "";
            // The time is read once when the object is built and formatted with a 24-hour clock,
            // for example 8:15:42 PM as 20:15:42, always 19 characters.
            this.dCreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;
            this.sCreateBy = "";
            this.dUpdateDate = "";
            this.sUpdateBy = "";
            // iIsDel starts as the text "0".
            this.iIsDel = "0";
        }

        /// <summary>
        /// Nineteen string parameters are copied in order without checks, so swapped arguments,
        /// such as the two start dates, compile and are stored in the wrong properties.
        /// </summary>
        public SkyGraduationIssue(string iID, string sGIName, string sSkyTID, string sSkyDID, string sUserID, string sGIRequest, string sGIAttachment, string sGIInfo, string sGICredit, string iGILimit, string sGICStartDate, string sGICEndDate, string sGISStartDate, string sGISEndDate, string dCreateDate, string sCreateBy, string dUpdateDate, string sUpdateBy, string iIsDel)
        {
            this.iID = iID;
            this.sGIName = sGIName;
            this.sSkyTID = sSkyTID;
            this.sSkyDID = sSkyDID;
            this.sUserID = sUserID;
            this.sGIRequest = sGIRequest;
            this.sGIAttachment = sGIAttachment;
            this.sGIInfo = sGIInfo;
            this.sGICredit = sGICredit;
            this.iGILimit = iGILimit;
            this.sGICStartDate = sGICStartDate;
            this.sGICEndDate = sGICEndDate;
            this.sGISStartDate = sGISStartDate;
            this.sGISEndDate = sGISEndDate;
            this.dCreateDate = dCreateDate;
            this.sCreateBy = sCreateBy;
            this.dUpdateDate = dUpdateDate;
            this.sUpdateBy = sUpdateBy;
            this.iIsDel = iIsDel;
        }


        #region Model

        /// <summary>
        /// iID
        /// </summary>		
        private string _iid;
        public string iID
        {
            get { return _iid; }
            set { _iid = value; }
        }
        /// <summary>
        /// sGIName
        /// </summary>		
        private string _sginame;
        public string sGIName
        {
            get { return _sginame; }
            set { _sginame = value; }
        }
        /// <summary>
        /// sSkyTID
        /// </summary>		
        private string _sskytid;
        public string sSkyTID
        {
            get { return _sskytid; }
            set { _sskytid = value; }
        }
        /// <summary>
        /// sSkyDID
        /// </summary>		
        private string _sskydid;
        public string sSkyDID
        {
            get { return _sskydid; }
            set { _sskydid = value; }
        }
        /// <summary>
        /// sUserID
        /// </summary>		
        private string _suserid;
        public string sUserID
        {
            get { return _suserid; }
            set { _suserid = value; }
        }
        /// <summary>
        /// sGIRequest
        /// </summary>		
        private string _sgirequest;
        public string sGIRequest
        {
            get { return _sgirequest; }
            set { _sgirequest = value; }
        }
        /// <summary>
        /// sGIAttachment
        /// </summary>		
        private string _sgiattachment;
        public string sGIAttachment
        {
            get { return _sgiattachment; }
            set { _sgiattachment = value; }
        }
        /// <summary>
        /// sGIInfo
        /// </summary>		
        private string _sgiinfo;
        public string sGIInfo
        {
            get { return _sgiinfo; }
            set { _sgiinfo = value; }
        }
        /// <summary>
        /// sGICredit
        /// </summary>		
        private string _sgicredit;
        public string sGICredit
        {
            get { return _sgicredit; }
            set { _sgicredit = value; }
        }
        /// <summary>
        /// iGILimit
        /// </summary>		
        private string _igilimit;
        /// <summary>
        /// Held as text, so no upper or lower bound is checked and an empty or non-numeric value
        /// can be stored.
        /// </summary>
        public string iGILimit
        {
            get { return _igilimit; }
            set { _igilimit = value; }
        }
        /// <summary>
        /// sGICStartDate
        /// </summary>		
        private string _sgicstartdate;
        /// <summary>
        /// Nothing here requires this value to come before sGICEndDate, nor sGISStartDate to come
        /// before sGISEndDate; each setter stores its string on its own.
        /// </summary>
        public string sGICStartDate
        {
            get { return _sgicstartdate; }
            set { _sgicstartdate = value; }
        }
        /// <summary>
        /// sGICEndDate
        /// </summary>		
        private string _sgicenddate;
        public string sGICEndDate
        {
            get { return _sgicenddate; }
            set { _sgicenddate = value; }
        }
        /// <summary>
        /// sGISStartDate
        /// </summary>		
        private string _sgisstartdate;
        public string sGISStartDate
        {
            get { return _sgisstartdate; }
            set { _sgisstartdate = value; }
        }
        /// <summary>
        /// sGISEndDate
        /// </summary>		
        private string _sgisenddate;
        public string sGISEndDate
        {
            get { return _sgisenddate; }
            set { _sgisenddate = value; }
        }
        /// <summary>
        /// dCreateDate
        /// </summary>		
        private string _dcreatedate;
        public string dCreateDate
        {
            get { return _dcreatedate; }
            // Accepts any string; only the bool constructor writes the yyyy-MM-dd HH:mm:ss form.
            set { _dcreatedate = value; }
        }
        /// <summary>
        /// sCreateBy
        /// </summary>		
        private string _screateby;
        public string sCreateBy
        {
            get { return _screateby; }
            set { _screateby = value; }
        }
        /// <summary>
        /// dUpdateDate
        /// </summary>		
        private string _dupdatedate;
        public string dUpdateDate
        {
            get { return _dupdatedate; }
            set { _dupdatedate = value; }
        }
        /// <summary>
        /// sUpdateBy
        /// </summary>		
        private string _supdateby;
        public string sUpdateBy
        {
            get { return _supdateby; }
            set { _supdateby = value; }
        }
        /// <summary>
        /// iIsDel
        /// </summary>		
        private string _iisdel;
        public string iIsDel
        {
            get { return _iisdel; }
            // The flag is stored as a string and compared as text by any code that reads it.
            set { _iisdel = value; }
        }
        #endregion Model

    }
}
