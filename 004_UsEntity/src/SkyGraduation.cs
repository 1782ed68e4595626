/*
 * Holds one record as nineteen string properties, each a plain get/set over its own private field.
 * The three constructors differ only in the starting state: the parameterless one leaves every
 * field null, the bool one writes defaults, and the positional one copies nineteen arguments in
 * order. Values whose names start with i or d, such as iGScore and dCreateDate, are still strings,
 * and nothing here checks ranges, formats or links between fields. Callers therefore carry all
 * parsing and validation, and must expect empty strings or nulls depending on the constructor
 * used.
 */
using System;
using System.Web;

namespace Us.Entity
{
    public class SkyGraduation//SkyGraduation
	{

        public SkyGraduation()
        {
        }

        /// <summary>
        /// After this constructor no property is null; all are empty strings except dCreateDate,
        /// set to the current local time, and iIsDel, set to "0".
        /// </summary>
        public SkyGraduation(bool b)
        {
            //构造默认值
            this.iID = "";
            // iGIID starts empty, so a record built here is not tied to any other record by that
            // value until a caller sets it.
            this.iGIID = "";
            this.sSkyDID = "";
            this.sSkyPID = "";
            this.sSkyCID = "";
            this.sUserID = "";
            this.sGState = "";
            this.sGReport = "";
            this.sGInformation = "";
            this.sGAttachment = "";
            this.sGInfo = "";
            // iGScore defaults to an empty string, not "0", so code that parses it as a number
            // must handle the empty case.
            this.iGScore = "";
            this.sGGrade = "";
            this.sGComment = "";
            // The timestamp is captured when the object is constructed and formatted with a
            // 24-hour clock, so 4:30:00 PM is written as 16:30:00 in a 19-character string.
            this.dCreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;
            this.sCreateBy = "";
            this.dUpdateDate = "";
            this.sUpdateBy = "";
            // The flag defaults to the text "0".
            this.iIsDel = "0";
        }

        /// <summary>
        /// All nineteen parameters are strings copied in the declared order without checks;
        /// swapping two arguments compiles and stores them in the wrong properties.
        /// </summary>
        public SkyGraduation(string iID, string iGIID, string sSkyDID, string sSkyPID, string sSkyCID, string sUserID, string sGState, string sGReport, string sGInformation, string sGAttachment, string sGInfo, string iGScore, string sGGrade, string sGComment, string dCreateDate, string sCreateBy, string dUpdateDate, string sUpdateBy, string iIsDel)
        {
            this.iID = iID;
            this.iGIID = iGIID;
            this.sSkyDID = sSkyDID;
            this.sSkyPID = sSkyPID;
            this.sSkyCID = sSkyCID;
            this.sUserID = sUserID;
            this.sGState = sGState;
            this.sGReport = sGReport;
            this.sGInformation = sGInformation;
            this.sGAttachment = sGAttachment;
            this.sGInfo = sGInfo;
            this.iGScore = iGScore;
            this.sGGrade = sGGrade;
            this.sGComment = sGComment;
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
        /// iGIID
        /// </summary>		
        private string _igiid;
        /// <summary>
        /// Stored as text; nothing in this class checks that it matches the iID of any other
        /// record.
        /// </summary>
        public string iGIID
        {
            get { return _igiid; }
            set { _igiid = value; }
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
        /// sSkyPID
        /// </summary>		
        private string _sskypid;
        public string sSkyPID
        {
            get { return _sskypid; }
            set { _sskypid = value; }
        }
        /// <summary>
        /// sSkyCID
        /// </summary>		
        private string _sskycid;
        public string sSkyCID
        {
            get { return _sskycid; }
            set { _sskycid = value; }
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
        /// sGState
        /// </summary>		
        private string _sgstate;
        public string sGState
        {
            get { return _sgstate; }
            set { _sgstate = value; }
        }
        /// <summary>
        /// sGReport
        /// </summary>		
        private string _sgreport;
        public string sGReport
        {
            get { return _sgreport; }
            set { _sgreport = value; }
        }
        /// <summary>
        /// sGInformation
        /// </summary>		
        private string _sginformation;
        public string sGInformation
        {
            get { return _sginformation; }
            set { _sginformation = value; }
        }
        /// <summary>
        /// sGAttachment
        /// </summary>		
        private string _sgattachment;
        public string sGAttachment
        {
            get { return _sgattachment; }
            set { _sgattachment = value; }
        }
        /// <summary>
        /// sGInfo
        /// </summary>		
        private string _sginfo;
        public string sGInfo
        {
            get { return _sginfo; }
            set { _sginfo = value; }
        }
        /// <summary>
        /// iGScore
        /// </summary>		
        private string _igscore;
        /// <summary>
        /// Accepts any string, so a non-numeric or empty score can be stored here.
        /// </summary>
        public string iGScore
        {
            get { return _igscore; }
            set { _igscore = value; }
        }
        /// <summary>
        /// sGGrade
        /// </summary>		
        private string _sggrade;
        /// <summary>
        /// sGGrade is set independently of iGScore; nothing here keeps the two consistent.
        /// </summary>
        public string sGGrade
        {
            get { return _sggrade; }
            set { _sggrade = value; }
        }
        /// <summary>
        /// sGComment
        /// </summary>		
        private string _sgcomment;
        public string sGComment
        {
            get { return _sgcomment; }
            set { _sgcomment = value; }
        }
        /// <summary>
        /// dCreateDate
        /// </summary>		
        private string _dcreatedate;
        public string dCreateDate
        {
            get { return _dcreatedate; }
            // Any string is accepted, so the yyyy-MM-dd HH:mm:ss layout holds only when the bool
            // constructor set it.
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
            // Stored as a string, so tests against this flag compare text.
            set { _iisdel = value; }
        }
        #endregion Model

    }
}
