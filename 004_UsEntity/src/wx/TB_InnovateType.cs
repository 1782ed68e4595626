/*
 * A record of thirteen string properties over private fields with pass-through accessors, so
 * nothing is computed, defaulted or validated. sParentID holds another type's id as text only, and
 * fITypePercent holds a share as text. Whoever builds a tree or totals the percentages therefore
 * has to parse these values and handle missing or bad ones.
 */
namespace Us.Entity.wx
{
    public class TB_InnovateType
    {
        #region Model
        private string _iid;
        private string _sitypeid;
        private string _sitypename;
        private string _sitypeinfo;
        private string _fitypepercent;
        private string _ishowid;
        private string _sparentid;
        private string _sitypestate;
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
        /// 创新类型编号
        /// </summary>
        public string sITypeID
        {
            set { _sitypeid = value; }
            get { return _sitypeid; }
        }
        /// <summary>
        /// 创新类型名称
        /// </summary>
        public string sITypeName
        {
            set { _sitypename = value; }
            get { return _sitypename; }
        }
        /// <summary>
        /// 创新类型说明
        /// </summary>
        public string sITypeInfo
        {
            set { _sitypeinfo = value; }
            get { return _sitypeinfo; }
        }
        /// <summary>
        /// 创新类型占评价比
        /// </summary>
        public string fITypePercent
        {
            // fITypePercent is neither parsed nor bounded, so values like "120" or "-5" are
            // stored, and this class does not fix whether a share is written as 0.3 or 30.
            set { _fitypepercent = value; }
            get { return _fitypepercent; }
        }
        /// <summary>
        /// 显示编号
        /// </summary>
        public string iShowID
        {
            // iShowID is text, so string ordering is not numeric order.
            set { _ishowid = value; }
            get { return _ishowid; }
        }
        /// <summary>
        /// 父类编号
        /// </summary>
        public string sParentID
        {
            // sParentID is a plain string, so the class cannot detect a parent that does not exist
            // or a type listed as its own parent.
            set { _sparentid = value; }
            get { return _sparentid; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public string sITypeState
        {
            // sITypeState accepts any string, with no fixed set of states.
            set { _sitypestate = value; }
            get { return _sitypestate; }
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
