namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_WorkScoreGrade
    /// </summary>
    public class TB_WorkScoreGrade
    {
        /// <summary>
        /// ID（主键）
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 打分等级ID
        /// </summary>
        public string sSGID { get; set; }

        /// <summary>
        /// 打分等级
        /// </summary>
        public string sSGName { get; set; }

        /// <summary>
        /// 打分等级（详细）
        /// </summary>
        public string sSGInfo { get; set; }

        /// <summary>
        /// 排列序号
        /// </summary>
        public string iShowID { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sSGNote { get; set; }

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
