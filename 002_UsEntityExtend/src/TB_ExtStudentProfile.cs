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

        public TB_ExtStudentProfile() { }
    }
}
