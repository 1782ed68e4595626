/*
 * A record of twelve string properties, each a pass-through getter and setter over a private
 * field, so values are null until set and are kept exactly as given. sPEvalID is stored as a bare
 * string: the class holds no evaluation object and checks no link to one.
 */
namespace Us.Entity.wx
{
    public class TB_InnovatePack
    {
        #region Model
        private string _iid;
        /// <summary>
        /// Field declaration order has no effect on behaviour; _spackinfo simply backs sPackInfo.
        /// </summary>
        private string _spackinfo;
        private string _spackid;
        private string _spackname;
        private string _ishowid;
        private string _spstate;
        private string _spevalid;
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
        /// <summary>
        /// 创新包说明
        /// </summary>
        public string sPackInfo
        {
            set { _spackinfo = value; }
            get { return _spackinfo; }
        }
        /// <summary>
        /// 创新包编号
        /// </summary>
        public string sPackID
        {
            set { _spackid = value; }
            get { return _spackid; }
        }
        /// <summary>
        /// 创新包名称
        /// </summary>
        public string sPackName
        {
            set { _spackname = value; }
            get { return _spackname; }
        }
        /// <summary>
        /// 显示编号
        /// </summary>
        public string iShowID
        {
            // iShowID is text, and sorting it as a string puts "10" before "2".
            set { _ishowid = value; }
            get { return _ishowid; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public string sPState
        {
            // sPState accepts any string, including null, and no allowed states are listed in
            // code.
            set { _spstate = value; }
            get { return _spstate; }
        }
        /// <summary>
        /// 评价编号
        /// </summary>
        public string sPEvalID
        {
            set { _spevalid = value; }
            get { return _spevalid; }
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
        /// sIsDel is a string like the rest, and this class sets no default value for it.
        /// </summary>
        public string sIsDel
        {
            set { _sisdel = value; }
            get { return _sisdel; }
        }
        #endregion Model

    }
}
