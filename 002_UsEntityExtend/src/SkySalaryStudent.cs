namespace Us.Entity.Extend
{
    /// <summary>
    /// 学生缴费
    /// </summary>
    public class SkySalaryStudent
    {
        /// <summary>
        /// 字段名：数据物理主键
        /// </summary>
        public const string F_iID = "iID";
        /// <summary>
        /// 字段名：是否减免
        /// </summary>
        public const string F_sISExempt = "sISExempt";
        /// <summary>
        /// 字段名：缴费状态
        /// </summary>
        public const string F_sSPState = "sSPState";
        /// <summary>
        /// 字段名：s一老一小医保
        /// </summary>
        public const string F_s一老一小医保 = "s一老一小医保";
        /// <summary>
        /// 字段名：s书本费
        /// </summary>
        public const string F_s书本费 = "s书本费";
        /// <summary>
        /// 字段名：s住宿费
        /// </summary>
        public const string F_s住宿费 = "s住宿费";
        /// <summary>
        /// 字段名：s体检费
        /// </summary>
        public const string F_s体检费 = "s体检费";
        /// <summary>
        /// 字段名：s余额
        /// </summary>
        public const string F_s余额 = "s余额";
        /// <summary>
        /// 字段名：s军训费
        /// </summary>
        public const string F_s军训费 = "s军训费";
        /// <summary>
        /// 字段名：s姓名
        /// </summary>
        public const string F_s姓名 = "s姓名";
        /// <summary>
        /// 字段名：s学费
        /// </summary>
        public const string F_s学费 = "s学费";
        /// <summary>
        /// 字段名：s应缴费用
        /// </summary>
        public const string F_s应缴费用 = "s应缴费用";
        /// <summary>
        /// 字段名：s所属班级
        /// </summary>
        public const string F_s所属班级 = "s所属班级";
        /// <summary>
        /// 字段名：s收费人
        /// </summary>
        public const string F_s收费人 = "s收费人";
        /// <summary>
        /// 字段名：s校服费
        /// </summary>
        public const string F_s校服费 = "s校服费";
        /// <summary>
        /// 字段名：s用户编号
        /// </summary>
        public const string F_s用户编号 = "s用户编号";
        /// <summary>
        /// 字段名：s缴费学期
        /// </summary>
        public const string F_s缴费学期 = "s缴费学期";
        /// <summary>
        /// 字段名：s说明
        /// </summary>
        public const string F_s说明 = "s说明";
        /// <summary>
        /// 字段名：s餐费
        /// </summary>
        public const string F_s餐费 = "s餐费";

        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        public string s用户编号 { get; set; }
        public string s姓名 { get; set; }
        public string s所属班级 { get; set; }
        public string s学费 { get; set; }
        public string s住宿费 { get; set; }
        public string s书本费 { get; set; }
        public string s校服费 { get; set; }
        public string s餐费 { get; set; }
        public string s体检费 { get; set; }
        public string s军训费 { get; set; }
        public string s一老一小医保 { get; set; }
        public string s余额 { get; set; }
        public string s说明 { get; set; }
        public string s缴费学期 { get; set; }
        public string s应缴费用 { get; set; }
        public string s收费人 { get; set; }
        /// <summary>
        /// 数据时间
        /// </summary>
        public string dt { get; set; }
        /// <summary>
        /// 缴费状态
        /// </summary>
        public string sSPState { get; set; }
        /// <summary>
        /// 是否减免
        /// </summary>
        public string sISExempt { get; set; }
        /// <summary>
        /// 缴费项目编号
        /// </summary>
        public string sSPID { get; set; }
        public string s缴费类型 { get; set; }
        public string s实缴费用 { get; set; }
        public string s年 { get; set; }
        public string s月 { get; set; }
        public string s所属院系 { get; set; }
        public string s现金支付 { get; set; }
        public string s刷卡支付 { get; set; }

        public SkySalaryStudent() { }
    }
}
