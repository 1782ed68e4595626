namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_TaskScore
    /// </summary>
    public class TB_TaskScore
    {
        /// <summary>
        /// 系统主键ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 任务编号
        /// </summary>
        public string sTaskID { get; set; }

        /// <summary>
        /// 评分人
        /// </summary>
        public string sUserID { get; set; }

        /// <summary>
        /// 评价等级
        /// </summary>
        public string sTaskScoreGrade { get; set; }

        /// <summary>
        /// 评价分数
        /// </summary>
        public string iScore { get; set; }

        /// <summary>
        /// 评价内容
        /// </summary>
        public string sSInfo { get; set; }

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
