namespace Us.Entity.Extend.GX
{
    /// <summary>
    /// 学生学籍异动
    /// </summary>
    public class TB_ExtChangeState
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
        /// 异动类型
        /// </summary>
        public string sCAType { get; set; }
        /// <summary>
        /// 工作流状态
        /// </summary>
        public string sWFState { get; set; }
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
        /// 校区编号
        /// </summary>
        public string sSkyAID { get; set; }
        /// <summary>
        /// 批次号
        /// </summary>
        public string sBnumber { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string sSState { get; set; }
        /// <summary>
        /// 处理信息
        /// </summary>
        public string sMsg { get; set; }
        /// <summary>
        /// 工作流实例ID
        /// </summary>
        public string sWFInstance { get; set; }
        /// <summary>
        /// 异动名称
        /// </summary>
        public string sCASkyName { get; set; }
        /// <summary>
        /// 异动日期
        /// </summary>
        public string sCADate { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public string sNumber { get; set; }
        /// <summary>
        /// 工作流处理时间
        /// </summary>
        public string sWFDate { get; set; }
        /// <summary>
        /// 审批流编号
        /// </summary>
        public string sFLowID { get; set; }
        /// <summary>
        /// 院系名称
        /// </summary>
        public string sSkyDName { get; set; }
        /// <summary>
        /// 专业名称
        /// </summary>
        public string sSkyPName { get; set; }
        /// <summary>
        /// 班级名称
        /// </summary>
        public string sSkyCName { get; set; }
        /// <summary>
        /// 校区名称
        /// </summary>
        public string sSkyAName { get; set; }
        /// <summary>
        /// 申请日期
        /// </summary>
        public string sSDate { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string sSPTel { get; set; }
        /// <summary>
        /// 性别名称
        /// </summary>
        public string sSSexName { get; set; }
        /// <summary>
        /// 状态名称
        /// </summary>
        public string sSStateName { get; set; }
        /// <summary>
        /// 异动说明
        /// </summary>
        public string sSDNoteName { get; set; }
        /// <summary>
        /// 照片
        /// </summary>
        public string sSPic { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 信息修改人
        /// </summary>
        public string sUpdateBy { get; set; }
        /// <summary>
        /// 年龄
        /// </summary>
        public string sSage { get; set; }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string sSInd { get; set; }
        /// <summary>
        /// 毕业去向
        /// </summary>
        public string sSDNote { get; set; }
        /// <summary>
        /// 新地址
        /// </summary>
        public string sSkyAddr { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sSkyNote { get; set; }

        public TB_ExtChangeState() { }
    }
}
