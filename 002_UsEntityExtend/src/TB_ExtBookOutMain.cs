namespace Us.Entity.Extend
{
    /// <summary>
    /// Book issue slip header; it combines the slip's own fields with workflow tracking fields, and
    /// every value, including dates, state codes and the deletion flag, is a string that callers
    /// must parse, with no range checks applied here.
    /// </summary>
    public class TB_ExtBookOutMain 
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 单据ID
        /// </summary>
        public string sBSID { get; set; }
        /// <summary>
        /// 单据名称
        /// </summary>
        public string sBSName { get; set; }
        /// <summary>
        /// 单据类型
        /// </summary>
        public string sBSType { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public string sBSDate { get; set; }
        /// <summary>
        /// 学年度
        /// </summary>
        public string sSkyDID { get; set; }
        /// <summary>
        /// 学期
        /// </summary>
        public string sSkyPID { get; set; }
        /// <summary>
        /// 科目
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 领用人
        /// </summary>
        public string sBSUser { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string sBSUserTel { get; set; }
        /// <summary>
        /// 单据状态
        /// </summary>
        public string sBSState { get; set; }
        /// <summary>
        /// 备注信息
        /// </summary>
        public string sBSInfo { get; set; }
        /// <summary>
        /// 审批流编号
        /// </summary>
        public string sFlowID { get; set; }
        /// <summary>
        /// 工作流处理时间
        /// </summary>
        public string sWFDate { get; set; }
        /// <summary>
        /// 工作流处理人
        /// </summary>
        public string sWFUserID { get; set; }
        /// <summary>
        /// 工作流实例ID
        /// </summary>
        public string sWFInstance { get; set; }
        /// <summary>
        /// 工作流状态
        /// </summary>
        public string sWFState { get; set; }
        /// <summary>
        /// 工作流备注
        /// </summary>
        public string sWFInfo { get; set; }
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
        /// Empty constructor kept so serializers and mappers can build the slip and then fill its
        /// properties.
        /// </summary>
        public TB_ExtBookOutMain() { }

    }
}
