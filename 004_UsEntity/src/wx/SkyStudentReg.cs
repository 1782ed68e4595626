/*
 * A flat record made only of string auto-properties, with no constructor or logic, so every value
 * is null until a caller sets it. It carries the same members as SkyStudentReg1, plus sIssuedAt
 * and sEffectedDate at the end. Money, ages, dates and counters are all kept as text, so callers
 * must parse them and decide what an empty or malformed value means.
 */
namespace Us.Entity.wx
{
    public class SkyStudentReg
    {
        /// <summary>
        /// iID is text like the rest, and comparing ids as strings orders "10" before "9", so a
        /// numeric sort needs a parse first.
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
        public string sSAge { get; set; }
        public string sSInd { get; set; }
        public string sSNational { get; set; }
        public string sSEntryWay { get; set; }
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
        /// <summary>
        /// dCreateDate is free text: this class neither stamps it nor checks its format, unlike the
        /// work classes, whose bool constructor sets it from the clock.
        /// </summary>
        public string dCreateDate { get; set; }
        public string sIP { get; set; }
        /// <summary>
        /// sSAdd1 to sSAdd6 are six separate properties rather than a collection, so code that
        /// handles them in turn has to name each one.
        /// </summary>
        public string sSAdd1 { get; set; }
        public string sSAdd2 { get; set; }
        public string sSAdd3 { get; set; }
        public string sSAdd4 { get; set; }
        public string sSAdd5 { get; set; }
        public string sSAdd6 { get; set; }
        /// <summary>
        /// sSIsPayment, iSPaymentMoney and sSPaymentNumber are independent strings, and the class
        /// enforces no rule linking their values.
        /// </summary>
        public string sSIsPayment { get; set; }
        public string iSPaymentMoney { get; set; }
        public string sSPaymentNumber { get; set; }
        /// <summary>
        /// The six properties from sSIsOut to iSOutMoney likewise carry no checks between them, and
        /// sSOutDate is text with no fixed format.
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
        public string sSCYM { get; set; }
        public string sSBDate { get; set; }
        public string sSCengren { get; set; }
        public string sSShengyuandi { get; set; }
        public string sSHuochezhan { get; set; }
        /// <summary>
        /// Four groups follow, marked by the letters J, C, Z and D, each with Type, Name and Note
        /// properties; J, Z and D also have a Money property, while C has none.
        /// </summary>
        public string sSJType { get; set; }
        public string sSJName { get; set; }
        public string sSJMoney { get; set; }
        public string sSJNote { get; set; }
        public string sSCType { get; set; }
        public string sSCName { get; set; }
        public string sSCNote { get; set; }
        public string sSZType { get; set; }
        public string sSZName { get; set; }
        public string sSZMoney { get; set; }
        public string sSZNote { get; set; }
        public string sSDType { get; set; }
        public string sSDName { get; set; }
        public string sSDMoney { get; set; }
        public string sSDNote { get; set; }
        /// <summary>
        /// sSStudentAdd1 through sSStudentAdd30 are thirty separate string slots with no indexer,
        /// so a loop over them needs reflection or an explicit list of names.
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
        public string sSRXSchool { get; set; }
        public string sSGuoBie { get; set; }
        public string sSZkZeng { get; set; }
        public string sSSuShe { get; set; }
        public string sSBenKeZhuanye { get; set; }
        public string sSTuiMian { get; set; }
        /// <summary>
        /// sSBJ1 through sSBJ9 form a nine-slot series of the same separate kind.
        /// </summary>
        public string sSBJ1 { get; set; }
        public string sSBJ2 { get; set; }
        public string sSBJ3 { get; set; }
        public string sSBJ4 { get; set; }
        public string sSBJ5 { get; set; }
        public string sSBJ6 { get; set; }
        public string sSBJ7 { get; set; }
        public string sSBJ8 { get; set; }
        public string sSBJ9 { get; set; }
        public string sSSchoolType { get; set; }
        public string sSZhuce { get; set; }
        public string sStudentInType { get; set; }
        /// <summary>
        /// sSkyDSDID and sSkyDSUserID are stored as bare strings, and no reference to another
        /// object is held.
        /// </summary>
        public string sSkyDSDID { get; set; }
        public string sSkyDSUserID { get; set; }

        public string sUState2013 { get; set; }

        /// <summary>
        /// These two class-related properties are the last members shared with SkyStudentReg1; the
        /// two documented members below exist only on this class, so copying to or from the other
        /// type leaves them out.
        /// </summary>
        public string sSUClassPosition { get; set; }
        public string sSUClassGroup { get; set; }
        /// <summary>
        /// 院校名称
        /// </summary>
        public string sIssuedAt { get; set; }

        /// <summary>
        /// 有效期限起止时间
        /// </summary>
        public string sEffectedDate { get; set; }
    }
}
