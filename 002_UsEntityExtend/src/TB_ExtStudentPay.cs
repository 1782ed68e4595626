namespace Us.Entity.Extend
{
    /// <summary>
    /// 学生缴费项目
    /// </summary>
    public class TB_ExtStudentPay
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 缴费项目编号
        /// </summary>
        public string sSPID { get; set; }
        /// <summary>
        /// 学期
        /// </summary>
        public string sSkyTID { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 缴费状态
        /// </summary>
        public string sSPState { get; set; }
        /// <summary>
        /// 缴费项目名称
        /// </summary>
        public string sSPName { get; set; }
        /// <summary>
        /// 缴费期次
        /// </summary>
        public string iSPTime { get; set; }
        /// <summary>
        /// 学年度
        /// </summary>
        public string sSkyYID { get; set; }
        /// <summary>
        /// 是否减免
        /// </summary>
        public string sISExempt { get; set; }
        /// <summary>
        /// 信息创建时间
        /// </summary>
        public string dCreateDate { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 信息修改时间
        /// </summary>
        public string dUpdateDate { get; set; }
        /// <summary>
        /// 信息修改人
        /// </summary>
        public string sUpdateBy { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string sIsDel { get; set; }
        /// <summary>
        /// 学费总额
        /// </summary>
        public string i学费总额 { get; set; }
        /// <summary>
        /// 住宿费总额
        /// </summary>
        public string i住宿费总额 { get; set; }
        /// <summary>
        /// 书本费总额
        /// </summary>
        public string i书本费总额 { get; set; }
        /// <summary>
        /// 校服费总额
        /// </summary>
        public string i校服费总额 { get; set; }
        /// <summary>
        /// 餐费总额
        /// </summary>
        public string i餐费总额 { get; set; }
        /// <summary>
        /// 体检费总额
        /// </summary>
        public string i体检费总额 { get; set; }
        /// <summary>
        /// 军训费总额
        /// </summary>
        public string i军训费总额 { get; set; }
        /// <summary>
        /// 一老一小医保总额
        /// </summary>
        public string i一老一小医保总额 { get; set; }
        /// <summary>
        /// 应缴费总额
        /// </summary>
        public string i应缴费总额 { get; set; }
        /// <summary>
        /// 实缴费总额
        /// </summary>
        public string i实缴费总额 { get; set; }

        public TB_ExtStudentPay() { }
    }
}
