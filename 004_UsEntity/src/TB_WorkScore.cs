namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_WorkScore
    /// </summary>
    public class TB_WorkScore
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
        /// 工作ID
        /// </summary>
        public string sWorkID { get; set; }

        /// <summary>
        /// 评分类别ID
        /// </summary>
        public string sBITypeID { get; set; }

        /// <summary>
        /// 评分指标ID
        /// </summary>
        public string sSITypeID { get; set; }

        /// <summary>
        /// 评价id
        /// </summary>
        public string sEvalID { get; set; }

        /// <summary>
        /// 评价等级(ID)
        /// </summary>
        public string sSGID { get; set; }

        /// <summary>
        /// 评价等级值
        /// </summary>
        public string sEValue { get; set; }

        /// <summary>
        /// 评价等级默认等级(不可修改)
        /// </summary>
        public string sEValueDefault { get; set; }

        /// <summary>
        /// 定性评价信息
        /// </summary>
        public string sEvalInfo { get; set; }

        /// <summary>
        /// 工作类型(个人|部门)
        /// </summary>
        public string sWSType { get; set; }

        /// <summary>
        /// 部门编号
        /// </summary>
        public string sDeptID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }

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
