/*
 * Describes one box record as eleven string properties over private fields, with no logic beyond
 * storing and returning each value. The Serializable attribute lets .NET's field-based serializers
 * persist an instance. Because those serializers write the private fields by name, renaming a
 * field can stop previously serialized data from loading.
 */
using System;
namespace Us.Entity.Extend
{
    /// <summary>
    /// TB_Auto_Box:实体类
    /// </summary>
    [Serializable]
    public class TB_Auto_Box
    {
        public TB_Auto_Box()
        { }
        #region Model
        /// <summary>
        /// The fields have no initialiser, so each is null by default until its property is set.
        /// </summary>
        private string _iid;
        private string _sbname;
        private string _sbmodel;
        private string _stltype;
        private string _stype;
        private string _sbnote;
        private string _dcreatedate;
        private string _screateby;
        private string _dupdatedate;
        private string _supdateby;
        private string _istatus;
        public string iID
        {
            set { _iid = value; }
            get { return _iid; }
        }
        public string sBName
        {
            set { _sbname = value; }
            get { return _sbname; }
        }
        public string sBModel
        {
            set { _sbmodel = value; }
            get { return _sbmodel; }
        }
        public string sTLType
        {
            set { _stltype = value; }
            get { return _stltype; }
        }
        public string sTType
        {
            // Backed by _stype rather than by a field that matches the property name; keep that
            // pairing when editing.
            set { _stype = value; }
            get { return _stype; }
        }
        public string sBNote
        {
            set { _sbnote = value; }
            get { return _sbnote; }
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
        /// <summary>
        /// Text, not a number, so a check such as iStatus == "1" compares strings exactly, and " 1"
        /// would not match.
        /// </summary>
        public string iStatus
        {
            set { _istatus = value; }
            get { return _istatus; }
        }
        #endregion Model
    }
}
