namespace Us.Entity.Extend
{
    /// <summary>
    /// 图书订购单
    /// </summary>
    public class TB_ExtBookSubscribe
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sBSID { get; set; }
        /// <summary>
        /// 单据名称
        /// </summary>
        public string sBSName { get; set; }
        /// <summary>
        /// 单据类型
        /// </summary>
        public string sBSType { get; set; }
        /// <summary>
        /// 所属院系
        /// </summary>
        public string sSkyDID { get; set; }
        /// <summary>
        /// 领用人
        /// </summary>
        public string sBSUser { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sBSUserTel { get; set; }
        /// <summary>
        /// 单据状态
        /// </summary>
        public string sBSState { get; set; }
        /// <summary>
        /// 工作流状态
        /// </summary>
        public string sWFState { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        public string sSkyPID { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }
        /// <summary>
        /// 征订日期
        /// </summary>
        public string sBSDate { get; set; }
        /// <summary>
        /// 流程
        /// </summary>
        public string sFlowID { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public string sBSInfo { get; set; }

        public TB_ExtBookSubscribe() { }
    }
}
