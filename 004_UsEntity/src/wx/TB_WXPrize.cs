/*
 * A record of twenty-four string properties, each a pass-through getter and setter over its own
 * private field, so values are null until set and are never parsed or checked. Counts, amounts,
 * the chance value, the start and end text and the serial-number range are all strings. Any draw
 * or payout logic built on them must parse each value and decide how to treat empty or malformed
 * ones.
 */
namespace Us.Entity.wx
{ 
    public class TB_WXPrize 
    {
        #region Model
        private string _iid;
        private string _spkey;
        private string _spname;
        private string _spstart;
        private string _spend;
        private string _spintro;
        private string _spinfo;
        /// <summary>
        /// The three iPNumber and three iPMoney properties use matching suffixes 1 to 3 and are
        /// separate properties, not arrays, so code that handles them has to name each one.
        /// </summary>
        private string _ipnumber1;
        private string _ipnumber2;
        private string _ipnumber3;
        private string _ipmoney1;
        private string _ipmoney2;
        private string _ipmoney3;
        /// <summary>
        /// iPCount is not checked against iPNumber1 to iPNumber3 or against their sum.
        /// </summary>
        private string _ipcount;
        /// <summary>
        /// sPStartSN and sPEndSN are text, and nothing ensures the start comes before the end.
        /// Comparing them as strings matches numeric order only when both have the same length,
        /// since "9" sorts after "10".
        /// </summary>
        private string _sPStartSN;
        private string _sPEndSN;
        private string _spPic1;
        private string _spPic2;
        private string _dCreateDate;
        private string _sCreateBy;
        private string _dUpdateDate;
        private string _sUpdateBy;
        private string _sIsDel;
        /// <summary>
        /// _iPChance is declared last but backs iPChance just like the others do, because
        /// declaration order has no effect.
        /// </summary>
        private string _iPChance;

        public string iID
        {
            set { _iid = value; }
            get { return _iid; }
        }
        public string sPKey
        {
            set { _spkey = value; }
            get { return _spkey; }
        }
        public string sPName
        {
            set { _spname = value; }
            get { return _spname; }
        }
        /// <summary>
        /// sPStart and sPEnd are never compared, so an end before the start is stored as given.
        /// </summary>
        public string sPStart
        {
            set { _spstart = value; }
            get { return _spstart; }
        }
        public string sPEnd
        {
            set { _spend = value; }
            get { return _spend; }
        }
        public string sPIntro
        {
            set { _spintro = value; }
            get { return _spintro; }
        }
        public string sPInfo
        {
            set { _spinfo = value; }
            get { return _spinfo; }
        }
        public string iPNumber1
        {
            set { _ipnumber1 = value; }
            get { return _ipnumber1; }
        }
        public string iPNumber2
        {
            set { _ipnumber2 = value; }
            get { return _ipnumber2; }
        }
        public string iPNumber3
        {
            set { _ipnumber3 = value; }
            get { return _ipnumber3; }
        }
        public string iPMoney1
        {
            set { _ipmoney1 = value; }
            get { return _ipmoney1; }
        }
        public string iPMoney2
        {
            set { _ipmoney2 = value; }
            get { return _ipmoney2; }
        }
        public string iPMoney3
        {
            set { _ipmoney3 = value; }
            get { return _ipmoney3; }
        }
        public string iPCount
        {
            set { _ipcount = value; }
            get { return _ipcount; }
        }
        /// <summary>
        /// 红包序列号起始
        /// </summary>
        public string sPStartSN
        {
            set { _sPStartSN = value; }
            get { return _sPStartSN; }
        }
        /// <summary>
        /// 红包序列号截至
        /// </summary>
        public string sPEndSN
        {
            set { _sPEndSN = value; }
            get { return _sPEndSN; }
        }
        /// <summary>
        /// sPPic1 and sPPic2 are stored as given, with no check on content or format.
        /// </summary>
        public string sPPic1
        {
            set { _spPic1 = value; }
            get { return _spPic1; }
        }
        public string sPPic2
        {
            set { _spPic2 = value; }
            get { return _spPic2; }
        }
        public string dCreateDate
        {
            set { _dCreateDate = value; }
            get { return _dCreateDate; }
        }
        public string sCreateBy
        {
            set { _sCreateBy = value; }
            get { return _sCreateBy; }
        }
        public string dUpdateDate
        {
            set { _dUpdateDate = value; }
            get { return _dUpdateDate; }
        }
        public string sUpdateBy
        {
            set { _sUpdateBy = value; }
            get { return _sUpdateBy; }
        }
        public string sIsDel
        {
            set { _sIsDel = value; }
            get { return _sIsDel; }
        }
        public string iPChance
        {
            set { _iPChance = value; }
            get { return _iPChance; }
        }
        #endregion Model

    }
}
