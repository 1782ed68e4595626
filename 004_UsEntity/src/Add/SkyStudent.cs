/*
 * Holds one student record as a flat set of public string properties with no logic, checks or
 * constructor of its own, so every member is null until a caller sets it. Because it is a class,
 * all variables holding the same instance see the same values, and any caller can change any
 * member. Numbers, dates, flags and codes are all text, so any sum, ordering or range check must
 * parse them first.
 */
namespace Us.Entity.Add
{
    /// <summary>
    /// 学生
    /// </summary>
    public class SkyStudent
    {
        public string sSkyStudentType { get; set; }
        /// <summary>
        /// Kept as a string even though it is named like a number. Code that needs a numeric key
        /// must parse it, and int.Parse throws on null or empty input.
        /// </summary>
        public string iID { get; set; }
        public string sUserID { get; set; }
        public string sUserName { get; set; }
        public string sUserPwd { get; set; }
        public string sSkyDID { get; set; }
        public string sSkyPID { get; set; }
        public string sSkyCID { get; set; }
        public string sSState { get; set; }
        public string sSPic { get; set; }
        public string sSSex { get; set; }
        /// <summary>
        /// Stored as text, so comparing two ages as strings uses character order: ordinally "9"
        /// sorts after "18". Parse to a number before sorting or range checks.
        /// </summary>
        public string sSAge { get; set; }
        public string sSInd { get; set; }
        public string sSNational { get; set; }
        public string sSEntryWay { get; set; }
        /// <summary>
        /// Dates here and in the other date members are plain strings in whatever format the writer
        /// used. As text, "2013-10-1" sorts before "2013-9-1" even though it is later, so convert
        /// to DateTime before ordering.
        /// </summary>
        public string sSEntryDate { get; set; }
        public string sSForms { get; set; }
        public string sSSystem { get; set; }
        public string sSLevel { get; set; }
        public string sSRegistration { get; set; }
        public string sSRegistrationDate { get; set; }
        public string sSCompany { get; set; }
        public string sSPositions { get; set; }
        public string sSCAddr { get; set; }
        public string sSCPost { get; set; }
        public string sSCTel { get; set; }
        public string sSFAddr { get; set; }
        public string sSFTel { get; set; }
        public string sSPTel { get; set; }
        public string sSPEmail { get; set; }
        public string sSFace { get; set; }
        public string sSAward { get; set; }
        public string sSChanges { get; set; }
        public string sSCVS { get; set; }
        public string sSFMembers { get; set; }
        public string sSSelfIdentification { get; set; }
        public string sSClassIdentification { get; set; }
        public string sSSchoolIdentification { get; set; }
        public string dCreateDate { get; set; }
        public string sIP { get; set; }
        /// <summary>
        /// The six sSAdd members are independent strings. The class neither ties their values
        /// together nor checks that they hold the kinds of data their comments name.
        /// </summary>
        public string sSAdd1 { get; set; }//入学年月
        public string sSAdd2 { get; set; }//发证日期
        public string sSAdd3 { get; set; }//最迟毕业日期
        public string sSAdd4 { get; set; }//身份证
        public string sSAdd5 { get; set; }//绑定卡号
        public string sSAdd6 { get; set; }//备用开关
        /// <summary>
        /// The payment flag and the amount and number after it are separate strings. Setting one
        /// leaves the others as they were, so code that records a payment must set each member
        /// itself.
        /// </summary>
        public string sSIsPayment { get; set; }
        public string iSPaymentMoney { get; set; }
        public string sSPaymentNumber { get; set; }
        /// <summary>
        /// The sSOut group likewise holds a flag, date, reason, agreement and money as unrelated
        /// strings. Nothing here checks that they agree with each other.
        /// </summary>
        public string sSIsOut { get; set; }
        public string sSOutDate { get; set; }
        public string sSOutReason { get; set; }
        public string sSOutAgree { get; set; }
        public string sSIsOutMoney { get; set; }
        public string iSOutMoney { get; set; }
        public string sSAccount { get; set; }
        public string sSDisability { get; set; }
        public string sSZhiwu { get; set; }
        public string sSZuopin { get; set; }
        public string sSTechang { get; set; }
        public string sSZonghe { get; set; }
        public string sSJiafang { get; set; }
        public string sSQita { get; set; }
        public string sSZhengzhi { get; set; }
        public string sSCYM { get; set; }//出(入)团年月
        public string sSBDate { get; set; }//毕(结)业时间
        public string sSCengren { get; set; }//应届
        public string sSShengyuandi { get; set; }//生源地
        public string sSHuochezhan { get; set; }//火车站
        public string sSJType { get; set; }//学生结业称号类
        public string sSJName { get; set; }//学生结业称号名称
        public string sSJMoney { get; set; }//学生结业称号金额
        public string sSJNote { get; set; }//学生结业称号备注
        public string sSCType { get; set; }//考试名称
        public string sSCName { get; set; }//考试内容
        public string sSCNote { get; set; }//考试备注
        public string sSZType { get; set; }//证书类
        public string sSZName { get; set; }//证书名称
        public string sSZMoney { get; set; }//证书金额
        public string sSZNote { get; set; }//证书备注
        public string sSDType { get; set; }//电话短信类
        public string sSDName { get; set; }//电话短信内容
        public string sSDMoney { get; set; }//电话短信金额
        public string sSDNote { get; set; }//电话短信备注
        /// <summary>
        /// These are thirty numbered slots with no meaning given here. A thirty-first value has no
        /// property.
        /// </summary>
        public string sSStudentAdd1 { get; set; }
        public string sSStudentAdd2 { get; set; }
        public string sSStudentAdd3 { get; set; }
        public string sSStudentAdd4 { get; set; }
        public string sSStudentAdd5 { get; set; }
        public string sSStudentAdd6 { get; set; }
        public string sSStudentAdd7 { get; set; }
        public string sSStudentAdd8 { get; set; }
        public string sSStudentAdd9 { get; set; }
        public string sSStudentAdd10 { get; set; }
        public string sSStudentAdd11 { get; set; }
        public string sSStudentAdd12 { get; set; }
        public string sSStudentAdd13 { get; set; }
        public string sSStudentAdd14 { get; set; }
        public string sSStudentAdd15 { get; set; }
        public string sSStudentAdd16 { get; set; }
        public string sSStudentAdd17 { get; set; }
        public string sSStudentAdd18 { get; set; }
        public string sSStudentAdd19 { get; set; }
        public string sSStudentAdd20 { get; set; }
        public string sSStudentAdd21 { get; set; }
        public string sSStudentAdd22 { get; set; }
        public string sSStudentAdd23 { get; set; }
        public string sSStudentAdd24 { get; set; }
        public string sSStudentAdd25 { get; set; }
        public string sSStudentAdd26 { get; set; }
        public string sSStudentAdd27 { get; set; }
        public string sSStudentAdd28 { get; set; }
        public string sSStudentAdd29 { get; set; }
        public string sSStudentAdd30 { get; set; }
        public string sSRXSchool { get; set; }//入学学校
        public string sSGuoBie { get; set; }//国别 其他
        public string sSZkZeng { get; set; }//专升本专升专
        public string sSSuShe { get; set; }//宿舍6 宿舍号
        public string sSBenKeZhuanye { get; set; }//本科专业
        public string sSTuiMian { get; set; }//退免
        /// <summary>
        /// sSBJ1 to sSBJ9 are nine independent strings. Nothing here links them or limits which of
        /// them are filled.
        /// </summary>
        public string sSBJ1 { get; set; }//适应性部分
        public string sSBJ2 { get; set; }
        public string sSBJ3 { get; set; }
        public string sSBJ4 { get; set; }
        public string sSBJ5 { get; set; }
        public string sSBJ6 { get; set; }
        public string sSBJ7 { get; set; }
        public string sSBJ8 { get; set; }
        public string sSBJ9 { get; set; }
        public string sSSchoolType { get; set; }//学校类别 成人中专 共青团学校
        public string sSZhuce { get; set; }//学校类别注释
        public string sStudentInType { get; set; }//学生类型 山东省非学历教育培训证书统一电子注册
        public string sSkyDSDID { get; set; }//学校
        public string sSkyDSUserID { get; set; }//系部

        /// <summary>
        /// Any string is accepted here, including null, empty text or a code outside the listed
        /// ones. Only the code that writes this member keeps the listed values.
        /// </summary>
        public string sUState2013 { get; set; }//当前状态 1 已入学 2 休学 3 离校 4 心理障碍 5 复学

        /// <summary>
        /// The value is stored whole, in the shape shown in its comment. Nothing here splits it, so
        /// code that needs one part must split the text itself.
        /// </summary>
        public string sSUClassPosition { get; set; }//宿舍床位 107X002X011
        public string sSUClassGroup { get; set; }//宿舍成员 生活委员 YP02
        public string sIssuedAt { get; set; }//发证单位
        public string sEffectedDate { get; set; }//证件有效起始时间
        public string sRuleID { get; set; }//班级规则
    }
}
