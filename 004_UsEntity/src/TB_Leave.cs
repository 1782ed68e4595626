namespace Us.Entity
{
    /// <summary>
    /// Leave request row. Dates and day counts are strings, so comparing or summing them needs
    /// parsing first.
    /// </summary>
    public class TB_Leave
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 请假编号
        /// </summary>
        public string sLeaveID { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string sLName { get; set; }

        /// <summary>
        /// 请假类型（事假，年假等。。）
        /// </summary>
        public string sLType { get; set; }

        /// <summary>
        /// 请假类别（病假，公假等。。）
        /// </summary>
        public string sLCType { get; set; }

        /// <summary>
        /// 请假人编号
        /// </summary>
        public string sUserID { get; set; }

        /// <summary>
        /// 部门编号
        /// </summary>
        public string sDeptID { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string sUTel { get; set; }

        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string sUEmail { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string sSDate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string sEDate { get; set; }

        /// <summary>
        /// 请假天数
        /// </summary>
        public string sLDay { get; set; }

        /// <summary>
        /// 请假信息
        /// </summary>
        public string sLInfo { get; set; }

        /// <summary>
        /// 请假地点
        /// </summary>
        public string sLAddr { get; set; }

        /// <summary>
        /// 提交状态： 提交 未提交 (编辑中止 暂停状态)
        /// </summary>
        public string sSubmitState { get; set; }

        /// <summary>
        /// 请假状态 申请 通过 未通过
        /// </summary>
        public string sLeaveState { get; set; }

        /// <summary>
        /// 销假日期
        /// </summary>
        public string sETDate { get; set; }

        /// <summary>
        /// 销假天数
        /// </summary>
        public string sLTDay { get; set; }

        /// <summary>
        /// 请病假(是,否)
        /// </summary>
        public string sSickLeave { get; set; }

        /// <summary>
        /// 病情信息
        /// </summary>
        public string sSickInfo { get; set; }

        /// <summary>
        /// 就医地点
        /// </summary>
        public string sSickAddr { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string dCreateDate { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string sCreateBy { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public string dUpdateDate { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string sUpdateBy { get; set; }

        /// <summary>
        /// 删除标志
        /// </summary>
        public string sIsDel { get; set; }

    }
}
