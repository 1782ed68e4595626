/*
 * A record of eighteen string properties, each written out with an explicit getter and setter over
 * its own private field. The accessors only store and return, so the values behave exactly like
 * auto-properties: null until set, with no trimming and no checks. The three start and end pairs
 * are separate strings, and no rule ties one of them to another.
 */
namespace Us.Entity.wx
{
    public class TB_Date
    {
        #region Model
        /// <summary>
        /// Each private field backs the public property with the same name in lower case, and
        /// nothing else touches it.
        /// </summary>
        private string _iid;
        private string _sdateid;
        private string _sdatename;
        private string _sdatemain;
        private string _sdstate;
        private string _sdrunstate;
        private string _sdstart;
        private string _sdend;
        private string _sdselfstart;
        private string _sdselfend;
        private string _sdplanstart;
        private string _sdplanend;
        private string _sdateinfo;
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
        /// 属性编号
        /// </summary>
        public string sDateID
        {
            set { _sdateid = value; }
            get { return _sdateid; }
        }
        /// <summary>
        /// 属性名称
        /// </summary>
        public string sDateName
        {
            set { _sdatename = value; }
            get { return _sdatename; }
        }
        /// <summary>
        /// 属性指示
        /// </summary>
        public string sDateMain
        {
            set { _sdatemain = value; }
            get { return _sdatemain; }
        }
        /// <summary>
        /// 属性类型0学年，1学期，2学月，3学周
        /// </summary>
        public string sDState
        {
            // The comment lists codes 0 to 3, but the setter accepts any string, so "4", "" or
            // null are stored without complaint.
            set { _sdstate = value; }
            get { return _sdstate; }
        }
        /// <summary>
        /// 是否进行中
        /// </summary>
        public string sDRunState
        {
            // sDRunState is text too, and no code here keeps it consistent with sDStart, sDEnd or
            // the current time.
            set { _sdrunstate = value; }
            get { return _sdrunstate; }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string sDStart
        {
            // sDStart is never compared with sDEnd, so an end earlier than the start is kept as
            // given.
            set { _sdstart = value; }
            get { return _sdstart; }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string sDEnd
        {
            set { _sdend = value; }
            get { return _sdend; }
        }
        /// <summary>
        /// 自评开始时间
        /// </summary>
        public string sDSelfStart
        {
            // The self window is not checked against sDStart and sDEnd either.
            set { _sdselfstart = value; }
            get { return _sdselfstart; }
        }
        /// <summary>
        /// 自评结束时间
        /// </summary>
        public string sDSelfEnd
        {
            set { _sdselfend = value; }
            get { return _sdselfend; }
        }
        /// <summary>
        /// 规划开始时间
        /// </summary>
        public string sDPlanStart
        {
            // Likewise, the plan window has no bounds check.
            set { _sdplanstart = value; }
            get { return _sdplanstart; }
        }
        /// <summary>
        /// 规划结束时间
        /// </summary>
        public string sDPlanEnd
        {
            set { _sdplanend = value; }
            get { return _sdplanend; }
        }
        /// <summary>
        /// 属性说明
        /// </summary>
        public string sDateInfo
        {
            set { _sdateinfo = value; }
            get { return _sdateinfo; }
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
        /// Here the delete marker is named sIsDel with an s prefix, while the work classes use
        /// iIsDel; both are strings.
        /// </summary>
        public string sIsDel
        {
            set { _sisdel = value; }
            get { return _sisdel; }
        }
        #endregion Model
    }
}
