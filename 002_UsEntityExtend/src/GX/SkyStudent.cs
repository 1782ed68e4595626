/*
 * Holds one student record as a flat set of string values, each kept in a private field and
 * exposed through a get/set property that reads or writes that one field and nothing else. No
 * member computes, validates, converts or cross-checks anything, so dates, amounts, flags and
 * identifiers all come in and go out as the raw strings callers supply. Instances share no state,
 * and there is no required call order: a new instance starts with every value null, and any
 * property may be set or read at any time. Values with numeric suffixes are separate fields, not a
 * collection, so each one is reached by its own property name.
 */
namespace Us.Entity.Extend.GX
{
	/// <summary>
	/// Entity class for student information.
	/// </summary>
	public class SkyStudent
	{
		#region Method/operator

		/// <summary>
		/// The identifier is kept as a string even though its name has the i prefix, so two records
		/// compare by text: "007" and "7" are different values, and any numeric ordering must parse
		/// first.
		/// </summary>
		private string _iID;
		/// <summary>
		/// The account name, display name and password fields sit side by side but are independent;
		/// setting one never touches another, and each stays null on a fresh instance until
		/// assigned.
		/// </summary>
		private string _sUserID;
		private string _sUserName;
		/// <summary>
		/// The password is held exactly as passed in; this class applies no hashing, trimming or
		/// length rule, so the getter returns the same string the setter last received.
		/// </summary>
		private string _sUserPwd;
		/// <summary>
		/// These three keys are stored separately with no link between them, so nothing here checks
		/// that they agree with each other; any such check has to happen where the record is
		/// filled.
		/// </summary>
		private string _sSkyDID;
		private string _sSkyPID;
		private string _sSkyCID;
		/// <summary>
		/// The account state is free text rather than an enum, so any string is accepted; which
		/// values count as which state is decided by the code that reads it.
		/// </summary>
		private string _sSState;
		private string _sSPic;
		private string _sSSex;
		/// <summary>
		/// Age is a string, so ordering is textual: string.CompareOrdinal("9", "17") is positive
		/// because '9' sorts after '1', while int.Parse("9") &lt; int.Parse("17"); convert the
		/// value before comparing or averaging.
		/// </summary>
		private string _sSAge;
		private string _sSInd;
		private string _sSNational;
		private string _sSEntryWay;
		/// <summary>
		/// The entry date is stored without parsing, so its format is whatever the writer chose;
		/// records written by different code can use different layouts, and both are accepted.
		/// </summary>
		private string _sSEntryDate;
		private string _sSForms;
		private string _sSSystem;
		private string _sSLevel;
		private string _sSRegistration;
		private string _sSRegistrationDate;
		private string _sSCompany;
		private string _sSPositions;
		private string _sSCAddr;
		/// <summary>
		/// Postcode, phone and email fields have no format check, so an email without '@' or a
		/// phone number containing letters is stored as given.
		/// </summary>
		private string _sSCPost;
		private string _sSCTel;
		private string _sSFAddr;
		private string _sSFTel;
		private string _sSPTel;
		private string _sSPEmail;
		/// <summary>
		/// From here through the school identification field the values are long free text or short
		/// answers; this class puts no maximum length on any of them.
		/// </summary>
		private string _sSFace;
		private string _sSAward;
		private string _sSChanges;
		private string _sSCVS;
		private string _sSFMembers;
		private string _sSSelfIdentification;
		private string _sSClassIdentification;
		private string _sSSchoolIdentification;
		/// <summary>
		/// The d prefix suggests a date, yet the field is a string like every other member; the
		/// class does not stamp it on creation, so it holds null until a caller sets it.
		/// </summary>
		private string _dCreateDate;
		/// <summary>
		/// The IP value is kept as raw text, with no check of whether it is an IPv4 form, an IPv6
		/// form or neither.
		/// </summary>
		private string _sIP;
		/// <summary>
		/// sSAdd1 to sSAdd6 are six separate fields rather than an array, so code that walks them
		/// must name each property in turn, and adding a seventh means a new field plus a new
		/// property.
		/// </summary>
		private string _sSAdd1;
		private string _sSAdd2;
		private string _sSAdd3;
		private string _sSAdd4;
		private string _sSAdd5;
		private string _sSAdd6;
		/// <summary>
		/// The payment flag is a string, not a bool, so "1", "true", an empty string and any other
		/// text are all stored unchanged; what each value means belongs to the reader.
		/// </summary>
		private string _sSIsPayment;
		/// <summary>
		/// The amount is text, so arithmetic needs parsing: under a culture that uses '.' as the
		/// decimal separator, decimal.Parse("120.50") + decimal.Parse("30") gives 150.50, whereas
		/// "120.50" + "30" concatenates to "120.5030".
		/// </summary>
		private string _iSPaymentMoney;
		private string _sSPaymentNumber;
		/// <summary>
		/// The exit flag is not tied to the five exit and refund fields below it; setting sSIsOut
		/// to another value leaves date, reason, agreement, refund flag and refund amount as they
		/// were.
		/// </summary>
		private string _sSIsOut;
		private string _sSOutDate;
		private string _sSOutReason;
		private string _sSOutAgree;
		private string _sSIsOutMoney;
		/// <summary>
		/// Like the payment amount, the refund amount is a string, and nothing compares it with
		/// iSPaymentMoney, so this class accepts a refund larger than the recorded payment.
		/// </summary>
		private string _iSOutMoney;
		private string _sSAccount;
		private string _sSDisability;
		private string _sSZhiwu;
		private string _sSZuopin;
		private string _sSTechang;
		private string _sSZonghe;
		private string _sSJiafang;
		private string _sSQita;
		private string _sSZhengzhi;
		private string _sSCYM;
		private string _sSBDate;
		private string _sSCengren;
		private string _sSShengyuandi;
		private string _sSHuochezhan;
		/// <summary>
		/// Four letter groups follow, J, C, Z and D; each has Type, Name and Note members, and all
		/// but the C group add a Money member. Each group is one set of scalar fields, so an
		/// instance carries one entry per group.
		/// </summary>
		private string _sSJType;
		private string _sSJName;
		/// <summary>
		/// The Money suffix here and in sSZMoney and sSDMoney does not make these numeric: all
		/// three are plain strings returned without conversion, and setting one never affects the
		/// others.
		/// </summary>
		private string _sSJMoney;
		private string _sSJNote;
		private string _sSCType;
		private string _sSCName;
		private string _sSCNote;
		private string _sSZType;
		private string _sSZName;
		private string _sSZMoney;
		private string _sSZNote;
		private string _sSDType;
		private string _sSDName;
		private string _sSDMoney;
		private string _sSDNote;
		/// <summary>
		/// sSStudentAdd1 to sSStudentAdd30 are thirty independent fields with no indexer over them,
		/// so a caller that fills them in sequence must refer to each by name; any it skips stay
		/// null.
		/// </summary>
		private string _sSStudentAdd1;
		private string _sSStudentAdd2;
		private string _sSStudentAdd3;
		private string _sSStudentAdd4;
		private string _sSStudentAdd5;
		private string _sSStudentAdd6;
		private string _sSStudentAdd7;
		private string _sSStudentAdd8;
		private string _sSStudentAdd9;
		private string _sSStudentAdd10;
		private string _sSStudentAdd11;
		private string _sSStudentAdd12;
		private string _sSStudentAdd13;
		private string _sSStudentAdd14;
		private string _sSStudentAdd15;
		private string _sSStudentAdd16;
		private string _sSStudentAdd17;
		private string _sSStudentAdd18;
		private string _sSStudentAdd19;
		private string _sSStudentAdd20;
		private string _sSStudentAdd21;
		private string _sSStudentAdd22;
		private string _sSStudentAdd23;
		private string _sSStudentAdd24;
		private string _sSStudentAdd25;
		private string _sSStudentAdd26;
		private string _sSStudentAdd27;
		private string _sSStudentAdd28;
		private string _sSStudentAdd29;
		private string _sSStudentAdd30;
		/// <summary>
		/// These yes/no and text answers are strings, so null, an empty string and any other text
		/// can each be stored, and this class does not tell them apart.
		/// </summary>
		private string _sSRXSchool;
		private string _sSGuoBie;
		private string _sSZkZeng;
		private string _sSSuShe;
		private string _sSBenKeZhuanye;
		private string _sSTuiMian;
		/// <summary>
		/// sSBJ1 to sSBJ9 are nine fields that no member of this class reads or combines; they
		/// behave exactly like the named fields.
		/// </summary>
		private string _sSBJ1;
		private string _sSBJ2;
		private string _sSBJ3;
		private string _sSBJ4;
		private string _sSBJ5;
		private string _sSBJ6;
		private string _sSBJ7;
		private string _sSBJ8;
		private string _sSBJ9;
		/// <summary>
		/// School type and the following classification fields are stored as text codes; no lookup
		/// against a code table happens in this class.
		/// </summary>
		private string _sSSchoolType;
		private string _sSZhuce;
		private string _sStudentInType;
		/// <summary>
		/// sSkyDSDID and sSkyDSUserID are separate from sSkyDID and sUserID above; setting either
		/// pair leaves the other untouched, so keeping them in step falls to whoever fills the
		/// record.
		/// </summary>
		private string _sSkyDSDID;
		private string _sSkyDSUserID;
		/// <summary>
		/// Despite the year in its name, this is an ordinary string field with no special handling.
		/// </summary>
		private string _sUState2013;
		private string _sSUClassPosition;
		private string _sSUClassGroup;
		private string _sIssuedAt;
		/// <summary>
		/// The effective-date field has no length or digit check, so "12", "1234" or letters are
		/// stored just as readily as a three-digit value.
		/// </summary>
		private string _sEffectedDate;
        /// <summary>
		/// id 
		/// </summary>
        public string iID
        {
            // Each getter returns its backing field directly, with no lazy default, so reading any
            // property of a new instance yields null rather than an empty string.
            get { return _iID; }
            // Each setter overwrites the field with no comparison, event or notification, so code
            // that must react to edits has to do so itself.
            set { _iID = value; }
        }
        /// <summary>
        /// 用户帐号
        /// </summary>
        public string sUserID
        {
            get { return _sUserID; }
            // Assigning null is allowed and simply clears the stored value; no setter has a guard.
            set { _sUserID = value; }
        }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string sUserName
        {
            get { return _sUserName; }
            set { _sUserName = value; }
        }
        /// <summary>
        /// 用户帐号密码
        /// </summary>
        public string sUserPwd
        {
            // The getter hands back the stored string reference; since .NET strings are immutable,
            // a later set replaces the field but never alters a string a caller has already read.
            get { return _sUserPwd; }
            set { _sUserPwd = value; }
        }
        /// <summary>
        /// 所在地区
        /// </summary>
        public string sSkyDID
        {
            // The properties are non-virtual and the class is not sealed, so a subclass can only
            // hide one with new, and code typed as SkyStudent still calls this getter.
            get { return _sSkyDID; }
            set { _sSkyDID = value; }
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string sSkyPID
        {
            get { return _sSkyPID; }
            set { _sSkyPID = value; }
        }
        /// <summary>
        /// 部门
        /// </summary>
        public string sSkyCID
        {
            get { return _sSkyCID; }
            set { _sSkyCID = value; }
        }
        /// <summary>
        /// 帐号状态
        /// </summary>
        public string sSState
        {
            // No setter reads any other field, so properties can be assigned in any order, for
            // example in an object initializer, and reach the same final state.
            get { return _sSState; }
            set { _sSState = value; }
        }
        /// <summary>
        /// 用户头像
        /// </summary>
        public string sSPic
        {
            get { return _sSPic; }
            set { _sSPic = value; }
        }
        /// <summary>
        /// 性别
        /// </summary>
        public string sSSex
        {
            get { return _sSSex; }
            set { _sSSex = value; }
        }
        /// <summary>
        /// 年龄
        /// </summary>
        public string sSAge
        {
            get { return _sSAge; }
            set { _sSAge = value; }
        }
        /// <summary>
        /// 行业
        /// </summary>
        public string sSInd
        {
            get { return _sSInd; }
            set { _sSInd = value; }
        }
        /// <summary>
        /// 民族
        /// </summary>
        public string sSNational
        {
            get { return _sSNational; }
            set { _sSNational = value; }
        }
        /// <summary>
        /// 入门形式
        /// </summary>
        public string sSEntryWay
        {
            get { return _sSEntryWay; }
            set { _sSEntryWay = value; }
        }
        /// <summary>
        /// 入门日期
        /// </summary>
        public string sSEntryDate
        {
            // A caller that needs a real date must parse this value itself and handle a failed
            // parse, because the property returns whatever text was stored, including an empty
            // string.
            get { return _sSEntryDate; }
            set { _sSEntryDate = value; }
        }
        /// <summary>
        /// 学籍形式
        /// </summary>
        public string sSForms
        {
            get { return _sSForms; }
            set { _sSForms = value; }
        }
        /// <summary>
        /// 学制
        /// </summary>
        public string sSSystem
        {
            get { return _sSSystem; }
            set { _sSSystem = value; }
        }
        /// <summary>
        /// 文化程度
        /// </summary>
        public string sSLevel
        {
            get { return _sSLevel; }
            set { _sSLevel = value; }
        }
        /// <summary>
        /// 户籍性质
        /// </summary>
        public string sSRegistration
        {
            get { return _sSRegistration; }
            set { _sSRegistration = value; }
        }
        /// <summary>
        /// 户籍日期
        /// </summary>
        public string sSRegistrationDate
        {
            // The class declares no constructor, so only the compiler-supplied parameterless one
            // exists, and every value must be filled through these properties.
            get { return _sSRegistrationDate; }
            set { _sSRegistrationDate = value; }
        }
        /// <summary>
        /// 工作单位
        /// </summary>
        public string sSCompany
        {
            get { return _sSCompany; }
            set { _sSCompany = value; }
        }
        /// <summary>
        /// 职务
        /// </summary>
        public string sSPositions
        {
            get { return _sSPositions; }
            set { _sSPositions = value; }
        }
        /// <summary>
        /// 单位地址
        /// </summary>
        public string sSCAddr
        {
            get { return _sSCAddr; }
            set { _sSCAddr = value; }
        }
        /// <summary>
        /// 单位邮编
        /// </summary>
        public string sSCPost
        {
            get { return _sSCPost; }
            set { _sSCPost = value; }
        }
        /// <summary>
        /// 单位电话
        /// </summary>
        public string sSCTel
        {
            get { return _sSCTel; }
            set { _sSCTel = value; }
        }
        /// <summary>
        /// 家庭地址
        /// </summary>
        public string sSFAddr
        {
            get { return _sSFAddr; }
            set { _sSFAddr = value; }
        }
        /// <summary>
        /// 家庭电话
        /// </summary>
        public string sSFTel
        {
            get { return _sSFTel; }
            set { _sSFTel = value; }
        }
        /// <summary>
        /// 个人电话
        /// </summary>
        public string sSPTel
        {
            get { return _sSPTel; }
            set { _sSPTel = value; }
        }
        /// <summary>
        /// 个人邮箱
        /// </summary>
        public string sSPEmail
        {
            get { return _sSPEmail; }
            set { _sSPEmail = value; }
        }
        /// <summary>
        /// 仪表形象
        /// </summary>
        public string sSFace
        {
            // Assigning an instance to another variable shares the one object; an edit through
            // either reference shows through both.
            get { return _sSFace; }
            set { _sSFace = value; }
        }
        /// <summary>
        /// 奖惩情况
        /// </summary>
        public string sSAward
        {
            get { return _sSAward; }
            set { _sSAward = value; }
        }
        /// <summary>
        /// 变动情况
        /// </summary>
        public string sSChanges
        {
            get { return _sSChanges; }
            set { _sSChanges = value; }
        }
        /// <summary>
        /// 个人简历
        /// </summary>
        public string sSCVS
        {
            get { return _sSCVS; }
            set { _sSCVS = value; }
        }
        /// <summary>
        /// 家庭成员
        /// </summary>
        public string sSFMembers
        {
            get { return _sSFMembers; }
            set { _sSFMembers = value; }
        }
        /// <summary>
        /// 自我认同
        /// </summary>
        public string sSSelfIdentification
        {
            get { return _sSSelfIdentification; }
            set { _sSSelfIdentification = value; }
        }
        /// <summary>
        /// 否班级认同
        /// </summary>
        public string sSClassIdentification
        {
            get { return _sSClassIdentification; }
            set { _sSClassIdentification = value; }
        }
        /// <summary>
        /// 否校企认同
        /// </summary>
        public string sSSchoolIdentification
        {
            get { return _sSSchoolIdentification; }
            set { _sSSchoolIdentification = value; }
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        public string dCreateDate
        {
            // The class overrides neither Equals nor GetHashCode, so two instances with identical
            // values are unequal and hash differently in a dictionary unless a comparer is
            // supplied.
            get { return _dCreateDate; }
            // Nothing sets this value automatically when the object is created or changed.
            set { _dCreateDate = value; }
        }
        /// <summary>
        /// IP
        /// </summary>
        public string sIP
        {
            get { return _sIP; }
            set { _sIP = value; }
        }
        /// <summary>
        /// 机构地址1
        /// </summary>
        public string sSAdd1
        {
            get { return _sSAdd1; }
            set { _sSAdd1 = value; }
        }
        /// <summary>
        /// 机构地址2
        /// </summary>
        public string sSAdd2
        {
            get { return _sSAdd2; }
            set { _sSAdd2 = value; }
        }
        /// <summary>
        /// 机构地址3
        /// </summary>
        public string sSAdd3
        {
            get { return _sSAdd3; }
            set { _sSAdd3 = value; }
        }
        /// <summary>
        /// 机构地址4
        /// </summary>
        public string sSAdd4
        {
            get { return _sSAdd4; }
            set { _sSAdd4 = value; }
        }
        /// <summary>
        /// 机构地址5
        /// </summary>
        public string sSAdd5
        {
            get { return _sSAdd5; }
            set { _sSAdd5 = value; }
        }
        /// <summary>
        /// 机构地址6
        /// </summary>
        public string sSAdd6
        {
            get { return _sSAdd6; }
            set { _sSAdd6 = value; }
        }
        /// <summary>
        /// 是否缴费
        /// </summary>
        public string sSIsPayment
        {
            get { return _sSIsPayment; }
            set { _sSIsPayment = value; }
        }
        /// <summary>
        /// 缴费金额
        /// </summary>
        public string iSPaymentMoney
        {
            // Sorting records by this amount compares text: "1000" sorts before "200" because '1'
            // comes before '2'.
            get { return _iSPaymentMoney; }
            set { _iSPaymentMoney = value; }
        }
        /// <summary>
        /// 缴费编号
        /// </summary>
        public string sSPaymentNumber
        {
            get { return _sSPaymentNumber; }
            set { _sSPaymentNumber = value; }
        }
        /// <summary>
        /// 是否退出
        /// </summary>
        public string sSIsOut
        {
            get { return _sSIsOut; }
            set { _sSIsOut = value; }
        }
        /// <summary>
        /// 退出日期
        /// </summary>
        public string sSOutDate
        {
            get { return _sSOutDate; }
            set { _sSOutDate = value; }
        }
        /// <summary>
        /// 退出原因
        /// </summary>
        public string sSOutReason
        {
            get { return _sSOutReason; }
            set { _sSOutReason = value; }
        }
        /// <summary>
        /// 退出协议
        /// </summary>
        public string sSOutAgree
        {
            get { return _sSOutAgree; }
            set { _sSOutAgree = value; }
        }
        /// <summary>
        /// 是否退费
        /// </summary>
        public string sSIsOutMoney
        {
            // The refund flag and amount are read and written independently; clearing the flag
            // leaves any stored amount in place.
            get { return _sSIsOutMoney; }
            set { _sSIsOutMoney = value; }
        }
        /// <summary>
        /// 退费金额
        /// </summary>
        public string iSOutMoney
        {
            get { return _iSOutMoney; }
            set { _iSOutMoney = value; }
        }
        /// <summary>
        /// 学平台账号
        /// </summary>
        public string sSAccount
        {
            get { return _sSAccount; }
            set { _sSAccount = value; }
        }
        /// <summary>
        /// 残疾
        /// </summary>
        public string sSDisability
        {
            get { return _sSDisability; }
            set { _sSDisability = value; }
        }
        /// <summary>
        ///职务 
        /// </summary>
        public string sSZhiwu
        {
            get { return _sSZhiwu; }
            set { _sSZhiwu = value; }
        }
        /// <summary>
        /// 作品
        /// </summary>
        public string sSZuopin
        {
            get { return _sSZuopin; }
            set { _sSZuopin = value; }
        }
        /// <summary>
        /// 特长
        /// </summary>
        public string sSTechang
        {
            get { return _sSTechang; }
            set { _sSTechang = value; }
        }
        /// <summary>
        /// 综合表现
        /// </summary>
        public string sSZonghe
        {
            get { return _sSZonghe; }
            set { _sSZonghe = value; }
        }
        /// <summary>
        /// 家访记录
        /// </summary>
        public string sSJiafang
        {
            get { return _sSJiafang; }
            set { _sSJiafang = value; }
        }
        /// <summary>
        /// 其他情况
        /// </summary>
        public string sSQita
        {
            get { return _sSQita; }
            set { _sSQita = value; }
        }
        /// <summary>
        /// 政治面貌
        /// </summary>
        public string sSZhengzhi
        {
            get { return _sSZhengzhi; }
            set { _sSZhengzhi = value; }
        }
        /// <summary>
        /// 中职入学年月
        /// </summary>
        public string sSCYM
        {
            get { return _sSCYM; }
            set { _sSCYM = value; }
        }
        /// <summary>
        /// 出生年月
        /// </summary>
        public string sSBDate
        {
            get { return _sSBDate; }
            set { _sSBDate = value; }
        }
        /// <summary>
        /// 曾任学生干部
        /// </summary>
        public string sSCengren
        {
            get { return _sSCengren; }
            set { _sSCengren = value; }
        }
        /// <summary>
        /// 生源地
        /// </summary>
        public string sSShengyuandi
        {
            get { return _sSShengyuandi; }
            set { _sSShengyuandi = value; }
        }
        /// <summary>
        /// 火车站
        /// </summary>
        public string sSHuochezhan
        {
            get { return _sSHuochezhan; }
            set { _sSHuochezhan = value; }
        }
        /// <summary>
        /// 家庭成员关系
        /// </summary>
        public string sSJType
        {
            get { return _sSJType; }
            set { _sSJType = value; }
        }
        /// <summary>
        /// 家庭成员姓名
        /// </summary>
        public string sSJName
        {
            get { return _sSJName; }
            set { _sSJName = value; }
        }
        /// <summary>
        /// 家庭成员年龄
        /// </summary>
        public string sSJMoney
        {
            // Reading one member of a letter group tells nothing about the others, since each
            // getter returns only its own field.
            get { return _sSJMoney; }
            set { _sSJMoney = value; }
        }
        /// <summary>
        /// 家庭成员备注
        /// </summary>
        public string sSJNote
        {
            get { return _sSJNote; }
            set { _sSJNote = value; }
        }
        /// <summary>
        /// 奖惩类型
        /// </summary>
        public string sSCType
        {
            get { return _sSCType; }
            set { _sSCType = value; }
        }
        /// <summary>
        /// 奖惩名称
        /// </summary>
        public string sSCName
        {
            get { return _sSCName; }
            set { _sSCName = value; }
        }
        /// <summary>
        /// 奖惩备注
        /// </summary>
        public string sSCNote
        {
            get { return _sSCNote; }
            set { _sSCNote = value; }
        }
        /// <summary>
        /// 变动类别
        /// </summary>
        public string sSZType
        {
            get { return _sSZType; }
            set { _sSZType = value; }
        }
        /// <summary>
        /// 变动描述
        /// </summary>
        public string sSZName
        {
            get { return _sSZName; }
            set { _sSZName = value; }
        }
        /// <summary>
        /// 变动日期
        /// </summary>
        public string sSZMoney
        {
            get { return _sSZMoney; }
            set { _sSZMoney = value; }
        }
        /// <summary>
        /// 变动备注
        /// </summary>
        public string sSZNote
        {
            get { return _sSZNote; }
            set { _sSZNote = value; }
        }
        /// <summary>
        /// 证书类型
        /// </summary>
        public string sSDType
        {
            get { return _sSDType; }
            set { _sSDType = value; }
        }
        /// <summary>
        /// 证书名称
        /// </summary>
        public string sSDName
        {
            get { return _sSDName; }
            set { _sSDName = value; }
        }
        /// <summary>
        /// 等级
        /// </summary>
        public string sSDMoney
        {
            get { return _sSDMoney; }
            set { _sSDMoney = value; }
        }
        /// <summary>
        /// 证书备注
        /// </summary>
        public string sSDNote
        {
            get { return _sSDNote; }
            set { _sSDNote = value; }
        }
        /// <summary>
        /// 固定住址1
        /// </summary>
        public string sSStudentAdd1
        {
            // Reading any of the thirty StudentAdd properties costs the same single field access,
            // and a null result only means that slot was never assigned.
            get { return _sSStudentAdd1; }
            set { _sSStudentAdd1 = value; }
        }
        /// <summary>
        /// 固定住址2
        /// </summary>
        public string sSStudentAdd2
        {
            get { return _sSStudentAdd2; }
            set { _sSStudentAdd2 = value; }
        }
        /// <summary>
        /// 固定住址3
        /// </summary>
        public string sSStudentAdd3
        {
            get { return _sSStudentAdd3; }
            set { _sSStudentAdd3 = value; }
        }
        /// <summary>
        /// 固定住址4
        /// </summary>
        public string sSStudentAdd4
        {
            get { return _sSStudentAdd4; }
            set { _sSStudentAdd4 = value; }
        }
        /// <summary>
        /// 固定住址5
        /// </summary>
        public string sSStudentAdd5
        {
            get { return _sSStudentAdd5; }
            set { _sSStudentAdd5 = value; }
        }
        /// <summary>
        /// 固定住址6
        /// </summary>
        public string sSStudentAdd6
        {
            get { return _sSStudentAdd6; }
            set { _sSStudentAdd6 = value; }
        }
        /// <summary>
        /// 固定住址7
        /// </summary>
        public string sSStudentAdd7
        {
            get { return _sSStudentAdd7; }
            set { _sSStudentAdd7 = value; }
        }
        /// <summary>
        /// 固定住址8
        /// </summary>
        public string sSStudentAdd8
        {
            get { return _sSStudentAdd8; }
            set { _sSStudentAdd8 = value; }
        }
        /// <summary>
        /// 固定住址9
        /// </summary>
        public string sSStudentAdd9
        {
            get { return _sSStudentAdd9; }
            set { _sSStudentAdd9 = value; }
        }
        /// <summary>
        /// 固定住址10
        /// </summary>
        public string sSStudentAdd10
        {
            get { return _sSStudentAdd10; }
            set { _sSStudentAdd10 = value; }
        }
        /// <summary>
        /// 固定住址11
        /// </summary>
        public string sSStudentAdd11
        {
            get { return _sSStudentAdd11; }
            set { _sSStudentAdd11 = value; }
        }
        /// <summary>
        /// 固定住址12
        /// </summary>
        public string sSStudentAdd12
        {
            get { return _sSStudentAdd12; }
            set { _sSStudentAdd12 = value; }
        }
        /// <summary>
        /// 固定住址13
        /// </summary>
        public string sSStudentAdd13
        {
            get { return _sSStudentAdd13; }
            set { _sSStudentAdd13 = value; }
        }
        /// <summary>
        /// 固定住址14
        /// </summary>
        public string sSStudentAdd14
        {
            get { return _sSStudentAdd14; }
            set { _sSStudentAdd14 = value; }
        }
        /// <summary>
        /// 固定住址15
        /// </summary>
        public string sSStudentAdd15
        {
            get { return _sSStudentAdd15; }
            set { _sSStudentAdd15 = value; }
        }
        /// <summary>
        /// 固定住址16
        /// </summary>
        public string sSStudentAdd16
        {
            get { return _sSStudentAdd16; }
            set { _sSStudentAdd16 = value; }
        }
        /// <summary>
        /// 固定住址17
        /// </summary>
        public string sSStudentAdd17
        {
            get { return _sSStudentAdd17; }
            set { _sSStudentAdd17 = value; }
        }
        /// <summary>
        /// 固定住址18
        /// </summary>
        public string sSStudentAdd18
        {
            get { return _sSStudentAdd18; }
            set { _sSStudentAdd18 = value; }
        }
        /// <summary>
        /// 固定住址19
        /// </summary>
        public string sSStudentAdd19
        {
            get { return _sSStudentAdd19; }
            set { _sSStudentAdd19 = value; }
        }
        /// <summary>
        /// 固定住址20
        /// </summary>
        public string sSStudentAdd20
        {
            get { return _sSStudentAdd20; }
            set { _sSStudentAdd20 = value; }
        }
        /// <summary>
        /// 固定住址21
        /// </summary>
        public string sSStudentAdd21
        {
            get { return _sSStudentAdd21; }
            set { _sSStudentAdd21 = value; }
        }
        /// <summary>
        /// 固定住址22
        /// </summary>
        public string sSStudentAdd22
        {
            get { return _sSStudentAdd22; }
            set { _sSStudentAdd22 = value; }
        }
        /// <summary>
        /// 固定住址23
        /// </summary>
        public string sSStudentAdd23
        {
            get { return _sSStudentAdd23; }
            set { _sSStudentAdd23 = value; }
        }
        /// <summary>
        /// 固定住址24
        /// </summary>
        public string sSStudentAdd24
        {
            get { return _sSStudentAdd24; }
            set { _sSStudentAdd24 = value; }
        }
        /// <summary>
        /// 固定住址25
        /// </summary>
        public string sSStudentAdd25
        {
            get { return _sSStudentAdd25; }
            set { _sSStudentAdd25 = value; }
        }
        /// <summary>
        /// 固定住址26
        /// </summary>
        public string sSStudentAdd26
        {
            get { return _sSStudentAdd26; }
            set { _sSStudentAdd26 = value; }
        }
        /// <summary>
        /// 固定住址27
        /// </summary>
        public string sSStudentAdd27
        {
            get { return _sSStudentAdd27; }
            set { _sSStudentAdd27 = value; }
        }
        /// <summary>
        /// 固定住址28
        /// </summary>
        public string sSStudentAdd28
        {
            get { return _sSStudentAdd28; }
            set { _sSStudentAdd28 = value; }
        }
        /// <summary>
        /// 固定住址29
        /// </summary>
        public string sSStudentAdd29
        {
            get { return _sSStudentAdd29; }
            set { _sSStudentAdd29 = value; }
        }
        /// <summary>
        /// 固定住址30
        /// </summary>
        public string sSStudentAdd30
        {
            // The thirtieth slot has no special role; it is handled exactly like the first.
            get { return _sSStudentAdd30; }
            set { _sSStudentAdd30 = value; }
        }
        /// <summary>
        /// 入学前学校1
        /// </summary>
        public string sSRXSchool
        {
            get { return _sSRXSchool; }
            set { _sSRXSchool = value; }
        }
        /// <summary>
        /// 是否国家免学费
        /// </summary>
        public string sSGuoBie
        {
            get { return _sSGuoBie; }
            set { _sSGuoBie = value; }
        }
        /// <summary>
        /// 是否学费补助
        /// </summary>
        public string sSZkZeng
        {
            get { return _sSZkZeng; }
            set { _sSZkZeng = value; }
        }
        /// <summary>
        /// 是否需要宿舍
        /// </summary>
        public string sSSuShe
        {
            get { return _sSSuShe; }
            set { _sSSuShe = value; }
        }
        /// <summary>
        /// 本科专业
        /// </summary>
        public string sSBenKeZhuanye
        {
            get { return _sSBenKeZhuanye; }
            set { _sSBenKeZhuanye = value; }
        }
        /// <summary>
        /// 留学毕业的肄业
        /// </summary>
        public string sSTuiMian
        {
            get { return _sSTuiMian; }
            set { _sSTuiMian = value; }
        }
        /// <summary>
        /// 保留
        /// </summary>
        public string sSBJ1
        {
            // The getters and setters of the nine BJ members are as plain as the rest, so they
            // accept and return any string.
            get { return _sSBJ1; }
            set { _sSBJ1 = value; }
        }
        /// <summary>
        /// 保留
        /// </summary>
        public string sSBJ2
        {
            get { return _sSBJ2; }
            set { _sSBJ2 = value; }
        }
        /// <summary>
        /// 保留
        /// </summary>
        public string sSBJ3
        {
            get { return _sSBJ3; }
            set { _sSBJ3 = value; }
        }
        /// <summary>
        /// 保留
        /// </summary>
        public string sSBJ4
        {
            get { return _sSBJ4; }
            set { _sSBJ4 = value; }
        }
        /// <summary>
        /// 保留
        /// </summary>
        public string sSBJ5
        {
            get { return _sSBJ5; }
            set { _sSBJ5 = value; }
        }
        /// <summary>
        /// 保留
        /// </summary>
        public string sSBJ6
        {
            get { return _sSBJ6; }
            set { _sSBJ6 = value; }
        }
        /// <summary>
        /// 保留
        /// </summary>
        public string sSBJ7
        {
            get { return _sSBJ7; }
            set { _sSBJ7 = value; }
        }
        /// <summary>
        /// 保留
        /// </summary>
        public string sSBJ8
        {
            get { return _sSBJ8; }
            set { _sSBJ8 = value; }
        }
        /// <summary>
        /// 保留
        /// </summary>
        public string sSBJ9
        {
            get { return _sSBJ9; }
            set { _sSBJ9 = value; }
        }
        /// <summary>
        /// 学校类型
        /// </summary>
        public string sSSchoolType
        {
            get { return _sSSchoolType; }
            set { _sSSchoolType = value; }
        }
        /// <summary>
        /// 省会|直辖市
        /// </summary>
        public string sSZhuce
        {
            // The stored value is whatever code or text the caller writes; no membership test runs
            // here.
            get { return _sSZhuce; }
            set { _sSZhuce = value; }
        }
        /// <summary>
        /// 入学类型
        /// </summary>
        public string sStudentInType
        {
            get { return _sStudentInType; }
            set { _sStudentInType = value; }
        }
        /// <summary>
        /// 所在地,代码类
        /// </summary>
        public string sSkyDSDID
        {
            // This key is independent of sSkyDID, so changing one leaves the other's value
            // unchanged.
            get { return _sSkyDSDID; }
            set { _sSkyDSDID = value; }
        }
        /// <summary>
        /// 用户登录名称
        /// </summary>
        public string sSkyDSUserID
        {
            get { return _sSkyDSUserID; }
            set { _sSkyDSUserID = value; }
        }
        /// <summary>
        /// 帐号状态2013,学籍生成后产生阿学籍号
        /// </summary>
        public string sUState2013
        {
            // The value is returned as stored; nothing here derives it from or writes it to any
            // other field.
            get { return _sUState2013; }
            set { _sUState2013 = value; }
        }
        /// <summary>
        /// 职务等级
        /// </summary>
        public string sSUClassPosition
        {
            get { return _sSUClassPosition; }
            set { _sSUClassPosition = value; }
        }
        /// <summary>
        /// 任职班级
        /// </summary>
        public string sSUClassGroup
        {
            get { return _sSUClassGroup; }
            set { _sSUClassGroup = value; }
        }
         /// <summary>
        /// 录取机关
        /// </summary>
        public string sIssuedAt
        {
            // Like the other text fields, this one accepts null or an empty string without
            // complaint.
            get { return _sIssuedAt; }
            set { _sIssuedAt = value; }
        }
        /// <summary>
        /// 学籍生效期（三位数字）
        /// </summary>
        public string sEffectedDate
        {
            // A caller relying on exactly three digits must check the length and characters after
            // reading, since the stored value is returned as is.
            get { return _sEffectedDate; }
            // The setter stores any string, so a longer or shorter value replaces a valid
            // three-digit one without error.
            set { _sEffectedDate = value; }
        }
		#endregion
	}
}
