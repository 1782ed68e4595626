namespace Us.Entity.Extend
{
    /// <summary>
    /// 学生退费
    /// </summary>
    public class TB_ExtStudentPayRefund
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 学期
        /// </summary>
        public string sSkyTID { get; set; }
        /// <summary>
        /// 所属院系
        /// </summary>
        public string sSkyDID { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 退费类型
        /// </summary>
        public string sRefundType { get; set; }
        /// <summary>
        /// 退费编号
        /// </summary>
        public string sRID { get; set; }
        /// <summary>
        /// 缴费项目编号
        /// </summary>
        public string sSPID { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string dCreateDate { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 退费金额
        /// </summary>
        public string sRefundMoney { get; set; }
        /// <summary>
        /// 退费说明
        /// </summary>
        public string sRefundInfo { get; set; }

        public TB_ExtStudentPayRefund() { }
    }
}
