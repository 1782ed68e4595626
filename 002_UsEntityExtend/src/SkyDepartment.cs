/*
 * Holds one department record as ten string properties, each a direct get/set over its own private
 * field with no checks or conversions. Nothing is computed or shared between properties, so an
 * object can be filled in any order and read back unchanged.
 */
namespace Us.Entity.Extend
{
    /// <summary>
    ///sky_department
    ///</summary>
    public class SkyDepartment
    {
        /// <summary>
        /// Sets nothing, so every property reads null until a caller assigns it, because each
        /// backing field starts as null.
        /// </summary>
        public SkyDepartment()
        { }
        #region Model
        private string _iid = null;
        private string _sskydid = null;
        private string _sskydname = null;
        private string _iskyschoolyearid = null;
        private string _sskydtype = null;
        private string _sdleader = null;
        private string _smcode = null;
        private string _ishowid = null;
        private string _dcreatedate = null;
        private string _sip = null;
        public string iID
        {
            set { _iid = value; }
            get { return _iid; }
        }
        public string sSkyDID
        {
            set { _sskydid = value; }
            get { return _sskydid; }
        }
        public string sSkyDName
        {
            set { _sskydname = value; }
            get { return _sskydname; }
        }
        public string iSkySchoolYearID
        {
            set { _iskyschoolyearid = value; }
            get { return _iskyschoolyearid; }
        }
        public string sSkyDType
        {
            set { _sskydtype = value; }
            get { return _sskydtype; }
        }
        public string sDLeader
        {
            set { _sdleader = value; }
            get { return _sdleader; }
        }
        public string sMCode
        {
            set { _smcode = value; }
            get { return _smcode; }
        }
        /// <summary>
        /// Stored as text despite the prefix, so sorting on it compares characters: "10" orders
        /// before "9", and callers must parse it to get numeric order.
        /// </summary>
        public string iShowID
        {
            set { _ishowid = value; }
            get { return _ishowid; }
        }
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
        #endregion Model
    }
}
