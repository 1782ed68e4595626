namespace Us.Entity.Extend
{
    /// <summary>
    /// 学生注册
    /// </summary>
    public class TB_ExtStudentRegistration
    {
        /// <summary>
        /// 数据物理主键
        /// </summary>
        public string iID { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        public string sSkyPID { get; set; }
        /// <summary>
        /// 所属班级
        /// </summary>
        public string sSkyCID { get; set; }
        /// <summary>
        /// 所属院系
        /// </summary>
        public string sSkyDID { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sUserName { get; set; }
        /// <summary>
        /// 民族
        /// </summary>
        public string sSInd { get; set; }
        /// <summary>
        /// 是否勤工助学
        /// </summary>
        public string sSRIsWork { get; set; }
        /// <summary>
        /// 离家距离
        /// </summary>
        public string sSWellFar { get; set; }
        /// <summary>
        /// 到校用时（小时）
        /// </summary>
        public string sSTHour { get; set; }
        /// <summary>
        /// 到校用时（分钟）
        /// </summary>
        public string sSTMinute { get; set; }
        /// <summary>
        /// 到校方式
        /// </summary>
        public string sSTRWay { get; set; }
        /// <summary>
        /// 交通费用
        /// </summary>
        public string sSTCost { get; set; }
        /// <summary>
        /// 退费情况
        /// </summary>
        public string sSIsOutMoney { get; set; }
        /// <summary>
        /// 退费笔数
        /// </summary>
        public string sSOutBackNum { get; set; }
        /// <summary>
        /// 资助方式
        /// </summary>
        public string sSFinMethods { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public string iMoney { get; set; }
        /// <summary>
        /// 物理地址
        /// </summary>
        public string mMAC { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        public string iMAC { get; set; }
        /// <summary>
        /// 学校类型
        /// </summary>
        public string sSJType { get; set; }
        /// <summary>
        /// 填报份数
        /// </summary>
        public string sIFillNum { get; set; }
        /// <summary>
        /// 票据张数
        /// </summary>
        public string sIBillNum { get; set; }
        /// <summary>
        /// 材料份数
        /// </summary>
        public string sIMaterials { get; set; }
        /// <summary>
        /// 报销金额
        /// </summary>
        public string sIReimbursement { get; set; }
        /// <summary>
        /// 附件路径
        /// </summary>
        public string sPath { get; set; }
        /// <summary>
        /// 附件名称
        /// </summary>
        public string sFileName { get; set; }
        /// <summary>
        /// 参考信息
        /// </summary>
        public string sExtRef { get; set; }
        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string sRAName { get; set; }
        /// <summary>
        /// 与本人关系
        /// </summary>
        public string sRARelation { get; set; }
        /// <summary>
        /// 联系人电话
        /// </summary>
        public string sRAPhone { get; set; }
        /// <summary>
        /// 注册次数
        /// </summary>
        public string iExtStuReg { get; set; }
        /// <summary>
        /// 签到标记
        /// </summary>
        public string iSSign { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string iState { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public string dAuditor { get; set; }
        /// <summary>
        /// 审核结果
        /// </summary>
        public string sAResult { get; set; }
        /// <summary>
        /// 注册状态
        /// </summary>
        public string sExtRegState { get; set; }
        /// <summary>
        /// 操作IP地址
        /// </summary>
        public string sIP { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sNote { get; set; }
        /// <summary>
        /// 工作流状态
        /// </summary>
        public string sWFState { get; set; }
        /// <summary>
        /// 入住日期
        /// </summary>
        public string sQinDate { get; set; }
        /// <summary>
        /// 退宿日期
        /// </summary>
        public string sQoutDate { get; set; }
        /// <summary>
        /// 签字教师
        /// </summary>
        public string sSRSignTea { get; set; }
        /// <summary>
        /// 勤工指导教师
        /// </summary>
        public string sSRJobTea { get; set; }
        /// <summary>
        /// 联系人工作单位
        /// </summary>
        public string sRAJobDep { get; set; }
        /// <summary>
        /// 学校审查意见
        /// </summary>
        public string sSSchoolIdentification { get; set; }
        /// <summary>
        /// 照片
        /// </summary>
        public string sSPic { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string sSSex { get; set; }
        /// <summary>
        /// 国籍
        /// </summary>
        public string sSNational { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string sSState { get; set; }
        /// <summary>
        /// 入学方式
        /// </summary>
        public string sSEntryWay { get; set; }
        /// <summary>
        /// 学习形式
        /// </summary>
        public string sSForms { get; set; }
        /// <summary>
        /// 学制
        /// </summary>
        public string sSSystem { get; set; }
        /// <summary>
        /// 层次
        /// </summary>
        public string sSLevel { get; set; }
        /// <summary>
        /// 入学时间
        /// </summary>
        public string sSEntryDate { get; set; }
        /// <summary>
        /// 年龄
        /// </summary>
        public string sSAge { get; set; }
        /// <summary>
        /// 最高学历时间
        /// </summary>
        public string sSRegistrationDate { get; set; }
        /// <summary>
        /// 退学时间
        /// </summary>
        public string sSOutDate { get; set; }
        /// <summary>
        /// 账号状态
        /// </summary>
        public string sUState2013 { get; set; }
        /// <summary>
        /// 登录密码
        /// </summary>
        public string sUserPwd { get; set; }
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

        public TB_ExtStudentRegistration() { }
    }
}
