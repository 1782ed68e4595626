namespace Us.Entity.Extend
{
    /// <summary>
    /// 培训计划
    /// </summary>
    public class TB_ExtTrainPlan
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 培训编号
        /// </summary>
        public string sTrainID { get; set; }
        /// <summary>
        /// 培训名称
        /// </summary>
        public string sTrainName { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 培训状态
        /// </summary>
        public string sTPState { get; set; }
        /// <summary>
        /// 计划状态
        /// </summary>
        public string sExtTPState { get; set; }
        /// <summary>
        /// 报名费用
        /// </summary>
        public string sBMModey { get; set; }
        /// <summary>
        /// 报名开始日期
        /// </summary>
        public string sBMDate { get; set; }
        /// <summary>
        /// 缴费开始日期
        /// </summary>
        public string sJFDate { get; set; }
        /// <summary>
        /// 报名截止日期
        /// </summary>
        public string sBMEndDate { get; set; }
        /// <summary>
        /// 缴费截止日期
        /// </summary>
        public string sJFEndDate { get; set; }
        /// <summary>
        /// 培训说明
        /// </summary>
        public string sTrainInfo { get; set; }
        /// <summary>
        /// 最多人数
        /// </summary>
        public string iMaxNumber { get; set; }
        /// <summary>
        /// 最少人数
        /// </summary>
        public string iMinNumber { get; set; }
        /// <summary>
        /// 信息创建人
        /// </summary>
        public string sCreateBy { get; set; }
        /// <summary>
        /// 信息修改人
        /// </summary>
        public string sUpdateBy { get; set; }
        /// <summary>
        /// 报名类型
        /// </summary>
        public string sBMType { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sUserTel { get; set; }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string sSPEmail { get; set; }
        /// <summary>
        /// 家庭地址
        /// </summary>
        public string sUserJTDZ { get; set; }
        /// <summary>
        /// 培训简介
        /// </summary>
        public string sTPTntro { get; set; }
        /// <summary>
        /// 培训安排
        /// </summary>
        public string sTPPlan { get; set; }

        public TB_ExtTrainPlan() { }
    }
}
