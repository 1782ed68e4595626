namespace Us.Entity.Extend
{
    /// <summary>
    /// 审批流程节点
    /// </summary>
    public class TB_WorkFlowDetail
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
        /// 流程节点编号
        /// </summary>
        public string sFDetailID { get; set; }
        /// <summary>
        /// 流程节点名称
        /// </summary>
        public string sFDetailName { get; set; }
        /// <summary>
        /// 节点状态
        /// </summary>
        public string sFDetailState { get; set; }
        /// <summary>
        /// 节点类型
        /// </summary>
        public string sFDetailType { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 节点执行的SQL
        /// </summary>
        public string sFDSQL { get; set; }
        /// <summary>
        /// 下一步处理人
        /// </summary>
        public string sToUserID { get; set; }
        /// <summary>
        /// 下一步处理人姓名
        /// </summary>
        public string sToUserName { get; set; }
        /// <summary>上级步骤</summary>
        public string sParentID { get; set; }
        /// <summary>顺序</summary>
        public string sShowID { get; set; }
        /// <summary>指派角色</summary>
        public string sRoleName { get; set; }
        /// <summary>指派角色编号</summary>
        public string sRoleID { get; set; }
        /// <summary>下一步角色</summary>
        public string sToRoleName { get; set; }
        /// <summary>下一步角色编号</summary>
        public string sToRoleID { get; set; }
        /// <summary>说明</summary>
        public string sFDetailInfo { get; set; }

        public TB_WorkFlowDetail() { }
    }
}
