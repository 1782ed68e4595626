/*
 * Holds one user record as fourteen string properties, each reading and writing its own private
 * field directly. No value is validated, trimmed or converted, so whatever the caller stores,
 * including null or empty text, is returned as is. Unlike the TB_Auto classes, this type carries
 * no Serializable attribute.
 */
namespace Us.Entity.Extend
{
    /// <summary>
    ///sky_user
    ///</summary>
    public class SkyUser
    {
        /// <summary>
        /// An instance starts with every field null, matching the explicit null initialisers below.
        /// </summary>
        public SkyUser()
        { }
        #region Model
        private string _iid = null;
        private string _suserid = null;
        private string _susername = null;
        private string _suserpwd = null;
        private string _sroleid = null;
        private string _susex = null;
        private string _sutel = null;
        private string _suaddr = null;
        private string _suinfo = null;
        private string _dcreatedate = null;
        private string _sip = null;
        private string _sskydid = null;
        private string _sustate2013 = null;
        private string _suseremail = null;
        public string iID
        {
            set { _iid = value; }
            get { return _iid; }
        }
        public string sUserID
        {
            set { _suserid = value; }
            get { return _suserid; }
        }
        public string sUserName
        {
            set { _susername = value; }
            get { return _susername; }
        }
        /// <summary>
        /// Kept as the exact string passed in; this class applies no transformation to it.
        /// </summary>
        public string sUserPwd
        {
            set { _suserpwd = value; }
            get { return _suserpwd; }
        }
        public string sRoleID
        {
            set { _sroleid = value; }
            get { return _sroleid; }
        }
        public string sUSex
        {
            set { _susex = value; }
            get { return _susex; }
        }
        public string sUTel
        {
            set { _sutel = value; }
            get { return _sutel; }
        }
        public string sUAddr
        {
            set { _suaddr = value; }
            get { return _suaddr; }
        }
        public string sUInfo
        {
            set { _suinfo = value; }
            get { return _suinfo; }
        }
        /// <summary>
        /// Any text is accepted here with no date format enforced, so readers must parse it
        /// themselves.
        /// </summary>
        public string dCreateDate
        {
            set { _dcreatedate = value; }
            get { return _dcreatedate; }
        }
        public string sIP
        {
            set { _sip = value; }
            get { return _sip; }
        }
        /// <summary>
        /// Shares its name with SkyDepartment.sSkyDID, but no reference to a department object is
        /// kept, and nothing here checks that the value matches one.
        /// </summary>
        public string sSkyDID
        {
            set { _sskydid = value; }
            get { return _sskydid; }
        }
        public string sUState2013
        {
            set { _sustate2013 = value; }
            get { return _sustate2013; }
        }
        public string sUserEmail
        {
            set { _suseremail = value; }
            get { return _suseremail; }
        }
        #endregion Model
    }
}
