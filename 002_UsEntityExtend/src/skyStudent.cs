/*
 * Holds one student record as a flat set of string values: each public property reads and writes
 * its own private field and nothing else, so no property affects another and the order of
 * assignments does not matter. No constructor is declared, so a new instance starts with every
 * value null until a caller sets it. Values whose names suggest numbers, dates or flags are still
 * strings, so parsing, range checks and formatting are left to whatever code fills or reads the
 * object. The class has no methods, no validation and no static or shared state.
 */
namespace Us.Entity.Extend
{
	/// <summary>
	/// Only the implicit parameterless constructor exists, so an instance is populated by object
	/// initializers or by assigning properties one at a time after construction.
	/// </summary>
	public class SkyStudent
	{
		#region Model
		/// <summary>
		/// Every backing field is a string left at its default of null. Each accessor pairs with
		/// its field by the name it references, not by position in this list, and a few properties
		/// use fields whose names differ from their own.
		/// </summary>
		private string _iid;
		private string _suserid;
		private string _susername;
		private string _suserpwd;
		private string _sskydid;
		private string _sskypid;
		private string _sskycid;
		private string _sstate;
		private string _spic;
		private string _ssex;
		private string _sage;
		private string _sind;
		private string _snational;
		private string _sentryway;
		private string _sentrydate;
		private string _sforms;
		private string _ssystem;
		private string _slevel;
		private string _sregistration;
		private string _sregistrationdate;
		private string _scompany;
		private string _spositions;
		private string _scaddr;
		private string _scpost;
		private string _sctel;
		private string _sfaddr;
		private string _sftel;
		private string _sptel;
		private string _spemail;
		private string _sface;
		private string _saward;
		private string _schanges;
		private string _scvs;
		private string _sfmembers;
		private string _sselfidentification;
		private string _sclassidentification;
		private string _sschoolidentification;
		private string _dcreatedate;
		private string _sip;
		private string _sadd1;
		private string _sadd2;
		private string _sadd3;
		private string _sadd4;
		private string _sadd5;
		private string _sadd6;
		private string _sispayment;
		private string _ispaymentmoney;
		private string _spaymentnumber;
		private string _sisout;
		private string _soutdate;
		private string _soutreason;
		private string _soutagree;
		private string _sisoutmoney;
		private string _ioutmoney;
		private string _saccount;
		private string _sdisability;
		private string _szhiwu;
		private string _szuopin;
		private string _stechang;
		private string _szonghe;
		private string _sjiafang;
		private string _sqita;
		private string _szhengzhi;
		private string _scym;
		private string _sbdate;
		private string _scengren;
		private string _sshengyuandi;
		private string _shuochezhan;
		private string _sjtype;
		private string _sjname;
		private string _sjmoney;
		private string _sjnote;
		private string _sctype;
		private string _scname;
		private string _scnote;
		private string _sztype;
		private string _szname;
		private string _szmoney;
		private string _sznote;
		private string _sdtype;
		private string _sdname;
		private string _sdmoney;
		private string _sdnote;
		private string _sstudentadd1;
		private string _sstudentadd2;
		private string _sstudentadd3;
		private string _sstudentadd4;
		private string _sstudentadd5;
		private string _sstudentadd6;
		private string _sstudentadd7;
		private string _sstudentadd8;
		private string _sstudentadd9;
		private string _sstudentadd10;
		private string _sstudentadd11;
		private string _sstudentadd12;
		private string _sstudentadd13;
		private string _sstudentadd14;
		private string _sstudentadd15;
		private string _sstudentadd16;
		private string _sstudentadd17;
		private string _sstudentadd18;
		private string _sstudentadd19;
		private string _sstudentadd20;
		private string _sstudentadd21;
		private string _sstudentadd22;
		private string _sstudentadd23;
		private string _sstudentadd24;
		private string _sstudentadd25;
		private string _sstudentadd26;
		private string _sstudentadd27;
		private string _sstudentadd28;
		private string _sstudentadd29;
		private string _sstudentadd30;
		private string _srxschool;
		private string _sguobie;
		private string _szkzeng;
		private string _susher;
		private string _sbenkezhuanye;
		private string _stuimian;
		private string _sbj1;
		private string _sbj2;
		private string _sbj3;
		private string _sbj4;
		private string _sbj5;
		private string _sbj6;
		private string _sbj7;
		private string _sbj8;
		private string _sbj9;
		private string _sschooltype;
		private string _szhuce;
		private string _sstudentintype;
		private string _sskydsdid;
		private string _sskydsuserid;
		private string _ustate2013;
		private string _sposition;
		private string _sclassgroup;
		private string _sruleid;
		/// <summary>
		/// Declared as string despite the i prefix, so an identifier such as 42 is held as the text
		/// "42". Any caller that compares or sorts these values compares text, where "10" sorts
		/// before "9".
		/// </summary>
		public string iID
		{
			set{ _iid=value;}
			get{return _iid;}
		}
		public string sUserID
		{
			set{ _suserid=value;}
			get{return _suserid;}
		}
		public string sUserName
		{
			set{ _susername=value;}
			get{return _susername;}
		}
		/// <summary>
		/// Stored and returned exactly as assigned; the setter performs no transformation of the
		/// value.
		/// </summary>
		public string sUserPwd
		{
			set{ _suserpwd=value;}
			get{return _suserpwd;}
		}
		/// <summary>
		/// Each of these sSky-prefixed identifiers is stored in its own field; setting one neither
		/// clears nor checks the others.
		/// </summary>
		public string sSkyDID
		{
			set{ _sskydid=value;}
			get{return _sskydid;}
		}
		public string sSkyPID
		{
			set{ _sskypid=value;}
			get{return _sskypid;}
		}
		public string sSkyCID
		{
			set{ _sskycid=value;}
			get{return _sskycid;}
		}
		/// <summary>
		/// 学籍状态
		/// </summary>
		public string sSState
		{
			// No check limits the value to a known set of states; null and an empty string are
			// both stored as given.
			set{ _sstate=value;}
			get{return _sstate;}
		}
		/// <summary>
		/// 照片
		/// </summary>
		public string sSPic
		{
			set{ _spic=value;}
			get{return _spic;}
		}
		/// <summary>
		/// 性别
		/// </summary>
		public string sSSex
		{
			set{ _ssex=value;}
			get{return _ssex;}
		}
		/// <summary>
		/// 年龄
		/// </summary>
		public string sSAge
		{
			// Kept as text, so any arithmetic needs parsing by the caller, and a value such as
			// "abc" is accepted here without error.
			set{ _sage=value;}
			get{return _sage;}
		}
		/// <summary>
		/// 民族
		/// </summary>
		public string sSInd
		{
			set{ _sind=value;}
			get{return _sind;}
		}
		/// <summary>
		/// 国籍
		/// </summary>
		public string sSNational
		{
			set{ _snational=value;}
			get{return _snational;}
		}
		/// <summary>
		/// 入学方式
		/// </summary>
		public string sSEntryWay
		{
			set{ _sentryway=value;}
			get{return _sentryway;}
		}
		/// <summary>
		/// 入学日期
		/// </summary>
		public string sSEntryDate
		{
			// Held as a string, so the date format is whatever the assigning code wrote; values
			// written in different formats, such as "2/3/2010" and "2010-03-02", will not compare
			// or sort as dates.
			set{ _sentrydate=value;}
			get{return _sentrydate;}
		}
		/// <summary>
		/// 报到形式
		/// </summary>
		public string sSForms
		{
			set{ _sforms=value;}
			get{return _sforms;}
		}
		/// <summary>
		/// 学制
		/// </summary>
		public string sSSystem
		{
			set{ _ssystem=value;}
			get{return _ssystem;}
		}
		/// <summary>
		/// 培养层次
		/// </summary>
		public string sSLevel
		{
			set{ _slevel=value;}
			get{return _slevel;}
		}
		/// <summary>
		/// 户口类型
		/// </summary>
		public string sSRegistration
		{
			set{ _sregistration=value;}
			get{return _sregistration;}
		}
		/// <summary>
		/// Same as the entry date: a plain string with no format enforced and null until assigned.
		/// </summary>
		public string sSRegistrationDate
		{
			set{ _sregistrationdate=value;}
			get{return _sregistrationdate;}
		}
		/// <summary>
		/// 单位
		/// </summary>
		public string sSCompany
		{
			set{ _scompany=value;}
			get{return _scompany;}
		}
		/// <summary>
		/// 职务
		/// </summary>
		public string sSPositions
		{
			set{ _spositions=value;}
			get{return _spositions;}
		}
		/// <summary>
		/// 单位地址
		/// </summary>
		public string sSCAddr
		{
			set{ _scaddr=value;}
			get{return _scaddr;}
		}
		/// <summary>
		/// 单位邮编
		/// </summary>
		public string sSCPost
		{
			set{ _scpost=value;}
			get{return _scpost;}
		}
		/// <summary>
		/// 单位电话
		/// </summary>
		public string sSCTel
		{
			set{ _sctel=value;}
			get{return _sctel;}
		}
		/// <summary>
		/// 家庭地址
		/// </summary>
		public string sSFAddr
		{
			set{ _sfaddr=value;}
			get{return _sfaddr;}
		}
		/// <summary>
		/// 家庭电话
		/// </summary>
		public string sSFTel
		{
			set{ _sftel=value;}
			get{return _sftel;}
		}
		/// <summary>
		/// 个人联系方式
		/// </summary>
		public string sSPTel
		{
			set{ _sptel=value;}
			get{return _sptel;}
		}
		/// <summary>
		/// 个人邮箱
		/// </summary>
		public string sSPEmail
		{
			set{ _spemail=value;}
			get{return _spemail;}
		}
		/// <summary>
		/// 面貌
		/// </summary>
		public string sSFace
		{
			set{ _sface=value;}
			get{return _sface;}
		}
		/// <summary>
		/// 奖励情况
		/// </summary>
		public string sSAward
		{
			set{ _saward=value;}
			get{return _saward;}
		}
		/// <summary>
		/// 异动情况
		/// </summary>
		public string sSChanges
		{
			set{ _schanges=value;}
			get{return _schanges;}
		}
		/// <summary>
		/// 学习经历
		/// </summary>
		public string sSCVS
		{
			// A single string, so this property holds one text value and no list structure.
			set{ _scvs=value;}
			get{return _scvs;}
		}
		/// <summary>
		/// 家庭成员
		/// </summary>
		public string sSFMembers
		{
			set{ _sfmembers=value;}
			get{return _sfmembers;}
		}
		/// <summary>
		/// These three identification values are independent strings; none is derived from or
		/// updated by the others.
		/// </summary>
		public string sSSelfIdentification
		{
			set{ _sselfidentification=value;}
			get{return _sselfidentification;}
		}
		public string sSClassIdentification
		{
			set{ _sclassidentification=value;}
			get{return _sclassidentification;}
		}
		public string sSSchoolIdentification
		{
			set{ _sschoolidentification=value;}
			get{return _sschoolidentification;}
		}
		/// <summary>
		/// 创建日期
		/// </summary>
		public string dCreateDate
		{
			// The d prefix does not make this a DateTime; it is a string, null until assigned,
			// with no default such as the current time.
			set{ _dcreatedate=value;}
			get{return _dcreatedate;}
		}
		/// <summary>
		/// IP
		/// </summary>
		public string sIP
		{
			// Any text is accepted; no address format is parsed or checked.
			set{ _sip=value;}
			get{return _sip;}
		}
		/// <summary>
		/// sSAdd1 through sSAdd6 are six independent slots with no summary text, and nothing in
		/// this class gives them a meaning.
		/// </summary>
		public string sSAdd1
		{
			set{ _sadd1=value;}
			get{return _sadd1;}
		}
		public string sSAdd2
		{
			set{ _sadd2=value;}
			get{return _sadd2;}
		}
		public string sSAdd3
		{
			set{ _sadd3=value;}
			get{return _sadd3;}
		}
		public string sSAdd4
		{
			set{ _sadd4=value;}
			get{return _sadd4;}
		}
		public string sSAdd5
		{
			set{ _sadd5=value;}
			get{return _sadd5;}
		}
		public string sSAdd6
		{
			set{ _sadd6=value;}
			get{return _sadd6;}
		}
		/// <summary>
		/// A flag-like value held as a string with no bool conversion, so "true", "1" and null are
		/// all distinct stored values.
		/// </summary>
		public string sSIsPayment
		{
			set{ _sispayment=value;}
			get{return _sispayment;}
		}
		/// <summary>
		/// 交费金额
		/// </summary>
		public string iSPaymentMoney
		{
			// Money is stored as text; the property neither validates nor rounds, so turning
			// "120.50" into the number 120.50 is up to the caller.
			set{ _ispaymentmoney=value;}
			get{return _ispaymentmoney;}
		}
		/// <summary>
		/// 交费单号
		/// </summary>
		public string sSPaymentNumber
		{
			set{ _spaymentnumber=value;}
			get{return _spaymentnumber;}
		}
		/// <summary>
		/// 异动：离校
		/// </summary>
		public string sSIsOut
		{
			// Setting this leaves sSOutDate, sSOutReason and sSOutAgree untouched; keeping these
			// four values consistent is up to the caller.
			set{ _sisout=value;}
			get{return _sisout;}
		}
		/// <summary>
		/// 离校日期
		/// </summary>
		public string sSOutDate
		{
			set{ _soutdate=value;}
			get{return _soutdate;}
		}
		/// <summary>
		/// 离校原因
		/// </summary>
		public string sSOutReason
		{
			set{ _soutreason=value;}
			get{return _soutreason;}
		}
		/// <summary>
		/// 离校批准人
		/// </summary>
		public string sSOutAgree
		{
			set{ _soutagree=value;}
			get{return _soutagree;}
		}
		public string sSIsOutMoney
		{
			// Independent of iSOutMoney; neither property is derived from the other.
			set{ _sisoutmoney=value;}
			get{return _sisoutmoney;}
		}
		/// <summary>
		/// 退款金额
		/// </summary>
		public string iSOutMoney
		{
			set{ _ioutmoney=value;}
			get{return _ioutmoney;}
		}
		/// <summary>
		/// Stored as given, with no format or length check.
		/// </summary>
		public string sSAccount
		{
			set{ _saccount=value;}
			get{return _saccount;}
		}
		/// <summary>
		/// 残疾类型
		/// </summary>
		public string sSDisability
		{
			set{ _sdisability=value;}
			get{return _sdisability;}
		}
		/// <summary>
		/// 职务
		/// </summary>
		public string sSZhiwu
		{
			// Carries the same summary text as sSPositions but uses a separate field, _szhiwu, so
			// writing one leaves the other unchanged.
			set{ _szhiwu=value;}
			get{return _szhiwu;}
		}
		/// <summary>
		/// 作品
		/// </summary>
		public string sSZuopin
		{
			set{ _szuopin=value;}
			get{return _szuopin;}
		}
		/// <summary>
		/// 特长
		/// </summary>
		public string sSTechang
		{
			set{ _stechang=value;}
			get{return _stechang;}
		}
		/// <summary>
		/// 综合情况
		/// </summary>
		public string sSZonghe
		{
			set{ _szonghe=value;}
			get{return _szonghe;}
		}
		/// <summary>
		/// 家访
		/// </summary>
		public string sSJiafang
		{
			set{ _sjiafang=value;}
			get{return _sjiafang;}
		}
		/// <summary>
		/// 其它
		/// </summary>
		public string sSQita
		{
			set{ _sqita=value;}
			get{return _sqita;}
		}
		/// <summary>
		/// 政治面貌
		/// </summary>
		public string sSZhengzhi
		{
			set{ _szhengzhi=value;}
			get{return _szhengzhi;}
		}
		public string sSCYM
		{
			set{ _scym=value;}
			get{return _scym;}
		}
		public string sSBDate
		{
			set{ _sbdate=value;}
			get{return _sbdate;}
		}
		public string sSCengren
		{
			set{ _scengren=value;}
			get{return _scengren;}
		}
		/// <summary>
		/// 生源地
		/// </summary>
		public string sSShengyuandi
		{
			set{ _sshengyuandi=value;}
			get{return _sshengyuandi;}
		}
		/// <summary>
		/// 火车站
		/// </summary>
		public string sSHuochezhan
		{
			set{ _shuochezhan=value;}
			get{return _shuochezhan;}
		}
		/// <summary>
		/// 奖惩：奖惩类型
		/// </summary>
		public string sSJType
		{
			// sSJType, sSJName, sSJMoney and sSJNote are four separate strings; the object carries
			// one value per field and no collection of entries.
			set{ _sjtype=value;}
			get{return _sjtype;}
		}
		/// <summary>
		/// 奖惩：奖惩名称
		/// </summary>
		public string sSJName
		{
			set{ _sjname=value;}
			get{return _sjname;}
		}
		/// <summary>
		/// 奖惩：奖惩金额
		/// </summary>
		public string sSJMoney
		{
			set{ _sjmoney=value;}
			get{return _sjmoney;}
		}
		/// <summary>
		/// 奖惩：奖惩说明
		/// </summary>
		public string sSJNote
		{
			set{ _sjnote=value;}
			get{return _sjnote;}
		}
		/// <summary>
		/// This group has type, name and note but no money property, unlike the sSJ, sSZ and sSD
		/// groups.
		/// </summary>
		public string sSCType
		{
			set{ _sctype=value;}
			get{return _sctype;}
		}
		public string sSCName
		{
			set{ _scname=value;}
			get{return _scname;}
		}
		public string sSCNote
		{
			set{ _scnote=value;}
			get{return _scnote;}
		}
		/// <summary>
		/// sSZType through sSZNote have the same shape as the sSJ group, including a money value
		/// held as text.
		/// </summary>
		public string sSZType
		{
			set{ _sztype=value;}
			get{return _sztype;}
		}
		public string sSZName
		{
			set{ _szname=value;}
			get{return _szname;}
		}
		public string sSZMoney
		{
			set{ _szmoney=value;}
			get{return _szmoney;}
		}
		public string sSZNote
		{
			set{ _sznote=value;}
			get{return _sznote;}
		}
		/// <summary>
		/// sSDType through sSDNote follow the same four-field shape, each stored independently.
		/// </summary>
		public string sSDType
		{
			set{ _sdtype=value;}
			get{return _sdtype;}
		}
		public string sSDName
		{
			set{ _sdname=value;}
			get{return _sdname;}
		}
		public string sSDMoney
		{
			set{ _sdmoney=value;}
			get{return _sdmoney;}
		}
		public string sSDNote
		{
			set{ _sdnote=value;}
			get{return _sdnote;}
		}
		/// <summary>
		/// sSStudentAdd1
		/// </summary>
		public string sSStudentAdd1
		{
			// sSStudentAdd1 through sSStudentAdd30 are thirty independent string slots whose
			// summaries only repeat their names; any meaning comes from the code that reads and
			// writes them.
			set{ _sstudentadd1=value;}
			get{return _sstudentadd1;}
		}
		/// <summary>
		/// sSStudentAdd2
		/// </summary>
		public string sSStudentAdd2
		{
			set{ _sstudentadd2=value;}
			get{return _sstudentadd2;}
		}
		/// <summary>
		/// sSStudentAdd3
		/// </summary>
		public string sSStudentAdd3
		{
			set{ _sstudentadd3=value;}
			get{return _sstudentadd3;}
		}
		/// <summary>
		/// sSStudentAdd4
		/// </summary>
		public string sSStudentAdd4
		{
			set{ _sstudentadd4=value;}
			get{return _sstudentadd4;}
		}
		/// <summary>
		/// sSStudentAdd5
		/// </summary>
		public string sSStudentAdd5
		{
			set{ _sstudentadd5=value;}
			get{return _sstudentadd5;}
		}
		/// <summary>
		/// sSStudentAdd6
		/// </summary>
		public string sSStudentAdd6
		{
			set{ _sstudentadd6=value;}
			get{return _sstudentadd6;}
		}
		/// <summary>
		/// sSStudentAdd7
		/// </summary>
		public string sSStudentAdd7
		{
			set{ _sstudentadd7=value;}
			get{return _sstudentadd7;}
		}
		/// <summary>
		/// sSStudentAdd8
		/// </summary>
		public string sSStudentAdd8
		{
			set{ _sstudentadd8=value;}
			get{return _sstudentadd8;}
		}
		/// <summary>
		/// sSStudentAdd9
		/// </summary>
		public string sSStudentAdd9
		{
			set{ _sstudentadd9=value;}
			get{return _sstudentadd9;}
		}
		/// <summary>
		/// sSStudentAdd10
		/// </summary>
		public string sSStudentAdd10
		{
			set{ _sstudentadd10=value;}
			get{return _sstudentadd10;}
		}
		/// <summary>
		/// sSStudentAdd11
		/// </summary>
		public string sSStudentAdd11
		{
			set{ _sstudentadd11=value;}
			get{return _sstudentadd11;}
		}
		/// <summary>
		/// sSStudentAdd12
		/// </summary>
		public string sSStudentAdd12
		{
			set{ _sstudentadd12=value;}
			get{return _sstudentadd12;}
		}
		/// <summary>
		/// sSStudentAdd13
		/// </summary>
		public string sSStudentAdd13
		{
			set{ _sstudentadd13=value;}
			get{return _sstudentadd13;}
		}
		/// <summary>
		/// sSStudentAdd14
		/// </summary>
		public string sSStudentAdd14
		{
			set{ _sstudentadd14=value;}
			get{return _sstudentadd14;}
		}
		/// <summary>
		/// sSStudentAdd15
		/// </summary>
		public string sSStudentAdd15
		{
			set{ _sstudentadd15=value;}
			get{return _sstudentadd15;}
		}
		/// <summary>
		/// sSStudentAdd16
		/// </summary>
		public string sSStudentAdd16
		{
			set{ _sstudentadd16=value;}
			get{return _sstudentadd16;}
		}
		/// <summary>
		/// sSStudentAdd17
		/// </summary>
		public string sSStudentAdd17
		{
			set{ _sstudentadd17=value;}
			get{return _sstudentadd17;}
		}
		/// <summary>
		/// sSStudentAdd18
		/// </summary>
		public string sSStudentAdd18
		{
			set{ _sstudentadd18=value;}
			get{return _sstudentadd18;}
		}
		/// <summary>
		/// sSStudentAdd19
		/// </summary>
		public string sSStudentAdd19
		{
			set{ _sstudentadd19=value;}
			get{return _sstudentadd19;}
		}
		/// <summary>
		/// sSStudentAdd20
		/// </summary>
		public string sSStudentAdd20
		{
			set{ _sstudentadd20=value;}
			get{return _sstudentadd20;}
		}
		/// <summary>
		/// sSStudentAdd21
		/// </summary>
		public string sSStudentAdd21
		{
			set{ _sstudentadd21=value;}
			get{return _sstudentadd21;}
		}
		/// <summary>
		/// sSStudentAdd22
		/// </summary>
		public string sSStudentAdd22
		{
			set{ _sstudentadd22=value;}
			get{return _sstudentadd22;}
		}
		/// <summary>
		/// sSStudentAdd23
		/// </summary>
		public string sSStudentAdd23
		{
			set{ _sstudentadd23=value;}
			get{return _sstudentadd23;}
		}
		/// <summary>
		/// sSStudentAdd24
		/// </summary>
		public string sSStudentAdd24
		{
			set{ _sstudentadd24=value;}
			get{return _sstudentadd24;}
		}
		/// <summary>
		/// sSStudentAdd25
		/// </summary>
		public string sSStudentAdd25
		{
			set{ _sstudentadd25=value;}
			get{return _sstudentadd25;}
		}
		/// <summary>
		/// sSStudentAdd26
		/// </summary>
		public string sSStudentAdd26
		{
			set{ _sstudentadd26=value;}
			get{return _sstudentadd26;}
		}
		/// <summary>
		/// sSStudentAdd27
		/// </summary>
		public string sSStudentAdd27
		{
			set{ _sstudentadd27=value;}
			get{return _sstudentadd27;}
		}
		/// <summary>
		/// sSStudentAdd28
		/// </summary>
		public string sSStudentAdd28
		{
			set{ _sstudentadd28=value;}
			get{return _sstudentadd28;}
		}
		/// <summary>
		/// sSStudentAdd29
		/// </summary>
		public string sSStudentAdd29
		{
			set{ _sstudentadd29=value;}
			get{return _sstudentadd29;}
		}
		/// <summary>
		/// sSStudentAdd30
		/// </summary>
		public string sSStudentAdd30
		{
			set{ _sstudentadd30=value;}
			get{return _sstudentadd30;}
		}
		public string sSRXSchool
		{
			set{ _srxschool=value;}
			get{return _srxschool;}
		}
		/// <summary>
		/// 国别
		/// </summary>
		public string sSGuoBie
		{
			set{ _sguobie=value;}
			get{return _sguobie;}
		}
		public string sSZkZeng
		{
			set{ _szkzeng=value;}
			get{return _szkzeng;}
		}
		/// <summary>
		/// The property name and its backing field _susher are spelled differently; both accessors
		/// reference _susher, so a rename must keep the getter and setter on the same field.
		/// </summary>
		public string sSSuShe
		{
			set{ _susher=value;}
			get{return _susher;}
		}
		/// <summary>
		/// 本科所学专业
		/// </summary>
		public string sSBenKeZhuanye
		{
			set{ _sbenkezhuanye=value;}
			get{return _sbenkezhuanye;}
		}
		/// <summary>
		/// 退免学情况
		/// </summary>
		public string sSTuiMian
		{
			set{ _stuimian=value;}
			get{return _stuimian;}
		}
		/// <summary>
		/// sSBJ1 through sSBJ9 are nine more independent slots, each with its own field, and no
		/// relationship between them is enforced.
		/// </summary>
		public string sSBJ1
		{
			set{ _sbj1=value;}
			get{return _sbj1;}
		}
		public string sSBJ2
		{
			set{ _sbj2=value;}
			get{return _sbj2;}
		}
		public string sSBJ3
		{
			set{ _sbj3=value;}
			get{return _sbj3;}
		}
		public string sSBJ4
		{
			set{ _sbj4=value;}
			get{return _sbj4;}
		}
		public string sSBJ5
		{
			set{ _sbj5=value;}
			get{return _sbj5;}
		}
		public string sSBJ6
		{
			set{ _sbj6=value;}
			get{return _sbj6;}
		}
		public string sSBJ7
		{
			set{ _sbj7=value;}
			get{return _sbj7;}
		}
		public string sSBJ8
		{
			set{ _sbj8=value;}
			get{return _sbj8;}
		}
		public string sSBJ9
		{
			set{ _sbj9=value;}
			get{return _sbj9;}
		}
		/// <summary>
		/// 高校类型
		/// </summary>
		public string sSSchoolType
		{
			set{ _sschooltype=value;}
			get{return _sschooltype;}
		}
		public string sSZhuce
		{
			set{ _szhuce=value;}
			get{return _szhuce;}
		}
		/// <summary>
		/// 入学类型
		/// </summary>
		public string sStudentInType
		{
			set{ _sstudentintype=value;}
			get{return _sstudentintype;}
		}
		/// <summary>
		/// Separate from sSkyDID; the two use different fields and this class never keeps them in
		/// step.
		/// </summary>
		public string sSkyDSDID
		{
			set{ _sskydsdid=value;}
			get{return _sskydsdid;}
		}
		/// <summary>
		/// Separate from sUserID; setting one does not change the other.
		/// </summary>
		public string sSkyDSUserID
		{
			set{ _sskydsuserid=value;}
			get{return _sskydsuserid;}
		}
		/// <summary>
		/// Stored like every other value, as a plain string with no check.
		/// </summary>
		public string sUState2013
		{
			set{ _ustate2013=value;}
			get{return _ustate2013;}
		}
		/// <summary>
		/// 学生组职务
		/// </summary>
		public string sSUClassPosition
		{
			// Backed by _sposition rather than a field named after the property. This value is
			// separate from sSPositions (_spositions) and sSZhiwu (_szhiwu), so the three can hold
			// different text.
			set{ _sposition=value;}
			get{return _sposition;}
		}
		public string sSUClassGroup
		{
			// Independent of sSUClassPosition; assigning a group does not change the position
			// value.
			set{ _sclassgroup=value;}
			get{return _sclassgroup;}
		}
		/// <summary>
		/// 规则ID
		/// </summary>
		public string sRuleID
		{
			// Held as text like the other identifiers, so an unset rule is simply null rather than
			// a sentinel number such as 0.
			set{ _sruleid=value;}
			get{return _sruleid;}
		}
		#endregion Model
	}
}
