namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_EvaluationValue_USelf
    /// </summary>
    public class TB_EvaluationValue_USelf
    {
        /// <summary>
        /// ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 包ID
        /// </summary>
        public string sPackID { get; set; }

        /// <summary>
        /// 打分ID（split）
        /// </summary>
        public string sEIDSplit { get; set; }

        /// <summary>
        /// 打分ID（split）
        /// </summary>
        public string sENameSplit { get; set; }

        /// <summary>
        /// 打分数值（split）
        /// </summary>
        public string sEValueSplit { get; set; }

        /// <summary>
        /// 打分（arr：1.带输入框）
        /// </summary>
        public string sEInputSplit { get; set; }

        /// <summary>
        /// 打分数值
        /// </summary>
        public string fEValue { get; set; }

        /// <summary>
        /// 权重计算
        /// </summary>
        public string fETValue { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public string sDateID { get; set; }

        /// <summary>
        /// 部门编号
        /// </summary>
        public string sDeptID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }

        /// <summary>
        /// 用户岗位
        /// </summary>
        public string sPostID { get; set; }

        /// <summary>
        /// 部门编号
        /// </summary>
        public string sEDeptID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string sEUserID { get; set; }

        /// <summary>
        /// 用户岗位
        /// </summary>
        public string sEPostID { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sEInfo { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string sEAddr { get; set; }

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
