namespace Us.Entity.Extend
{
    /// <summary>
    /// 通用审批申请（单表）
    /// </summary>
    public class TB_WorkFlowGeneralOne
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string sUserTitle { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sUserTel { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 申请类型
        /// </summary>
        public string sGOType { get; set; }
        /// <summary>
        /// 审批流编号
        /// </summary>
        public string sFlowID { get; set; }
        /// <summary>
        /// 工作流状态
        /// </summary>
        public string sWFState { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 所属院系
        /// </summary>
        public string sSkyDID { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 说明内容
        /// </summary>
        public string sUserInfo { get; set; }
        /// <summary>
        /// 申请日期
        /// </summary>
        public string sSQDate { get; set; }
        /// <summary>
        /// 附件
        /// </summary>
        public string sUserAttach { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        public string sSkyPID { get; set; }
        /// <summary>
        /// 申请编号
        /// </summary>
        public string sGOCode { get; set; }
        /// <summary>
        /// 申请名称
        /// </summary>
        public string sGOName { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string dCreateDate { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 信息修改时间
        /// </summary>
        public string dUpdateDate { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }

        public TB_WorkFlowGeneralOne() { }
    }
}
