/*
 * A record of twenty-five string properties, each wrapping a private field through a pass-through
 * getter and setter, so every value is null until set and is stored exactly as given. Weights,
 * limits and the evaluation value are all text. No code here parses them, clamps sEValue between
 * fEMinValue and fEMaxValue, or checks the type codes named in the comments. sBigID and sSmallID
 * are kept as plain ids, with no link to other objects.
 */
namespace Us.Entity.wx
{
    public class TB_EvaluationDetail
    {
        #region Model
        private string _iid;
        private string _sevalid;
        private string _sevalname;
        private string _sevalinfo;
        private string _ishowid;
        private string _sevalue;
        private string _setype;
        private string _fepower;
        private string _femaxvalue;
        private string _feminvalue;
        private string _sbigid;
        private string _ssmallid;
        private string _seitype;
        private string _feimax;
        private string _sestate;
        /// <summary>
        /// The field _sposttd backs the sPostID property; the two names are spelled differently, so
        /// search by the property name when tracing its use.
        /// </summary>
        private string _sposttd;
        private string _spostname;
        private string _seppowerstate;
        private string _seppowerinfo;
        private string _seapptype;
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
        /// 评价指标编号
        /// </summary>
        public string sEvalID
        {
            set { _sevalid = value; }
            get { return _sevalid; }
        }
        /// <summary>
        /// 评价指标名称
        /// </summary>
        public string sEvalName
        {
            set { _sevalname = value; }
            get { return _sevalname; }
        }
        /// <summary>
        /// 评价指标说明
        /// </summary>
        public string sEvalInfo
        {
            set { _sevalinfo = value; }
            get { return _sevalinfo; }
        }
        /// <summary>
        /// 显示序号
        /// </summary>
        public string iShowID
        {
            // iShowID is text, so ordering rows by it as a string puts "10" ahead of "2", and a
            // numeric sort needs parsing.
            set { _ishowid = value; }
            get { return _ishowid; }
        }
        /// <summary>
        /// 评价值
        /// </summary>
        public string sEValue
        {
            set { _sevalue = value; }
            get { return _sevalue; }
        }
        /// <summary>
        /// 评价类型:A手动项，B客观项，C互评项，D附加项
        /// </summary>
        public string sEType
        {
            // The setter stores any string, so values outside A to D, lower-case letters and null
            // are all accepted.
            set { _setype = value; }
            get { return _setype; }
        }
        /// <summary>
        /// 校内权重
        /// </summary>
        public string fEPower
        {
            // fEPower is text, so a weight such as "0.3" has to be parsed, and that parsing can
            // depend on the culture's decimal separator.
            set { _fepower = value; }
            get { return _fepower; }
        }
        /// <summary>
        /// 最高限值
        /// </summary>
        public string fEMaxValue
        {
            // Nothing keeps fEMaxValue at or above fEMinValue, so a pair such as a maximum of "5"
            // and a minimum of "8" is stored unchanged.
            set { _femaxvalue = value; }
            get { return _femaxvalue; }
        }
        /// <summary>
        /// 最低限值
        /// </summary>
        public string fEMinValue
        {
            set { _feminvalue = value; }
            get { return _feminvalue; }
        }
        /// <summary>
        /// 大类编号
        /// </summary>
        public string sBigID
        {
            set { _sbigid = value; }
            get { return _sbigid; }
        }
        /// <summary>
        /// 小类编号
        /// </summary>
        public string sSmallID
        {
            set { _ssmallid = value; }
            get { return _ssmallid; }
        }
        /// <summary>
        /// 附加分类型:A强制扣分，B附加分
        /// </summary>
        public string sEIType
        {
            // sEIType and fEIMax stand apart from sEType here, and the class does not require
            // sEType to be D before they are filled.
            set { _seitype = value; }
            get { return _seitype; }
        }
        /// <summary>
        /// 附加分最高限值
        /// </summary>
        public string fEIMax
        {
            set { _feimax = value; }
            get { return _feimax; }
        }
        /// <summary>
        /// 是否显示
        /// </summary>
        public string sEState
        {
            // sEState accepts any text, and there is no conversion to a boolean.
            set { _sestate = value; }
            get { return _sestate; }
        }
        /// <summary>
        /// 对象ID
        /// </summary>
        public string sPostID
        {
            // sPostID and sPostName are independent strings, so nothing keeps the name in step
            // with the id.
            set { _sposttd = value; }
            get { return _sposttd; }
        }
        /// <summary>
        /// 对象类型
        /// </summary>
        public string sPostName
        {
            set { _spostname = value; }
            get { return _spostname; }
        }
        /// <summary>
        /// 是否有互评权限
        /// </summary>
        public string sEPPowerState
        {
            // sEPPowerState and sEPPowerInfo are likewise not linked to sEType.
            set { _seppowerstate = value; }
            get { return _seppowerstate; }
        }
        /// <summary>
        /// 互评说明
        /// </summary>
        public string sEPPowerInfo
        {
            set { _seppowerinfo = value; }
            get { return _seppowerinfo; }
        }
        /// <summary>
        /// 适应对象
        /// </summary>
        public string sEAppType
        {
            // sEAppType is free text with no fixed set of values.
            set { _seapptype = value; }
            get { return _seapptype; }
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
