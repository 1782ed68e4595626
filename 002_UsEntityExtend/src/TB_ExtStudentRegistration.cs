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

        /// <summary>
        /// 报名表（extstudentregistrationmanager）其余各栏，与学生信息（Us.Entity.Add.SkyStudent）同名
        /// </summary>
        public string sSkyStudentType { get; set; }//学生类别
        /// <summary>
        /// Each name maps to form controls by dropping its first letter and adding a prefix,
        /// matched without regard to case. sRuleID binds to txtRuleID, drpRuleID, hidRuleID and so
        /// on. Above, iMAC and mMAC both become "MAC", so FormToEntity writes the same control
        /// value into both. iState becomes "State" and sSState becomes "SState", so those two stay
        /// apart.
        /// </summary>
        public string sRuleID { get; set; }//班级规则（收费标准）
        public string sSkyHoldover { get; set; }//留级
        public string sFlowID { get; set; }//流程号
        public string sSCYM { get; set; }//出(入)团年月
        /// <summary>
        /// sSZhengzhi and sSFace both hold political status, but they map to different controls,
        /// txtSZhengzhi and txtSFace. A form bound to one leaves the other untouched when
        /// FormToEntity runs.
        /// </summary>
        public string sSZhengzhi { get; set; }//政治面貌
        public string sSGuoBie { get; set; }//国别 其他
        public string sSRXSchool { get; set; }//入学学校
        public string sSFAddr { get; set; }//家庭地址
        public string sSFTel { get; set; }//家庭电话
        public string sSPTel { get; set; }//电话
        public string sSPEmail { get; set; }//邮箱
        public string sIssuedAt { get; set; }//发证单位
        public string sEffectedDate { get; set; }//证件有效起始时间
        public string sSSuShe { get; set; }//宿舍号
        public string sSUClassPosition { get; set; }//宿舍床位
        public string sSUClassGroup { get; set; }//宿舍成员
        public string sSTuiMian { get; set; }//退免
        public string sSIsOut { get; set; }//是否退学
        public string sSOutReason { get; set; }//退学原因
        public string sSOutAgree { get; set; }//退学审批
        /// <summary>
        /// When bound to a checkbox this holds "1" or "0". EntityToForm also treats "true", in any
        /// letter case, as checked.
        /// </summary>
        public string sSIsPayment { get; set; }//是否缴费
        public string sSPaymentNumber { get; set; }//缴费单号
        public string sSAccount { get; set; }//账号
        public string sSCPost { get; set; }//单位邮编
        public string sSCTel { get; set; }//单位电话
        public string sSCompany { get; set; }//工作单位
        public string sSPositions { get; set; }//职务
        public string sSCAddr { get; set; }//单位地址
        public string sSShengyuandi { get; set; }//生源地
        public string sSHuochezhan { get; set; }//火车站
        /// <summary>
        /// Dates are kept as text with no parsing here. EntityToForm writes the string as stored,
        /// so the shown format is whatever was saved.
        /// </summary>
        public string sSBDate { get; set; }//毕(结)业时间
        public string sSCengren { get; set; }//应届
        public string sSRegistration { get; set; }//最高学历
        public string sSSelfIdentification { get; set; }//自我鉴定
        public string sSClassIdentification { get; set; }//班级鉴定
        public string sSFace { get; set; }//政治面貌
        public string sSAward { get; set; }//奖惩情况
        public string sSChanges { get; set; }//学籍变动
        /// <summary>
        /// These six have no description, but their names still bind like any other property, from
        /// txtSZhiwu through txtSQita.
        /// </summary>
        public string sSZhiwu { get; set; }
        public string sSZuopin { get; set; }
        public string sSTechang { get; set; }
        public string sSZonghe { get; set; }
        public string sSJiafang { get; set; }
        public string sSQita { get; set; }
        public string sSJName { get; set; }//结业称号名称
        /// <summary>
        /// Amounts such as sSJMoney, sSZMoney and sSDMoney are plain text; nothing here checks that
        /// they are numeric.
        /// </summary>
        public string sSJMoney { get; set; }//结业称号金额
        public string sSJNote { get; set; }//结业称号备注
        public string sSCName { get; set; }//考试内容
        public string sSZType { get; set; }//证书类
        public string sSZName { get; set; }//证书名称
        public string sSZMoney { get; set; }//证书金额
        public string sSZNote { get; set; }//证书备注
        public string sSDType { get; set; }//电话短信类
        public string sSDName { get; set; }//电话短信内容
        public string sSDMoney { get; set; }//电话短信金额
        public string sSDNote { get; set; }//电话短信备注
        public string sSZkZeng { get; set; }//专升本专升专
        public string sSBenKeZhuanye { get; set; }//本科专业
        public string sSSchoolType { get; set; }//学校类别
        public string sSZhuce { get; set; }//学校类别注释
        public string sStudentInType { get; set; }//学生类型
        public string sSkyDSDID { get; set; }//学校
        public string sSkyDSUserID { get; set; }//系部
        /// <summary>
        /// Numbered fields bind by their full ID: sSAdd1 maps to txtSAdd1 and sSBJ9 to txtSBJ9.
        /// </summary>
        public string sSAdd1 { get; set; }
        public string sSAdd2 { get; set; }
        public string sSAdd3 { get; set; }
        public string sSAdd4 { get; set; }
        public string sSAdd5 { get; set; }
        public string sSAdd6 { get; set; }
        public string sSBJ1 { get; set; }
        public string sSBJ2 { get; set; }
        public string sSBJ3 { get; set; }
        public string sSBJ4 { get; set; }
        public string sSBJ5 { get; set; }
        public string sSBJ6 { get; set; }
        public string sSBJ7 { get; set; }
        public string sSBJ8 { get; set; }
        public string sSBJ9 { get; set; }
        public string sSStudentAdd1 { get; set; }
        public string sSStudentAdd2 { get; set; }
        public string sSStudentAdd3 { get; set; }
        public string sSStudentAdd4 { get; set; }
        public string sSStudentAdd5 { get; set; }
        public string sSStudentAdd6 { get; set; }
        public string sSStudentAdd7 { get; set; }
        public string sSStudentAdd8 { get; set; }
        public string sSStudentAdd9 { get; set; }
        /// <summary>
        /// IDs are compared whole, so txtSStudentAdd10 never matches sSStudentAdd1, and the reverse
        /// holds too.
        /// </summary>
        public string sSStudentAdd10 { get; set; }
        public string sSStudentAdd11 { get; set; }
        public string sSStudentAdd12 { get; set; }
        public string sSStudentAdd13 { get; set; }
        public string sSStudentAdd14 { get; set; }
        public string sSStudentAdd15 { get; set; }
        public string sSStudentAdd16 { get; set; }
        public string sSStudentAdd17 { get; set; }
        public string sSStudentAdd18 { get; set; }
        public string sSStudentAdd19 { get; set; }
        public string sSStudentAdd20 { get; set; }
        public string sSStudentAdd21 { get; set; }
        public string sSStudentAdd22 { get; set; }
        public string sSStudentAdd23 { get; set; }
        public string sSStudentAdd24 { get; set; }
        public string sSStudentAdd25 { get; set; }
        public string sSStudentAdd26 { get; set; }
        public string sSStudentAdd27 { get; set; }
        public string sSStudentAdd28 { get; set; }
        public string sSStudentAdd29 { get; set; }
        public string sSStudentAdd30 { get; set; }

        /// <summary>
        /// Every property is a string and starts as null. FormToEntity fills only writable string
        /// properties, so each one here can be read from a form. EntityToForm shows null as "".
        /// </summary>
        public TB_ExtStudentRegistration() { }
    }
}
