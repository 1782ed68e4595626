namespace Us.Entity.Extend
{
    /// <summary>
    /// 毕业生去向
    /// </summary>
    public class TB_ExtStudentDirection
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 企业编号
        /// </summary>
        public string iCID { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public string sDNumber { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string sCName { get; set; }
        /// <summary>
        /// 职位名称
        /// </summary>
        public string sJName { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 所属院系
        /// </summary>
        public string sSkyDID { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        public string sSkyPID { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 薪资待遇
        /// </summary>
        public string sWSalary { get; set; }
        /// <summary>
        /// 去向状态
        /// </summary>
        public string sDirectionStatus { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sUserTel { get; set; }
        /// <summary>
        /// 照片
        /// </summary>
        public string sUserPic { get; set; }
        /// <summary>
        /// 职位说明
        /// </summary>
        public string sUInfo { get; set; }
        /// <summary>
        /// 获奖信息
        /// </summary>
        public string sSHJXX { get; set; }
        /// <summary>
        /// 惩罚信息
        /// </summary>
        public string sSCFXX { get; set; }
        /// <summary>
        /// 特长信息
        /// </summary>
        public string sSTCXX { get; set; }
        /// <summary>
        /// 社会实践
        /// </summary>
        public string sSSHSJ { get; set; }
        /// <summary>
        /// 综合实践
        /// </summary>
        public string sSZHSJ { get; set; }
        /// <summary>
        /// 学院评价
        /// </summary>
        public string sSXYPJ { get; set; }
        /// <summary>
        /// 企业评价
        /// </summary>
        public string sSQYPJ { get; set; }
        /// <summary>
        /// 实习总结
        /// </summary>
        public string sInternshipSummary { get; set; }
        /// <summary>
        /// 单位评语
        /// </summary>
        public string sUnitComments { get; set; }
        /// <summary>
        /// 教师评语
        /// </summary>
        public string sTeacherComments { get; set; }
        /// <summary>
        /// 入学时间
        /// </summary>
        public string sSEntryDate { get; set; }
        /// <summary>
        /// 工作性质
        /// </summary>
        public string sWNature { get; set; }
        /// <summary>
        /// 实习等级
        /// </summary>
        public string sPracticeLevel { get; set; }
        /// <summary>
        /// 职位编号
        /// </summary>
        public string iJID { get; set; }
        /// <summary>
        /// 本人确认状态
        /// </summary>
        public string sStateSelf { get; set; }
        /// <summary>
        /// 企业审核状态
        /// </summary>
        public string sStateCompany { get; set; }
        /// <summary>
        /// 教师审核状态
        /// </summary>
        public string sStateTeacher { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string sUserSex { get; set; }
        /// <summary>
        /// 工作地点
        /// </summary>
        public string sWPlace { get; set; }
        /// <summary>
        /// 民族
        /// </summary>
        public string sUserInd { get; set; }
        /// <summary>
        /// 申请日期
        /// </summary>
        public string sUserDate { get; set; }
        /// <summary>
        /// 第八学期
        /// </summary>
        public string sSBJ8 { get; set; }
        /// <summary>
        /// 政治面貌
        /// </summary>
        public string sUserZZMM { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string dCreateDate { get; set; }
        /// <summary>
        /// 信息修改时间
        /// </summary>
        public string dUpdateDate { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string sStartDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string sEndDate { get; set; }
        /// <summary>
        /// 实习成绩
        /// </summary>
        public string sPracticeResults { get; set; }

        public TB_ExtStudentDirection() { }
    }
}
