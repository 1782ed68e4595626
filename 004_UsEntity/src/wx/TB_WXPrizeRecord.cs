/*
 * A record of ten string properties with pass-through getters and setters over private fields, so
 * values are null until set and are kept as given. Its members are a subset of TB_WXPrizeDetail's,
 * sharing names such as iPID, sPrizeType and sOpenID. The two classes are unrelated types, though,
 * so copying between them is done property by property.
 */
namespace Us.Entity.wx
{
    public class TB_WXPrizeRecord
    {
        #region Model
        private string _iid;
        private string _ipid;
        private string _spprizetype;
        private string _sopenid;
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
        /// <summary>
        /// sPrizeType takes any string, and no set of types is defined in code.
        /// </summary>
        public string sPrizeType
        {
            set { _spprizetype = value; }
            get { return _spprizetype; }
        }
        /// <summary>
        /// sOpenID is stored as text, with no check on its length or content.
        /// </summary>
        public string sOpenID
        {
            set { _sopenid = value; }
            get { return _sopenid; }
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
