namespace Us.Entity.Extend
{
    /// <summary>
    /// 奖惩类别
    /// </summary>
    public class TB_ExtReward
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
        /// 资源名称
        /// </summary>
        public string sRName { get; set; }
        /// <summary>
        /// 奖惩类型
        /// </summary>
        public string sRewardType { get; set; }
        /// <summary>
        /// 奖惩子类型
        /// </summary>
        public string sRewardCType { get; set; }
        /// <summary>
        /// 奖惩单位
        /// </summary>
        public string sRCompany { get; set; }
        /// <summary>
        /// 奖惩依据
        /// </summary>
        public string sRPolicy { get; set; }
        /// <summary>
        /// 奖惩说明
        /// </summary>
        public string sRInfo { get; set; }

        public TB_ExtReward() { }
    }
}
