/*
 * Holds one teacher record as a flat set of public string properties with no logic. Since no
 * constructor is declared, the implicit one leaves every member null. Many member names match
 * those in SkyStudent, but the two classes share no base type, so values must be copied member by
 * member between them.
 */
namespace Us.Entity.Add
{
    /// <summary>
    /// 教师
    /// </summary>
    public class SkyTeacher
    {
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
        /// The creation time is a string that the class does not fill in, so it stays null unless a
        /// caller sets it.
        /// </summary>
        public string dCreateDate { get; set; }
        public string sIP { get; set; }
        public string sTArticle { get; set; }
        public string sTReward { get; set; }
        public string sTPunishment { get; set; }
        public string sTPaper { get; set; }
        public string sTPatent { get; set; }
        public string sTOnthe { get; set; }
        public string sTResearch { get; set; }
        public string sTAbroad { get; set; }
        public string sTEducation { get; set; }
        public string sTeacherType { get; set; }//教师类型 班主任 ，专业课，语文课，、
        public string sSZhengzhi { get; set; }//政治面貌 : 中共党员，中共预备党员，共青团员，民革会员，民盟盟员，民建会员，民进会员，农工党党员，致公党党员，九三学社社员，台盟盟员，无党派民主人士，群众。
        /// <summary>
        /// sSTeacherXZ and sSTeacherZC are two separate title strings. Writing one never updates
        /// the other, and neither is limited to the levels listed in the comments.
        /// </summary>
        public string sSTeacherXZ { get; set; }//职称（无职称，其他，员级，助理级，中级，副高级，正高级）
        public string sSTeacherZC { get; set; }//职称 山东省众创制 教师职称：正高级、副高级、中级和其他专业技术等级等。
        //            高级
        //正高级
        //副高级
        //中级
        //初级
        //无
        public string sSTeacherXL { get; set; }//学历  高中以下 中师(中专) 高中 大专 本科 研究生 其中： 硕士研究生   博士研究生
        public string sSTeacherZY { get; set; }//专业职务 毕业院校 专业 学位 毕业时间
        /// <summary>
        /// Held as text, so leading zeros in the number are kept. Converting it to an integer would
        /// drop them.
        /// </summary>
        public string sSTeacherNumber { get; set; }//教师编号 = 山东教学统计卡制 省
        public string sSTeacherXW { get; set; }//学位 学士，硕士、博士、无学位
        /// <summary>
        /// Any string is accepted, so codes outside the listed ones, empty text or null all pass
        /// through this type unchanged.
        /// </summary>
        public string sUState2013 { get; set; }//当前状态 1 在职 2 退休 3 离散
        public string sFGangWei { get; set; }//岗位职务
        /// <summary>
        /// Like the other time members, this is text, so string ordering can misplace values.
        /// Ordinally "2009-12" sorts before "2009-9" even though December is later, so parse before
        /// comparing.
        /// </summary>
        public string sFPinRenshijian { get; set; }//聘任时间
        public string sFJishudengji { get; set; }//技术职务等级
        public string sFPingdingshijian { get; set; }//评定时间
        /// <summary>
        /// The native place is one string. The province, city and county shown in its comment are
        /// not split into separate members.
        /// </summary>
        public string sFJiguan { get; set; }//籍 贯 山东 省市 威海 县市 文登区
        public string sFYSxueli { get; set; }//院校学历（学制）
        public string sFYSBiyeyuanxiao { get; set; }//毕业院校
        public string sFYSxuezhi { get; set; }//学制
        public string sFYSxuewei { get; set; }//学位
        public string sFYSbiyeshijian { get; set; }//毕业时间
        public string sFZZxueli { get; set; }//最 最高学历
        public string sFZZBiyeyuanxiao { get; set; }//毕业院校
        public string sFZZXuexixingshi { get; set; }//学习形式
        public string sFZZXuezhi { get; set; }//学制
        public string sFZZBiyeshijian { get; set; }//毕业时间
        public string sFJishutechang { get; set; }//技术特长
        public string sFRuzhishijian { get; set; }//任职时间
        public string sFLizhishijian { get; set; }//离职时间
        public string sFLizhiyuanyin { get; set; }//原因(离职原因)
        public string sFJiaoshoukemu { get; set; }//教授课目
        //数据为 {日期}，{担任学校课程名称} 分段
        public string sFDate1 { get; set; }//班主任第一日期
        public string sFWork1 { get; set; }//班主任第一内容
        public string sFDate2 { get; set; }
        public string sFWork2 { get; set; }
        public string sFDate3 { get; set; }
        public string sFWork3 { get; set; }
        public string sFDate4 { get; set; }
        public string sFWork4 { get; set; }
        public string sFDate5 { get; set; }
        public string sFWork5 { get; set; }
        public string sFNote { get; set; }
        // 执教资格证丢失的, 填写补证原因及证件名称.

        //任课证件种类: 1: 普通话等级证书   2: 计算机等级证书  3: 省教师资格统一考试证书

        public string sFZJType { get; set; }
        public string sFRudangshijian { get; set; }//入党时间
        public string sIssuedAt { get; set; }//发证单位
        public string sEffectedDate { get; set; }//证件有效起始时间
    }
}
