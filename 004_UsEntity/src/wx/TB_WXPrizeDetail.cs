/*
 * A record of fifteen string properties behind pass-through accessors, so each is null until set
 * and is stored unchanged. iPID holds an id as text only, and this class keeps no reference to a
 * TB_WXPrize object.
 */
namespace Us.Entity.wx
{
    public class TB_WXPrizeDetail
    {
        #region Model
        private string _iid;
        private string _ipid;
        private string _spprizetype;
        private string _spsn;
        private string _sopenid;
        private string _spprizestate;
        private string _suseuserid;
        private string _suseDate;
        private string _iusermoney;
        private string _spnote;
        private string _dcreatedate;
        private string _screateby;
        private string _dupdatedate;
        private string _supdateby;
        private string _sisdel;
        public string iID
        {
            set { _iid = value; }
            get { return _iid; }
        }
        public string iPID
        {
            set { _ipid = value; }
            get { return _ipid; }
        }
        public string sPrizeType
        {
            set { _spprizetype = value; }
            get { return _spprizetype; }
        }
        /// <summary>
        /// sPSN is a bare string, and nothing here checks it against the sPStartSN to sPEndSN range
        /// on TB_WXPrize or for duplicates.
        /// </summary>
        public string sPSN
        {
            set { _spsn = value; }
            get { return _spsn; }
        }
        public string sOpenID
        {
            set { _sopenid = value; }
            get { return _sopenid; }
        }
        /// <summary>
        /// sPrizeState accepts any string and no state change is enforced, so a detail can move
        /// from any value to any other.
        /// </summary>
        public string sPrizeState
        {
            set { _spprizestate = value; }
            get { return _spprizestate; }
        }
        public string sUseUserID
        {
            set { _suseuserid = value; }
            get { return _suseuserid; }
        }
        /// <summary>
        /// sUseDate is text with no format rule, unlike the fixed pattern the work classes stamp
        /// into dCreateDate.
        /// </summary>
        public string sUseDate
        {
            set { _suseDate = value; }
            get { return _suseDate; }
        }
        /// <summary>
        /// iUserMoney is text and is not compared with the amounts on TB_WXPrize.
        /// </summary>
        public string iUserMoney
        {
            set { _iusermoney = value; }
            get { return _iusermoney; }
        }
        public string sPNote
        {
            set { _spnote = value; }
            get { return _spnote; }
        }
        public string dCreateDate
        {
            set { _dcreatedate = value; }
            get { return _dcreatedate; }
        }
        public string sCreateBy
        {
            set { _screateby = value; }
            get { return _screateby; }
        }
        public string dUpdateDate
        {
            set { _dupdatedate = value; }
            get { return _dupdatedate; }
        }
        public string sUpdateBy
        {
            set { _supdateby = value; }
            get { return _supdateby; }
        }
        public string sIsDel
        {
            set { _sisdel = value; }
            get { return _sisdel; }
        }
        #endregion Model
    }
}
