namespace Us.Entity
{
    /// <summary>
    /// Table_Class 班级信息字段
    /// </summary>
    public struct S_SkyClass
    {
        /// <summary>
        /// Each row of the class table is kept as strings, so the order field and counts need
        /// parsing before they can be compared as numbers.
        /// </summary>
        public string iID;	//ID
        public string sSkyCID;	//班级编号
        public string sSkyCName;	//班级名称
        public string sSkyDID;	//部门ID
        public string sSkyPID;	//专业ID
        public string sCInTime;	//入学时间
        public string sCLeader;	//班长编号
        public string sCInfo;	//班级说明
        public string sMCode;	//备用字段
        /// <summary>
        /// Because it is text, sorting by this order field as a string puts "10" before "2" unless
        /// it is parsed first.
        /// </summary>
        public string iShowID;	//显示顺序
        public string dCreateDate;	//20100815	创建日期
        public string sIP;	//创建人IP
        public string sSkyTeacherDID;	//教师部门ID
        public string sSkyTeacherPID;	//教师学科ID
        public string sCNote;	// 备注
        /// <summary>
        /// The enrolment and admission counts are separate strings, and nothing here keeps the
        /// admitted count at or below the enrolled count.
        /// </summary>
        public string iBMNumber;	//报名人数
        public string iLQNumber;	//录取人数
        public string sCWord;	//班级口号
        public string sFRoom;	//教室编号
        public string sFCaiChan;	//专数
        public string sSRegistrationDate;	//发证日期
        public string sSSystem;	//学制
        public string sSGrade;	//年级
        public string sIsBY;	//是否毕业班
        public string sYearID;	//年度ID
        public string sAID;	//班级规则ID
    }
    /// <summary>
    /// Table_ClassCourse班级课程字段
    /// </summary>
    public struct S_SkyClassCourse
    {
        /// <summary>
        /// This record keeps the teaching plan number it was built from, so a class course can be
        /// traced back to its plan.
        /// </summary>
        public string iID;	//ID
        /// <summary>
        /// '自动创建前教学计划编号'
        /// </summary>
        public string sSkyDepartCourseID;	//教学计划编号
        public string sSkyTID;	//教师ID
        public string sSkyDID;	//部门ID
        public string sSkyPID;	//专业ID
        public string sSkyCID;	//班级ID
        public string sCourseID;	//课程编号
        public string sCourseName;	//课程名称
        public string sCourseType;	//课程类型
        public string sCourseSType;	//课程小类
        public string sCourseInfo;	//课程描述
        public string sCourseHours;	//课时
        public string sCourseCredit;	//学分
        public string iIsEdit;	// 是否可编辑
        public string iIsCheck;	// 是否允许选考
        /// <summary>
        /// When this flag is on, sStartDate and sEndDate are expected to bound the course; nothing
        /// here checks that start comes before end.
        /// </summary>
        public string iIsLimitDate;	//是否允许限时间
        public string sStartDate;	//开始日期
        public string sEndDate;	//结束日期
        public string iAID;	//费用ID
        public string iRoomID;	//教室ID
        public string sSkyDIDUser;	//教师部门ID
        public string sUserID;	//教师编号
        public string iFestival;	//节日ID
        public string dCreateDate;	//录入时间
        public string sIP;	//操作IP
        /// <summary>
        /// '上下学期  5: '
        /// </summary>
        public string sCourseZQ;	//课程周期
        /// <summary>
        /// This field and sCourseID are both labelled as course numbers, so keep in mind which one
        /// a caller fills.
        /// </summary>
        public string sCourseNumber;	//课程编号
        /// <summary>
        /// '补考开始日期'
        /// </summary>
        public string sNStartDate;
        /// <summary>
        /// '补考结束日期'
        /// </summary>
        public string sNEndDate;
    }
    #region sky 表结构
    public struct S_SkyBbs
    {
        public string iID;	//ID
        public string sUserID;	//用户ID
        public string sUserName;	//用户名
        public string sSex;	//性别
        public string sUserPic;	//头像
        public string sQQ;	//QQ号码
        public string sHomePage;	//主页地址
        public string sUserFrom;	//来自
        public string sUserEmail;	//邮箱地址
        public string sUserTitle;	//标题
        public string sUserInfo;	//内容
        public string iUserHF;	//回复人数
        public string iIsShow;	//是否封号
        /// <summary>
        /// Replies point to their parent post through this field, which builds a thread tree; the
        /// value marking a top-level post is not set here.
        /// </summary>
        public string iPID;	//上级ID
        public string iIsAdminRead;	//管理员是否已读
        public string dCreateDate;	//创建日期
        public string sIP;	//创建者IP地址
    }

