/*
 * Holds one full student record as a flat set of strings. It covers identity and login, college,
 * major and class IDs, personal and contact details, archive text, payment and refund data, thirty
 * numbered reward-or-penalty slots, nine class slots and later additions. Every field is text,
 * including ages, dates and money amounts, so callers parse and validate them. S_SkyStudentReg
 * repeats most of these fields but lacks sRuleID through sUserWX, so converting between the two
 * means copying field by field.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkyStudent
    {
        public string iID;
        public string sUserID;
        public string sUserName;
        public string sUserPwd;

        /// <summary>
        /// College, major and class IDs are independent strings. Nothing here checks that the class
        /// belongs to that major or the major to that college.
        /// </summary>
        public string sSkyDID;
        public string sSkyPID;
        public string sSkyCID;
        public string sSState;
        public string sSPic; //照片
        public string sSSex; //性别
        /// <summary>
        /// A birth date kept as text. Stored as yyyy-MM-dd, its ordinal order matches date order,
        /// but "2001-9-1" sorts after "2001-10-1".
        /// </summary>
        public string sSAge; //年龄（日期）
        public string sSInd; //民族
        public string sSNational; //国籍
        public string sSEntryWay; //报到方式（考试，推荐，保送，自招）
        public string sSEntryDate; // 入学年份
        public string sSForms; //学习形式（原 进修方式）
        public string sSSystem; //学制 （原学习年限）
        public string sSLevel;
        public string sSRegistration; //政治面貌
        public string sSRegistrationDate; //加入时间
        public string sSCompany; //工作单位
        public string sSPositions; //学生职务
        public string sSCAddr; // 通信地址
        public string sSCPost; // 通信邮编
        public string sSCTel; // 通信电话
        public string sSFAddr; //现住地址
        public string sSFTel; //现住电话 
        public string sSPTel; //手机
        public string sSPEmail; //邮箱

        public string sSFace; //面貌
        public string sSAward; //奖惩
        public string sSChanges; //变动情况(档案)
        public string sSCVS; //简历（档案）
        public string sSFMembers; //家庭成员及主要社会关系
        public string sSSelfIdentification; //在校自我鉴定
        public string sSClassIdentification; //班组初步意见
        public string sSSchoolIdentification; //学校最后意见

        public string dCreateDate;
        public string sIP;
        //新增加的字段
        public string sSAdd1;
        public string sSAdd2;
        public string sSAdd3;
        public string sSAdd4;
        public string sSAdd5;
        public string sSAdd6;
        //缴费情况
        public string sSIsPayment;
        /// <summary>
        /// Money is held as text. decimal.Parse("12.50") under a culture that uses a comma as the
        /// decimal separator does not give 12.5, so parse with a fixed culture.
        /// </summary>
        public string iSPaymentMoney;
        public string sSPaymentNumber;
        //是否退费
        public string sSIsOut;
        //退费时间
        public string sSOutDate;
        //退费原因
        public string sSOutReason;
        //校方审批签章
        public string sSOutAgree;
        public string sSIsOutMoney;
        //退费金額
        public string iSOutMoney;
        //存款凭证单据号
        public string sSAccount;
        //健康状况
        public string sSDisability;
        //个人情况 职务
        public string sSZhiwu;
        //个人情况 作品
        public string sSZuopin;
        //个人情况 特长
        public string sSTechang;
        //个人情况 综合
        public string sSZonghe;
        //家庭情况
        public string sSJiafang;
        //家庭情况 其他
        public string sSQita;
        //入学情况 政治
        public string sSZhengzhi;
        //入学情况
        public string sSCYM;
        //入学情况
        public string sSBDate;
        //入学情况 层次
        public string sSCengren;
        //入学情况
        public string sSShengyuandi;
        //入学情况
        public string sSHuochezhan;

        //缴费
        public string sSJType;
        public string sSJName;
        public string sSJMoney;
        public string sSJNote;
        //消费
        public string sSCType;
        /// <summary>
        /// The spending group has a name and a note but no amount field, unlike the payment, gift
        /// and refund groups.
        /// </summary>
        public string sSCName;
        public string sSCNote;
        //赠予
        public string sSZType;
        public string sSZName;
        public string sSZMoney;
        public string sSZNote;
        //退费
        public string sSDType;
        public string sSDName;
        public string sSDMoney;
        public string sSDNote;
        //学生奖惩
        public string sSStudentAdd1;
        /// <summary>
        /// Slots 1 to 30 carry no per-slot meaning in this type. Code that reads them must agree on
        /// what each index holds.
        /// </summary>
        public string sSStudentAdd2;
        public string sSStudentAdd3;
        public string sSStudentAdd4;
        public string sSStudentAdd5;
        public string sSStudentAdd6;
        public string sSStudentAdd7;
        public string sSStudentAdd8;
        public string sSStudentAdd9;
        public string sSStudentAdd10;
        public string sSStudentAdd11;
        public string sSStudentAdd12;
        public string sSStudentAdd13;
        public string sSStudentAdd14;
        public string sSStudentAdd15;
        public string sSStudentAdd16;
        public string sSStudentAdd17;
        public string sSStudentAdd18;
        public string sSStudentAdd19;
        public string sSStudentAdd20;
        public string sSStudentAdd21;
        public string sSStudentAdd22;
        public string sSStudentAdd23;
        public string sSStudentAdd24;
        public string sSStudentAdd25;
        public string sSStudentAdd26;
        public string sSStudentAdd27;
        public string sSStudentAdd28;
        public string sSStudentAdd29;
        public string sSStudentAdd30;
        //入学校
        public string sSRXSchool;
        //国别
        public string sSGuoBie;
        //自考专业
        public string sSZkZeng;
        //宿舍
        public string sSSuShe;
        //原本专业
        public string sSBenKeZhuanye;
        //退免
        public string sSTuiMian;
        //班级组合
        public string sSBJ1; //班级

        public string sSBJ2;　　//班级

        /// <summary>
        /// The nine sSBJ slots are separate fields, not an array, so code walking them must name
        /// each one, and adding a tenth means adding a new field.
        /// </summary>
        public string sSBJ3;　

        public string sSBJ4;　　//班级

        public string sSBJ5;　　//班级

        public string sSBJ6;　　//班级

        public string sSBJ7;　　//班级　

        public string sSBJ8;　　//班级　

        public string sSBJ9;　　//班级
        public string sSSchoolType;
        //注冊
        public string sSZhuce;
        public string sStudentInType;//new
        public string sSkyDSDID;//Add
        public string sSkyDSUserID;//Keyword 
        public string sUState2013;
        public string sSUClassPosition;
        public string sSUClassGroup;
        public string sIssuedAt;
        /// <summary>
        /// Both dates are text like the rest, so range checks such as an effective-from date need
        /// parsing before any comparison.
        /// </summary>
        public string sEffectedDate;

        /// <summary>
        /// Fields from sRuleID down to sUserWX exist only here and not in S_SkyStudentReg, so a
        /// registration copied into this type leaves them null.
        /// </summary>
        public string sRuleID;//规则ID
        public string sSkyStudentType;
        public string sSkyHoldover;
        /// <summary>
        /// A date held as text. An empty or null value cannot be parsed, so check it before calling
        /// DateTime.Parse.
        /// </summary>
        public string sUserLockDate;
        public string sUserQQ;
        public string sUserWX;
    }



}
