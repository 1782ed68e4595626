namespace Us.Entity.Extend
{
    /// <summary>
    /// 报名类别
    /// </summary>
    public class TB_ExtSignUpType
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 报名类别编号
        /// </summary>
        public string sSUTID { get; set; }
        /// <summary>
        /// 报名类别名称
        /// </summary>
        public string sSUTName { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public string sIsEnable { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 报名说明
        /// </summary>
        public string sSUTInfo { get; set; }
        /// <summary>
        /// 报名开始日期
        /// </summary>
        public string sStartDate { get; set; }
        /// <summary>
        /// 报名截止日期
        /// </summary>
        public string sEndDate { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sUserTel { get; set; }

        public TB_ExtSignUpType() { }
    }
}
