namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_UserPlan
    /// </summary>
    public class TB_UserPlan
    {
        /// <summary>
        /// ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 计划ID
        /// </summary>
        public string sPlanID { get; set; }

        /// <summary>
        /// 计划名称
        /// </summary>
        public string sPlanName { get; set; }

        /// <summary>
        /// 计划类型
        /// </summary>
        public string sPlanType { get; set; }

        /// <summary>
        /// 部门编号
        /// </summary>
        public string sDeptID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }

        /// <summary>
        /// 计划状态
        /// </summary>
        public string sPlanState { get; set; }

        /// <summary>
        /// 计划内容
        /// </summary>
        public string sPInfo { get; set; }

        /// <summary>
        /// 地点
        /// </summary>
        public string sPAddr { get; set; }

        /// <summary>
        /// 参与人员
        /// </summary>
        public string sPUserInfo { get; set; }

        /// <summary>
        /// 审核人名称
        /// </summary>
        public string sPSHUser { get; set; }

        /// <summary>
        /// 审核人编号
        /// </summary>
        public string sPSHUserID { get; set; }

        /// <summary>
        /// 审核等级（优|良|中|差）
        /// </summary>
        public string sPSHLevel { get; set; }

        /// <summary>
        /// 审核分值
        /// </summary>
        public string sPSHScore { get; set; }

        /// <summary>
        /// 审核信息
        /// </summary>
        public string sPSHInfo { get; set; }

        /// <summary>
        /// 审核地点
        /// </summary>
        public string sPSHAddr { get; set; }

        /// <summary>
        /// 建立日期
        /// </summary>
        public string dCreateDate { get; set; }

        /// <summary>
        /// 建立者
        /// </summary>
        public string sCreateBy { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public string dUpdateDate { get; set; }

        /// <summary>
        /// 修改者
        /// </summary>
        public string sUpdateBy { get; set; }

        /// <summary>
        /// 是否删除（1：永久删除，0：暂时删除）
        /// </summary>
        public string sIsDel { get; set; }
        /// <summary>
        /// sDateID has the same name as the key of TB_Date (日期编号), and the same name appears on the
        /// work plan, work score, score backup and evaluation records. That shared name is the only
        /// visible way to place this plan in an assessment period alongside those records. Nothing
        /// in this class checks that the value matches an existing TB_Date row. It is a string that
        /// stays null until set, so a plan saved without it belongs to no period.
        /// </summary>
        public string sDateID { get; set; }

    }
}
