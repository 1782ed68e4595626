namespace Us.Entity.Extend
{
    /// <summary>
    /// 优秀学生申请
    /// </summary>
    public class TB_ExtGoodStudent
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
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
        /// 工作流状态
        /// </summary>
        public string sWFState { get; set; }
        /// <summary>
        /// 申请日期
        /// </summary>
        public string sUserDate { get; set; }
        /// <summary>
        /// 审批流编号
        /// </summary>
        public string sFLowID { get; set; }
        /// <summary>
        /// 申请日期
        /// </summary>
        public string sSQDate { get; set; }
        /// <summary>
        /// 民族
        /// </summary>
        public string sUserInd { get; set; }
        /// <summary>
        /// 照片
        /// </summary>
        public string sUserPic { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sUserTel { get; set; }
        /// <summary>
        /// 家庭地址
        /// </summary>
        public string sUserJTDZ { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string dCreateDate { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 信息修改人
        /// </summary>
        public string sUpdateBy { get; set; }
        /// <summary>性别</summary>
        public string sUserSex { get; set; }
        /// <summary>民族</summary>
        public string sUserMZ { get; set; }
        /// <summary>政治面貌</summary>
        public string sUserZZMM { get; set; }
        /// <summary>班级职务</summary>
        public string sUserBJZW { get; set; }
        /// <summary>生源地</summary>
        public string sUserSYD { get; set; }
        /// <summary>本人简历</summary>
        public string sUserBRJL { get; set; }
        /// <summary>主要事迹</summary>
        public string sUserZYSJ { get; set; }
        /// <summary>获奖情况</summary>
        public string sUserHJQK { get; set; }
        /// <summary>申请原因</summary>
        public string sUserAttach { get; set; }

        public TB_ExtGoodStudent() { }
    }
}
