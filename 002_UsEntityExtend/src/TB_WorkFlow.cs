namespace Us.Entity.Extend
{
    /// <summary>
    /// 审批流程
    /// </summary>
    public class TB_WorkFlow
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
        /// 流程类型
        /// </summary>
        public string sFlowType { get; set; }
        /// <summary>
        /// 流程名称
        /// </summary>
        public string sFLowName { get; set; }
        /// <summary>
        /// 流程状态
        /// </summary>
        public string sFlowState { get; set; }
        /// <summary>
        /// 表单名称
        /// </summary>
        public string sFormName { get; set; }
        /// <summary>
        /// 表单地址
        /// </summary>
        public string sFormAddr { get; set; }
        /// <summary>
        /// 退回时执行的SQL
        /// </summary>
        public string sFBackSQL { get; set; }
        /// <summary>
        /// 同意时执行的SQL
        /// </summary>
        public string sFAgreeSQL { get; set; }
        /// <summary>
        /// 否决时执行的SQL
        /// </summary>
        public string sFDenySQL { get; set; }
        /// <summary>
        /// 流程说明
        /// </summary>
        public string sFLowNote { get; set; }
        /// <summary>流程地址</summary>
        public string sFlowAddr { get; set; }
        /// <summary>流程图片</summary>
        public string sFlowImages { get; set; }
        /// <summary>流程说明</summary>
        public string sFlowInfo { get; set; }

        public TB_WorkFlow() { }
    }
}
