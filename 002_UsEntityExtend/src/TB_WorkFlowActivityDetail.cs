namespace Us.Entity.Extend
{
    /// <summary>
    /// 审批流程处理记录
    /// </summary>
    public class TB_WorkFlowActivityDetail
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 审批流编号
        /// </summary>
        public string sFlowID { get; set; }
        /// <summary>
        /// 表单数据编号
        /// </summary>
        public string sFormID { get; set; }
        /// <summary>
        /// 表单名称
        /// </summary>
        public string sFormName { get; set; }
        /// <summary>
        /// 流程节点编号
        /// </summary>
        public string sFDetailID { get; set; }
        /// <summary>
        /// 流程节点名称
        /// </summary>
        public string sFDetailName { get; set; }
        /// <summary>
        /// 角色编号
        /// </summary>
        public string sRoleID { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 审核状态
        /// </summary>
        public string sAuditState { get; set; }
        /// <summary>
        /// 下一步处理人
        /// </summary>
        public string sToUserID { get; set; }
        /// <summary>
        /// 是否同意
        /// </summary>
        public string sFAudit { get; set; }
        /// <summary>
        /// 是否审核
        /// </summary>
        public string sYesNo { get; set; }
        /// <summary>
        /// 处理说明
        /// </summary>
        public string sFShow { get; set; }
        /// <summary>
        /// 表单地址
        /// </summary>
        public string sFormAddr { get; set; }
        /// <summary>
        /// 审核结论
        /// </summary>
        public string sAuditYesNo { get; set; }
        /// <summary>
        /// 下一步角色
        /// </summary>
        public string sToRoleID { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string dCreateDate { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>说明</summary>
        public string sFInfo { get; set; }

        public TB_WorkFlowActivityDetail() { }
    }
}
