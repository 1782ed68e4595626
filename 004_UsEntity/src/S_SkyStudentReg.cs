/*
 * Holds one student registration with the same flat string layout as S_SkyStudent, minus the rule,
 * type, holdover, lock date and two contact fields at its end. The comments of the two types label
 * some shared fields differently: sSNational is native place here but nationality there, and
 * sSSelfIdentification is an ID number here but a self-assessment there. A value copied across may
 * therefore be read under a different meaning.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_SkyStudentReg
    {
        public string iID;
        //学号
        public string sUserID;
        //姓名
        public string sUserName;
        //密码
        public string sUserPwd;
        //学院
        public string sSkyDID;
        //专业
        public string sSkyPID;
        //班级
        public string sSkyCID;
        //成员状态
        public string sSState;
        //照片
        public string sSPic;
        //性别
        public string sSSex;
        //出生年月
        public string sSAge;
        //民族
        public string sSInd;
        //籍贯
        public string sSNational;
        //入学方式
        public string sSEntryWay;
        /// <summary>
        /// Entry date is text. A null value from a default instance acts as empty in string
        /// concatenation but throws on member calls such as Trim.
        /// </summary>
        public string sSEntryDate;
        //学习形式
        public string sSForms;
        //学制
        public string sSSystem;
        //学生来源
        public string sSLevel;
        //政治面貌
        public string sSRegistration;
        public string sSRegistrationDate;
        //单位
        public string sSCompany;
        //部门
        public string sSPositions;

        /// <summary>
        /// Address, postcode, phone and email fields are free text, with no format checks in this
        /// type.
        /// </summary>
        public string sSCAddr;
        public string sSCPost;
        public string sSCTel;
        public string sSFAddr;
        public string sSFTel;
        public string sSPTel;
        public string sSPEmail;

        public string sSFace;
        public string sSAward;
        public string sSChanges;
        public string sSCVS;
        public string sSFMembers;
        //身份证号
        public string sSSelfIdentification;

        public string sSClassIdentification;
        public string sSSchoolIdentification;
        public string dCreateDate;
        public string sIP;
        /// <summary>
        /// Six numbered spare slots follow. Only sSAdd2 and sSAdd3 carry labels, so the meaning of
        /// the others is set by the code that writes them.
        /// </summary>
        public string sSAdd1;
        //填报单位
        public string sSAdd2;
        //备用
        public string sSAdd3;
        public string sSAdd4;
        public string sSAdd5;
        public string sSAdd6;

        public string sSIsPayment;
        /// <summary>
        /// Payment and refund amounts are text. "100" and "100.00" differ as strings but are equal
        /// as numbers, so compare the parsed values.
        /// </summary>
        public string iSPaymentMoney;
        public string sSPaymentNumber;
        public string sSIsOut;
        public string sSOutDate;
        public string sSOutReason;
        public string sSOutAgree;
        public string sSIsOutMoney;
        /// <summary>
        /// The refund amount sits apart from sSIsOutMoney, and nothing in this type ties the two
        /// together.
        /// </summary>
        public string iSOutMoney;
        public string sSAccount;

        public string sSDisability;
        public string sSZhiwu;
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

        /// <summary>
        /// Four groups of type, name, amount and note cover payment, spending, gifts and refunds.
        /// The spending group has no amount field.
        /// </summary>
        public string sSJType;
        public string sSJName;
        public string sSJMoney;
        public string sSJNote;
        //消费
        public string sSCType;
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
        /// <summary>
        /// Thirty numbered slots stored as separate fields. A loop over them needs reflection or an
        /// explicit list of all thirty names.
        /// </summary>
        public string sSStudentAdd1;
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
        public string sSRXSchool;
        public string sSGuoBie;
        public string sSZkZeng;
        public string sSSuShe;
        public string sSBenKeZhuanye;
        public string sSTuiMian;

        //班级组合
        public string sSBJ1; //班级
        public string sSBJ2;　　//班级
        /// <summary>
        /// The nine class slots mirror those in S_SkyStudent one for one.
        /// </summary>
        public string sSBJ3;　

        public string sSBJ4;　　//班级
        public string sSBJ5;　　//班级
        public string sSBJ6;　　//班级
        public string sSBJ7;　　//班级　

        public string sSBJ8;　　//班级　
        public string sSBJ9;　　//班级

        public string sSSchoolType;
        public string sSZhuce;
        ///学生类别
        public string sStudentInType;
        public string sSkyDSDID;
        public string sSkyDSUserID;
        public string sUState2013;

        /// <summary>
        /// These trailing fields match S_SkyStudent, which continues with six more after
        /// sEffectedDate.
        /// </summary>
        public string sSUClassPosition;
        public string sSUClassGroup;
        public string sIssuedAt;
        public string sEffectedDate;
    }
}