    #region 电子证书 2013/08月 添加
    /// <summary>
    /// 电子证书
    /// </summary>
    public struct S_SkyCertificate
    {
        public string iID;	//自动编号
        /// <summary>
        /// '证书编号'
        /// </summary>
        public string sCNumber;
        public string sUserID;	//学生编号
        public string sSkyDID;
        public string sSkyPID;
        public string sSkyCID;
        public string sSkyTID;	//证书类型编号
        public string sCTID;	//证书ID
        public string sCTInfo;	//证书备注
        /// <summary>
        /// The issue date is kept in the generic creation-date field, so "created" and "issued" are
        /// the same value for a certificate.
        /// </summary>
        public string dCreateDate;	//发证日期
        /// <summary>
        /// Going by its comment, this field holds a note on the certificate rather than an IP
        /// address, despite the name it shares with other records.
        /// </summary>
        public string sIP;	//创建证书注释
        public string sCertificateType;	//证件类型
        public string sCertificateGrade;	//证件级别
    }

    /// <summary>
    /// 电子证书类型
    /// </summary>
    public struct S_SkyCertificateType
    {
        public string iID;	//自动编号
        public string sCTID;	//证书ID
        public string sCTName;	//证书类型
        public string sCTInfo;	//证书格式
        public string dCreateDate;	//创建时间
        public string sIP;	//创建者IP
    }
    #endregion
    public struct S_SkyDefaultCourse
    {
        public string iID;	//ID
        public string sCourseID;	//课程编号
        public string sCourseName;	//课程名称
        public string sCourseType;	//课程类型
        public string sCourseSType;	//课程小类
        public string sCourseInfo;	//课程描述
        public string sCourseHours;	//课时
        public string sCourseCredit;	//学分
        public string dCreateDate;	//创建日期
        public string sIP;	//创建IP
        /// <summary>
        /// '上机房，教室，活动场地等'
        /// </summary>
        public string sCCode;
        public string sRoomType;
    }

    /// <summary>
    /// Table_Department 软件部门表
    /// </summary>
    public struct S_SkyDepartment
    {
        /// <summary>
        /// Id
        /// </summary>
        public string iID;
        /// <summary>
        /// 学校编号
        /// sSkyDID/学校    学校ID
        /// sSkyDID/院系    学校ID-院系ID
        /// sSkyDID/专业    学校ID-院系ID-专业ID
        /// sSkyDID/班级    学校ID-院系ID-专业ID-班级ID
        /// </summary>
        public string sSkyDID;	
        public string sSkyDName;	//学校名称
        public string iSkySchoolYearID;	//学校年度ID
        public string sSkyDType;	//学校性质
        public string sDLeader;	//学校负责人编号(目前没用过)
        public string sMCode;	//备用;
        public string iShowID;	//显示顺序;
        public string dCreateDate;	//创建日期
        public string sIP;	//创建人IP
    }

    /// <summary>
    /// Table_DepartmentCourse教学计划表字段
    /// </summary>
    public struct S_SkyDepartmentCourse
    {
        public string iID;	//ID
        public string sSkyTID;	//教师ID
        public string sSkyDID;	//部门ID
        public string sCourseID;	//课程编号
        public string sCourseName;	//课程名称
        public string dCreateDate;	//创建日期
        public string sIP;	//创建人IP
    }

    /// <summary>
    /// Table_ElectiveStudent学生走班选择表字段
    /// </summary>
    public struct S_SkyElectiveStudent
    {
        public string iID;	//ID
        public string sSkyDepartCourseID;	//课程ID
        public string sUserID;	//学生编号
        public string sResultsPS;	//平时成绩
        public string sResultsZY;	//作业成绩
        public string sResultsQZ;	//期中成绩
        public string sResultsQM;	//期末成绩
        public string sResultsZH;	//综合成绩
        /// <summary>
        /// When the exemption flag is set, sResultsMakeup holds the exempt score; the other score
        /// fields stay separate strings, and the combined score is not worked out here.
        /// </summary>
        public string iResultsIsMakeup;	//是否免修
        public string sResultsMakeup;	//免修成绩
        public string sSkyNote;	//备注
        public string iSkyAuto;	//是否自动创建
        public string dCreateDate;	//创建日期
        public string sIP;	//创建人IP
        /// <summary>
        /// ' 增加结果节点，类型分为主修，补修，重修，辅修 2013/4/28'
        /// </summary>
        public string sResultsType;
    }

