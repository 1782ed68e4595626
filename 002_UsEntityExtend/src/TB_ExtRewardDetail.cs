namespace Us.Entity.Extend
{
    /// <summary>
    /// 奖惩明细
    /// </summary>
    public class TB_ExtRewardDetail
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 退费编号
        /// </summary>
        public string sRID { get; set; }
        /// <summary>
        /// 奖惩名称
        /// </summary>
        public string sRDName { get; set; }
        /// <summary>
        /// 奖惩类型
        /// </summary>
        public string sRewardType { get; set; }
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
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 工作流状态
        /// </summary>
        public string sWFState { get; set; }
        /// <summary>
        /// 经办人
        /// </summary>
        public string sRDUser { get; set; }
        /// <summary>
        /// 奖惩单位
        /// </summary>
        public string sRDCompany { get; set; }
        /// <summary>
        /// 奖惩地点
        /// </summary>
        public string sRDAddr { get; set; }
        /// <summary>
        /// 奖惩子类型
        /// </summary>
        public string sRewardCType { get; set; }
        /// <summary>
        /// 审批流编号
        /// </summary>
        public string sFlowID { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }
        /// <summary>
        /// 奖惩日期
        /// </summary>
        public string sRDDate { get; set; }
        /// <summary>
        /// 详细情况
        /// </summary>
        public string sRDInfo { get; set; }
        /// <summary>
        /// 个人评分
        /// </summary>
        public string sRDSelfNote { get; set; }
        /// <summary>
        /// 单位评分
        /// </summary>
        public string sRDCompanyNote { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        public string sSkyPID { get; set; }

        public TB_ExtRewardDetail() { }
    }
}
