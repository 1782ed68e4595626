namespace Us.Entity.wx
{
    /// <summary>
    /// 用户计划表
    /// </summary>
    public class TB_UserPlan
    {
        /// <summary>
        /// Every field is a string, including the number, dates and the delete flag, so callers
        /// must parse these values themselves; nothing here checks their format or that they are
        /// non-null.
        /// </summary>
        public string iID { get; set; }//自动编号
        public string sPlanID { get; set; }//计划编号
        public string sPlanName { get; set; }//计划名称
        public string sPlanType { get; set; }//类型
        public string sDeptID { get; set; }//部门编号
        public string sUserID { get; set; }//用户编号
        public string sPlanState { get; set; }//计划状态
        public string sPInfo { get; set; }//介绍信息
        public string sPAddr { get; set; }//计划地址
        public string sPUserInfo { get; set; }//参加人员资料
        public string sPSHUser { get; set; }//审核人
        public string sPSHUserID { get; set; }//审核人编号
        public string sPSHLevel { get; set; }//审核级别
        public string sPSHScore { get; set; }//审核分值
        public string sPSHInfo { get; set; }//审核意见
        public string sPSHAddr { get; set; }//审核地址
        /// <summary>
        /// Dates are kept as text, so comparing or sorting them as strings only matches time order
        /// if every writer uses one fixed format.
        /// </summary>
        public string dCreateDate { get; set; }//创建时间
        public string sCreateBy { get; set; }//创建人
        public string dUpdateDate { get; set; }//最后修改时间
        public string sUpdateBy { get; set; }//最后修改人
        public string sIsDel { get; set; }//是否删除
        public string sDateID { get; set; }//计划日期
    }
}
