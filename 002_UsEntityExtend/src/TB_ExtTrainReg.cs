namespace Us.Entity.Extend
{
    /// <summary>
    /// 培训报名
    /// </summary>
    public class TB_ExtTrainReg
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 投票项
        /// </summary>
        public string iVote { get; set; }
        /// <summary>
        /// 报名编号
        /// </summary>
        public string sSTNumber { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 民族
        /// </summary>
        public string sUserInd { get; set; }
        /// <summary>
        /// 报名状态
        /// </summary>
        public string sBMState { get; set; }
        /// <summary>
        /// 报名类型
        /// </summary>
        public string sBMType { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        public string sSkyPID { get; set; }
        /// <summary>
        /// 工作流状态
        /// </summary>
        public string sWFState { get; set; }
        /// <summary>
        /// 成绩状态
        /// </summary>
        public string sCJState { get; set; }
        /// <summary>
        /// 是否已有证书
        /// </summary>
        public string sCertIsHave { get; set; }
        /// <summary>
        /// 证书发放状态
        /// </summary>
        public string sCertSendState { get; set; }
        /// <summary>
        /// 培训编号
        /// </summary>
        public string sTrainID { get; set; }
        /// <summary>
        /// 培训名称
        /// </summary>
        public string sTrainName { get; set; }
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
        /// 培训说明
        /// </summary>
        public string sTrainInfo { get; set; }
        /// <summary>
        /// 家庭地址
        /// </summary>
        public string sUserJTDZ { get; set; }
        /// <summary>
        /// 审批流编号
        /// </summary>
        public string sFlowID { get; set; }
        /// <summary>
        /// 工作单位
        /// </summary>
        public string sUsertDW { get; set; }
        /// <summary>
        /// 报名类型名称
        /// </summary>
        public string sSkyBMTypeName { get; set; }
        /// <summary>
        /// 专业名称
        /// </summary>
        public string sSkyPName { get; set; }
        /// <summary>
        /// 成绩方式
        /// </summary>
        public string sCJModel { get; set; }
        /// <summary>
        /// 证书发放日期
        /// </summary>
        public string sCertSendDate { get; set; }
        /// <summary>
        /// 报名费用
        /// </summary>
        public string sBMModey { get; set; }
        /// <summary>
        /// 证书领取人
        /// </summary>
        public string sCertReceive { get; set; }
        /// <summary>
        /// 申请日期
        /// </summary>
        public string sUserDate { get; set; }
        /// <summary>
        /// 规则编号
        /// </summary>
        public string sRuleID { get; set; }
        /// <summary>
        /// 工作流备注
        /// </summary>
        public string sWFInfo { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string dCreateDate { get; set; }
        /// <summary>
        /// 信息修改时间
        /// </summary>
        public string dUpdateDate { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string sUserSex { get; set; }
        /// <summary>
        /// 民族
        /// </summary>
        public string sUserMZ { get; set; }
        /// <summary>
        /// 政治面貌
        /// </summary>
        public string sUserZZMM { get; set; }
        /// <summary>
        /// 班级职务
        /// </summary>
        public string sUserBJZW { get; set; }
        /// <summary>
        /// 国别
        /// </summary>
        public string sSGuoBie { get; set; }
        /// <summary>
        /// 角色
        /// </summary>
        public string sRoleID { get; set; }
        /// <summary>
        /// 所属院系
        /// </summary>
        public string sSkyDID { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 报名开始日期
        /// </summary>
        public string sBMDate { get; set; }
        /// <summary>
        /// 报名截止日期
        /// </summary>
        public string sBMEndDate { get; set; }
        /// <summary>
        /// 缴费开始日期
        /// </summary>
        public string sJFDate { get; set; }
        /// <summary>
        /// 缴费截止日期
        /// </summary>
        public string sJFEndDate { get; set; }
        /// <summary>
        /// 最少人数
        /// </summary>
        public string iMinNumber { get; set; }
        /// <summary>
        /// 最多人数
        /// </summary>
        public string iMaxNumber { get; set; }
        /// <summary>
        /// 成绩
        /// </summary>
        public string sBMScore { get; set; }
        /// <summary>
        /// 证书名称
        /// </summary>
        public string sCertName { get; set; }
        /// <summary>
        /// 证书编号
        /// </summary>
        public string sCertNumber { get; set; }
        /// <summary>
        /// 发证单位
        /// </summary>
        public string sCertAddr { get; set; }

        public TB_ExtTrainReg() { }
    }
}
