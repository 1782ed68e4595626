namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_EvaluationValueDetail_User
    /// </summary>
    public class TB_EvaluationValueDetail_User
    {
        /// <summary>
        /// 系统主键ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 日期ID
        /// </summary>
        public string sDateID { get; set; }

        /// <summary>
        /// 评估表单编号
        /// </summary>
        public string sEPID { get; set; }

        /// <summary>
        /// 部门编号
        /// </summary>
        public string sDeptID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }

        /// <summary>
        /// 评估虎乖用户编号
        /// </summary>
        public string sEUserID { get; set; }

        /// <summary>
        /// 0.其他|扩大生产编号
        /// </summary>
        public string sE1 { get; set; }

        /// <summary>
        /// 0.其他|提高质量编号
        /// </summary>
        public string sE2 { get; set; }

        /// <summary>
        /// 0.其他|提升效益编号
        /// </summary>
        public string sE3 { get; set; }

        /// <summary>
        /// 评分ID
        /// </summary>
        public string sEvalID { get; set; }

        /// <summary>
        /// 计分权重
        /// </summary>
        public string fEPower { get; set; }

        /// <summary>
        /// 计分分值
        /// </summary>
        public string fEValue { get; set; }

        /// <summary>
        /// 权重分值
        /// </summary>
        public string fETValue { get; set; }

        /// <summary>
        /// 最高分值
        /// </summary>
        public string fEMaxValue { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sEInfo { get; set; }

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
