namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_Score_Bak
    /// </summary>
    public class TB_Score_Bak
    {
        /// <summary>
        /// 标识ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 备份类型
        /// </summary>
        public string sLType { get; set; }

        /// <summary>
        /// 数据日期
        /// </summary>
        public string sDateID { get; set; }

        /// <summary>
        /// 所属用户
        /// </summary>
        public string sUserID { get; set; }

        /// <summary>
        /// 所属用户名称
        /// </summary>
        public string sUserName { get; set; }

        /// <summary>
        /// 部门ID
        /// </summary>
        public string sDeptID { get; set; }

        /// <summary>
        /// 所属部门名称
        /// </summary>
        public string sDeptName { get; set; }

        /// <summary>
        /// 每次定量进行的分值之和
        /// </summary>
        public string eEValueALL { get; set; }

        /// <summary>
        /// 当前数据中，调用次数
        /// </summary>
        public string iEUserCount { get; set; }

        /// <summary>
        /// 评分项的数量
        /// </summary>
        public string iECount { get; set; }

        /// <summary>
        /// 评估分数
        /// </summary>
        public string eEValue { get; set; }

        /// <summary>
        /// 详细描述
        /// </summary>
        public string sEInfo { get; set; }

        /// <summary>
        /// 备份状态（备份|恢复）
        /// </summary>
        public string sSState { get; set; }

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
        /// 关联表ID
        /// </summary>
        public string iPID { get; set; }
    }
}
