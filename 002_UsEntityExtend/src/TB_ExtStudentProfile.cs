namespace Us.Entity.Extend
{
    /// <summary>
    /// 学生实习档案
    /// </summary>
    public class TB_ExtStudentProfile
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 档案编号
        /// </summary>
        public string sProID { get; set; }
        /// <summary>
        /// 所属院系
        /// </summary>
        public string sSkyDID { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        public string sSkyPID { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string sUserSex { get; set; }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string sSPEmail { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sUserTel { get; set; }
        /// <summary>
        /// 照片
        /// </summary>
        public string sUserPic { get; set; }
        /// <summary>
        /// 自我介绍
        /// </summary>
        public string sSZJX { get; set; }
        /// <summary>
        /// 获奖情况
        /// </summary>
        public string sSHJQK { get; set; }
        /// <summary>
        /// 主要经历
        /// </summary>
        public string sSZYJL { get; set; }
        /// <summary>
        /// 档案名称
        /// </summary>
        public string sProName { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 简历状态
        /// </summary>
        public string sProState { get; set; }
        /// <summary>
        /// 求职意向
        /// </summary>
        public string sSQZYX { get; set; }
        /// <summary>
        /// 爱好特长
        /// </summary>
        public string sSAHTC { get; set; }
        /// <summary>
        /// 出生年月
        /// </summary>
        public string sUserDate { get; set; }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string sUserInd { get; set; }
        /// <summary>
        /// 民族
        /// </summary>
        public string sUserMZ { get; set; }
        /// <summary>
        /// 政治面貌
        /// </summary>
        public string sUserZZMM { get; set; }
        /// <summary>
        /// 生源地
        /// </summary>
        public string sUserSYD { get; set; }
        /// <summary>
        /// 家庭地址
        /// </summary>
        public string sUserJTDZ { get; set; }
        /// <summary>
        /// 班级职务
        /// </summary>
        public string sUserBJZW { get; set; }
        /// <summary>
        /// 学制
        /// </summary>
        public string sSsystem { get; set; }
        /// <summary>
        /// 国别
        /// </summary>
        public string sSGuoBie { get; set; }
        /// <summary>
        /// 入学日期
        /// </summary>
        public string sSEntryDate { get; set; }
        /// <summary>
        /// 减免金额
        /// </summary>
        public string sSZMoney { get; set; }
        /// <summary>
        /// 入学方式
        /// </summary>
        public string sSEntryWay { get; set; }
        /// <summary>
        /// 户口类型
        /// </summary>
        public string sSAccount { get; set; }
        /// <summary>
        /// 是否交费
        /// </summary>
        public string sSIsPayment { get; set; }
        /// <summary>
        /// 备注信息
        /// </summary>
        public string sSBJ8 { get; set; }
        /// <summary>
        /// 备注信息2
        /// </summary>
        public string sSBJ9 { get; set; }
        /// <summary>
        /// 简短评述
        /// </summary>
        public string sSJNote { get; set; }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string sSCPost { get; set; }
        /// <summary>
        /// 备注说明
        /// </summary>
        public string sSBZSM { get; set; }
        /// <summary>
        /// 补充信息1
        /// </summary>
        public string sSStudentAdd1 { get; set; }
        /// <summary>
        /// 补充信息2
        /// </summary>
        public string sSStudentAdd2 { get; set; }
        /// <summary>
        /// 补充信息3
        /// </summary>
        public string sSStudentAdd3 { get; set; }
        /// <summary>
        /// 补充信息4
        /// </summary>
        public string sSStudentAdd4 { get; set; }
        /// <summary>
        /// 补充信息5
        /// </summary>
        public string sSStudentAdd5 { get; set; }
        /// <summary>
        /// 补充信息6
        /// </summary>
        public string sSStudentAdd6 { get; set; }
        /// <summary>
        /// 补充信息7
        /// </summary>
        public string sSStudentAdd7 { get; set; }
        /// <summary>
        /// 补充信息8
        /// </summary>
        public string sSStudentAdd8 { get; set; }
        /// <summary>
        /// 补充信息9
        /// </summary>
        public string sSStudentAdd9 { get; set; }
        /// <summary>
        /// 补充信息10
        /// </summary>
        public string sSStudentAdd10 { get; set; }
        /// <summary>
        /// 补充信息11
        /// </summary>
        public string sSStudentAdd11 { get; set; }
        /// <summary>
        /// 补充信息12
        /// </summary>
        public string sSStudentAdd12 { get; set; }
        /// <summary>
        /// 补充信息13
        /// </summary>
        public string sSStudentAdd13 { get; set; }
        /// <summary>
        /// 补充信息14
        /// </summary>
        public string sSStudentAdd14 { get; set; }
        /// <summary>
        /// 补充信息15
        /// </summary>
        public string sSStudentAdd15 { get; set; }
        /// <summary>
        /// 补充信息16
        /// </summary>
        public string sSStudentAdd16 { get; set; }
        /// <summary>
        /// 补充信息17
        /// </summary>
        public string sSStudentAdd17 { get; set; }
        /// <summary>
        /// 补充信息18
        /// </summary>
        public string sSStudentAdd18 { get; set; }
        /// <summary>
        /// 补充信息19
        /// </summary>
        public string sSStudentAdd19 { get; set; }
        /// <summary>
        /// 补充信息20
        /// </summary>
        public string sSStudentAdd20 { get; set; }
        /// <summary>
        /// 补充信息21
        /// </summary>
        public string sSStudentAdd21 { get; set; }
        /// <summary>
        /// 补充信息22
        /// </summary>
        public string sSStudentAdd22 { get; set; }
        /// <summary>
        /// 补充信息23
        /// </summary>
        public string sSStudentAdd23 { get; set; }
        /// <summary>
        /// 补充信息24
        /// </summary>
        public string sSStudentAdd24 { get; set; }
        /// <summary>
        /// 补充信息25
        /// </summary>
        public string sSStudentAdd25 { get; set; }
        /// <summary>
        /// 补充信息26
        /// </summary>
        public string sSStudentAdd26 { get; set; }
        /// <summary>
        /// 补充信息27
        /// </summary>
        public string sSStudentAdd27 { get; set; }
        /// <summary>
        /// 补充信息28
        /// </summary>
        public string sSStudentAdd28 { get; set; }
        /// <summary>
        /// 补充信息29
        /// </summary>
        public string sSStudentAdd29 { get; set; }
        /// <summary>
        /// 补充信息30
        /// </summary>
        public string sSStudentAdd30 { get; set; }
        /// <summary>
        /// 在校表现
        /// </summary>
        public string sSZXBX { get; set; }
        /// <summary>
        /// 附件
        /// </summary>
        public string sUserAttach { get; set; }

        public TB_ExtStudentProfile() { }
    }
}