    /// <summary>
    /// One elective term offering; the lower and upper limits on student numbers bound
    /// sCourseSelect, but nothing here enforces either limit.
    /// </summary>
    public struct S_SkyElectiveTerm
    {
        public string iID;	//ID
        public string sSkyTID;	//教师ID
        public string sCourseID;	//课程编号
        public string sCourseName;	//课程名称
        public string dCreateDate;	//创建日期
        public string sIP;	//创建人IP
        public string sCourseZQ;	//类型
        /// <summary>
        /// 人数下限
        /// </summary>
        public string iCourseSmallNum;
        /// <summary>
        /// 人数上限
        /// </summary>
        public string iCourseBiglNum;
        /// <summary>
        /// 教师部门
        /// </summary>
        public string sSkyDIDUser;
        public string sUserID;	//教师编号
        /// <summary>
        /// 费用
        /// </summary>
        public string iAID;
        /// <summary>
        /// 教室
        /// </summary>
        public string iRoomID;
        public string iFestival;	//节日ID
        public string sCourseType;	//类别
        public string sCourseSType;	//小类
        public string sCourseHours;	//时间
        public string sCourseCredit;	//学分
        public string sCourseInfo;	//描述
        /// <summary>
        /// 已选课人数
        /// </summary>
        public string sCourseSelect;
        /// <summary>
        /// Going by its comment, each character position is 0 for elective or 1 for required; the
        /// meaning of each position is not defined here.
        /// </summary>
        public string sAAAAAAAAAAAAAAAA;	//N位0-->非必修课      1---->必修课
        /// <summary>
        /// 计划ID
        /// </summary>
        public string sSkyDepartCourseID;
        public string iIsEdit;	//可否进行修改
        public string dCreateDate1;	//修改时间
        public string sIP1;	//修改IP 
        /// <summary>
        /// 允许选考
        /// </summary>
        public string iIsCheck;
        /// <summary>
        /// 限时
        /// </summary>
        public string iIsLimitDate;
        public string sStartDate;	//开始时间
        public string sEndDate;	//结束时间
        public string sCState;	//学期状态
        public string sCourseNumber;	//课号
    }

    /// <summary>
    /// 邮件通知表
    /// </summary>
    public struct S_SkyEmail
    {
        public string iID;	//ID
        public string sETitle;	//邮箱标题
        public string sESMTP;	//SMTP服务器
        public string sEUserName;	//邮箱用户名
        /// <summary>
        /// The mailbox password is held as plain text in this record.
        /// </summary>
        public string sEUserPwd;	//邮箱密码
        public string dCreateDate;	//创建时间
        public string sIP;	//创建者IP
    }
    #endregion




    /// <summary>
    /// Table_SkyConfigXML 初始化配置表
    /// </summary>
    public struct S_SkyConfigXML
    {
        public string iID;	//ID
        public string iPageSize;
        /// <summary>
        /// Every setting is text, so flags such as the 0 or 1 switches below must be parsed, and an
        /// empty value matches neither state.
        /// </summary>
        public string iModifyDate;	//修改倒计时
        public string iIsMustInd;	//是否必选 民族
        public string iIsMustStudentAdd;	//是否必填 #地址
        public string iStudentIsModify;	// 学生自行修改权限
        public string iStudentYX;	//学生权限
        public string dCreateDate;	//创建日期
        public string sIP;	//创建人IP
        public string iCourseDefaultDate;	//课程开始时间
        public string iCourseDefaultNumber;	//课程节数
        public string iCourseDefaultDateNumber;	//课程计算节数
        /// <summary>
        /// 学生个人修改姓名权限
        /// </summary>
        public string iStudentYXModifyNameInd;
        /// <summary>
        /// 选课开始时间
        /// </summary>
        public string sElectiveBeginDate;
        /// <summary>
        /// 选课结束时间
        /// </summary>
        public string sElectiveEndDate;
        /// <summary>
        /// 学生成绩百分比控制
        /// 0 隐藏百分比 1 显示百分比
        /// </summary>
        public string sStudentCJPencent;

        /// <summary>
        /// 学校网站开启状态
        /// 0 关闭 1 开启
        /// </summary>
        public string sWebState;
        /// <summary>
        /// 学校网站关闭提示说明
        /// </summary>
        public string sWebCloseInfo;
        /// <summary>
        /// 学生互评状态
        /// 0 关闭 1 开启
        /// </summary>
        public string sTeacherPJState;
    }
}
