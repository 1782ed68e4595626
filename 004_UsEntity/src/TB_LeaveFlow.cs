namespace Us.Entity
{
    /// <summary>
    /// One step in a leave request's approval flow, joined to TB_Leave by sLeaveID. Several rows
    /// may share one request, one per sender and receiver hand-off.
    /// </summary>
    public class TB_LeaveFlow
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 请假编号
        /// </summary>
        public string sLeaveID { get; set; }

        /// <summary>
        /// 发信人
        /// </summary>
        public string sFUserID { get; set; }

        /// <summary>
        /// 收信人
        /// </summary>
        public string sTUserID { get; set; }

        /// <summary>
        /// 发信时间
        /// </summary>
        public string sFShow { get; set; }

        /// <summary>
        /// 发信审核
        /// </summary>
        public string sFAudit { get; set; }

        /// <summary>
        /// 是否审核
        /// </summary>
        public string sYesNo { get; set; }

        /// <summary>
        /// 发信内容
        /// </summary>
        public string sFInfo { get; set; }

        /// <summary>
        /// 请假状态
        /// </summary>
        public string sLeaveState { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string dCreateDate { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string sCreateBy { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public string dUpdateDate { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string sUpdateBy { get; set; }

        /// <summary>
        /// 删除标志
        /// </summary>
        public string sIsDel { get; set; }
    }
}
