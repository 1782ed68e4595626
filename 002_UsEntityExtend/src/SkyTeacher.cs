namespace Us.Entity.Extend
{
    /// <summary>
    /// 教师
    /// </summary>
    public class SkyTeacher
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 所属院系
        /// </summary>
        public string sSkyDID { get; set; }
        /// <summary>
        /// 账号状态
        /// </summary>
        public string sUState2013 { get; set; }
        /// <summary>
        /// 民族
        /// </summary>
        public string sSInd { get; set; }
        /// <summary>
        /// 登录密码
        /// </summary>
        public string sUserPwd { get; set; }
        /// <summary>
        /// 家庭电话
        /// </summary>
        public string sSFTel { get; set; }
        /// <summary>
        /// 家庭地址
        /// </summary>
        public string sSFAddr { get; set; }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string sSPEmail { get; set; }
        /// <summary>
        /// 技术特长
        /// </summary>
        public string sFJishutechang { get; set; }
        /// <summary>
        /// 教授课目
        /// </summary>
        public string sFJiaoshoukemu { get; set; }
        /// <summary>
        /// 补证说明
        /// </summary>
        public string sFNote { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        public string sSkyPID { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string sSState { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string sSSex { get; set; }
        /// <summary>
        /// 操作IP地址
        /// </summary>
        public string sIP { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string dCreateDate { get; set; }

        public SkyTeacher() { }
    }
}
