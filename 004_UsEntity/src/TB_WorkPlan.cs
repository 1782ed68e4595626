namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_WorkPlan
    /// </summary>
    public class TB_WorkPlan
    {
        /// <summary>
        /// ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public string sDateID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }

        /// <summary>
        /// 工作计划负责人名称
        /// </summary>
        public string sUserName { get; set; }

        /// <summary>
        /// 计划类型（工作目标|绩效评估|岗前培训|奖惩措施）
        /// </summary>
        public string sWPType { get; set; }

        /// <summary>
        /// 工作项目名称
        /// </summary>
        public string sPName { get; set; }

        /// <summary>
        /// 计划内容（项目计划）
        /// </summary>
        public string sPPlan { get; set; }

        /// <summary>
        /// 完成情况（项目完成情况）
        /// </summary>
        public string sPFinish { get; set; }

        /// <summary>
        /// 达成度（项目达成度）
        /// </summary>
        public string fPRate { get; set; }

        /// <summary>
        /// 计分（项目计分）
        /// </summary>
        public string sPScore { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sPInfo { get; set; }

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


    }
}
