using System;
using System.Security.Cryptography;

namespace Us.FrameWork
{
    /// <summary>
    /// Assembly是加载器到了存储完整资讯的文件。Assembly的组成包括JPEG、ICO、XML、DLL等文件。
    /// Assembly－＞Module－＞Type－＞Class－＞Property
    /// </summary> 
    public class BaseUtils
    {
        //Assembly属性
        //Company,Product,Copyright

        #region AssemblyInfo

        #region AssemblyTitle

        /// <summary>
        /// Assembly 标题
        /// </summary>
        public const string AssemblyTitle = "悠索工作室系统开发框架";

        #endregion

        #region AssemblyDescription

        /// <summary>
        /// Assembly 描述
        /// </summary>
        public const string AssemblyDescription = "黑龙江悠索工作室 www.studio.example 联系电话:00000000000";

        #endregion

        #region AssemblyConfiguration

        /// <summary>
        /// Assembly 配置
        /// </summary>
        public const string AssemblyConfiguration = "AssemblyConfiguration";

        #endregion

        #region AssemblyCompany

        /// <summary>
        /// Assembly 公司名称
        /// </summary>
        public const string AssemblyCompany = "黑龙江悠索工作室";

        #endregion

        #region AssemblyProduct

        /// <summary>
        /// Assembly 产品说明
        /// </summary>
        public const string AssemblyProduct = "悠索工作室系统开发框架";

        #endregion

        #region AssemblyCopyright

        /// <summary>
        /// Assembly 版权
        /// </summary>
        public const string AssemblyCopyright = "Copyright © 2015-2020  Inc. All Rights Reserved";

        #endregion

        #region AssemblyTrademark

        /// <summary>
        /// Assembly 商标
        /// </summary>
        public const string AssemblyTrademark = "";

        #endregion

        #region AssemblyCulture

        /// <summary>
        /// Assembly Culture 属性指定程序集支持的区域性。
        /// <remarks>
        /// <para>
        /// 此属性不能标记可执行程序集（.exe 文件）；
        /// 只有附属程序集（.resources.dll 文件）才必须使用;
        /// </para>
        /// <para>将显式区域性标签应用于程序集.可执行程序集（EXE 文件）</para>
        /// <para>
        /// 不能标记为“中性”，;
        /// </para>
        /// </remarks>
        /// </summary>
        public const string AssemblyCulture = "";

        #endregion

        #region AssemblyVersion

        /// <summary>
        /// 程序集的版本
        /// </summary>
        public const string AssemblyVersion = "8.0";

        #endregion

        #region AssemblyFileVersion

        /// <summary>
        /// Assembly Win32文件的版本号。
        /// <remarks>
        /// <para>Win32文件的版本号可能与Assembly的版本不同,例如:控件库 3.0.0.0 (最小门槛)，但文件版本号是2.0.0.203。 如果没有指定,则自动增加1作为最新版本</para>
        /// <para>Win32文件显示为 版本ID是0x0000040C (0x040C代表法文)</para>
        /// </remarks>
        /// </summary>
        public const string AssemblyFileVersion = "8.8.0.1113";

        #endregion

        #endregion
    }

    /// <summary>
    /// 系统模块ID
    /// </summary>
    public enum FuncID
    {
        /// <summary>
        /// These are constants, so their values are compiled into every assembly that uses them.
        /// After a change, those assemblies must be rebuilt to see the new value.
        /// </summary>
        System = 99,//系统

        /// <summary>
        /// Explicit numbers keep each ID stable if entries are reordered. Changing a number breaks
        /// any value already stored under it.
        /// </summary>
        Menu = 0,//分类
        Role = 1,//角色
        User = 2,//用户
        Login = 3,//登录
        Opr = 4,//操作日志
        CodeDefine = 5,//词典
        Column = 6,//栏目
        Article =7,//文章

        Navigation = 8,//导航
        Resources = 9,//资源
        Date = 10,//数据
        DepartMent = 11,//部门
        AutoID = 12,//生成ID
        SystemConfig = 13,//全局设置
        Innovate = 14,//管理创新~084

        Post = 15,//职位
       
        Plan = 16, //计划~087
        Evaluation = 17,//绩效考核~088
        News = 18, //内部通知~089
        Task = 19, //任务~090
        Security = 20,//规章制度~092
        Leave = 21,//请假~093

        /// <summary>
        /// SkySalaryFiled uses the same number, 64, as FuncIDEDU.SkySalaryFiled. The two enums are
        /// separate types, so converting between them needs an explicit cast.
        /// </summary>
        SkySalaryFiled=64,//排名字段

        #region 页面使用的功能（日志记录其名称）
        A0_All = 100,
        A51_StudentDiao = 101,
        APP_Ext_BookType = 102,
        Add = 103,
        Books = 104,
        Brower = 105,
        Default = 106,
        Delete = 107,
        EXTTRAIN0107 = 108,
        EXT课程表 = 109,
        Edit = 110,
        EditClick = 111,
        EditRight = 112,
        Education_Student_Delete = 113,
        Empty = 114,
        EntityOperational_传统模式 = 115,
        ExportData = 116,
        ExtBook = 117,
        ExtBookOut = 118,
        ExtExamSort = 119,
        ExtExamType = 120,
        ExtJPCourse = 121,
        ExtReg = 122,
        Extend = 123,
        FUNC_ID_EXT_STUDENT = 124,
        FrameActiveOfficial = 125,
        FunDelete = 126,
        FunInsert = 127,
        IDNone = 128,
        ID_Null = 129,
        IDsignuptypePublicTable = 130,
        InStock = 131,
        Insert = 132,
        LogUserOperation = 133,
        Manager_ExtTrainReg = 134,
        NoExist = 135,
        NoLimit = 136,
        None = 137,
        None5 = 138,
        NotLogInfo = 139,
        Null = 140,
        Other = 141,
        Plan_CourseAttendance = 142,
        SF0013100 = 143,
        SoftAnalysis_Cut = 144,
        StandardPage = 145,
        TB_EXTCOURSEPLAN = 146,
        TB_ExtBookInfo删除 = 147,
        TB_ExtTrainReg = 148,
        TB_RecruitReg = 149,
        TEACH_WORK_ALL_DEL = 150,
        TeacherMaintain = 151,
        Tools = 152,
        UNKOWN = 153,
        Update = 154,
        UpdateUserDelByID = 155,
        UsDeleteList = 156,
        UserInfo = 157,
        WebFunc_View = 158,
        Web_Log_SetUp = 159,
        WorkAddOrUpdate_ID = 160,
        WorkMonthList = 161,
        WorkPlanList = 162,
        _Null = 163,
        aCycle = 164,
        admin_stdUser_addPro_190 = 165,
        btnSubmit = 166,
        commAdd = 167,
        exportinfo = 168,
        extbook_pid = 169,
        extbookpurchaselist = 170,
        extreward = 171,
        extrewardcfolist = 172,
        exttrainplan = 173,
        none = 174,
        students_on_post_manager = 175,
        t68 = 176,
        workdailylist = 177,
        了解者系统类 = 178,
        公司信息审核 = 179,
        公告_公告管理_新增公告 = 180,
        公用功能 = 181,
        删除 = 182,
        图书信息管理2 = 183,
        在线实习 = 184,
        培训工作管理 = 185,
        基本数据 = 186,
        导出 = 187,
        工作维护 = 188,
        意向登记 = 189,
        成绩导入 = 190,
        批量删除 = 191,
        招聘信息 = 192,
        教师考勤管理 = 193,
        无 = 194,
        普通系统发布 = 195,
        物业部门档案 = 196,
        离校审核 = 197,
        离校管理 = 198,
        系列讲座 = 199,
        考试情况列表_久_ = 200,
        课程资源管理 = 201,
        较T跑变更审批 = 202,
        较T跑总部班主任 = 203,
        较T跑社招简历 = 204,
        隐藏删除按钮日志 = 205,
        workflow_WorkFlowGeneral_delete = 206
        #endregion
    }

    /// <summary>
    /// 教育平台模块ID
    ///1）	成绩录入
    ///2）	教案上传
    ///3）	分享平台上传
    ///4）	获取论坛信息
    ///5）	分数统计
    ///6）	论坛登陆
    ///7）	论坛发表
    ///8）	预览教案
    ///9）	查看论坛
    ///10）	论坛红点数
    ///11）	系统头像
    ///12）	教案库查询
    ///13）	班级登陆验证
    ///14）	课表信息
    ///15）	课堂登陆验证
    ///16）	课堂消息
    ///17）	课堂作业
    ///18）	论文库查询
    ///19）	批改论文作业
    ///20）	批改评分项
    ///21）	批阅作业信息
    ///22）	批阅作业
    ///23）	上传资源
    ///24）	试卷下载
    ///25）	试题组卷
    ///26）	试卷预览
    ///27）	下载网络资源
    ///28）	作业库查询
    ///29）	学科试题收藏库
    ///30）	学科试题库
    ///31）	学位图片
    ///32）	学生签到
    ///33）	学科试题自动组卷
    ///34）	学科试题选取
    ///35）	学科试题试卷预览
    ///36）	上传语音
    ///37）	成绩查询
    /// </summary>
    public enum FuncIDEDU
    {
        /// <summary>
        /// Zero makes System the default(FuncIDEDU) value.
        /// </summary>
        System = 0,//系统
        StudentCJ = 1,//学生查询成绩
        TeacherPJ = 2,//老师成绩评价

         SkyHouse = 10, //慧天空云平台-学科作业平台
       SkyCourseWare = 11,//慧天空云平台-学科课件
       SkyWork = 12,//慧天空云平台-作业库
       SkyJob = 13,//慧天空云平台-试题库
       SkyGraduation = 14,//慧天空云平台-毕业库
       /// <summary>
       /// SkyNNews is 5, below the 10–14 group beside it. The listed order is not numeric.
       /// </summary>
       SkyNNews = 5,//慧天空云平台-内部通知变栏目信息
       SkyStudent=51,//慧天空云平台-学生表
       SkyTeacher = 52,//慧天空云平台-老师表
       SkyCoruse = 53,//慧天空云平台-班级表
       SkyEmail=54,//慧天空云平台-邮箱
       SkySearchZS=55,//慧天空云平台-证书查询
       SkyStudengReg=56,//慧天空云平台-获奖情况
       SkyForm=57,//慧天空云平台-表单提交
       SkyExamPlay=58,//考试系统模块
       BraroRa=59,//慧天空云平台-WEB服务模块
       SkyBBs=60,//慧天空云平台-bbs论坛 
       /// <summary>
       /// No entry uses 61, so casting 61 yields a value with no name.
       /// </summary>
       SkyAutoCourse=62,//慧天空云平台-学科选修课程/选课
       SkyBJOther=63,//慧天空云平台-上传班级颜色 获奖/班级评语
       SkySalaryFiled=64,//慧天空云平台-排名字段管理
       SkyElective=65,//慧天空云平台-选修项目管理
       ExtStudentReg=66,//慧天空-学生异动(转学)
       ExtJob=67,//慧天空-岗位申请
       ExtTrain =68,//慧天空-岗培训申请
       ExtReward=69,//慧天空-班级荣誉
       ExtTextBooks=70,//慧天空-班级教材 
       ExtCharacter=71,//慧天空-个性报告
       SkyExam = 72,//慧天空-定时考试
       SkyGraduationGL = 73,//慧天空-毕业报告

       /// <summary>
       /// Entries 31–34 are written after 73. Any new number must be checked against the whole
       /// list, because the compiler allows two names to share one value.
       /// </summary>
       SkyCourseSearch = 31,//慧天空-课件搜索
       SkyOEM=32,//慧天空-OEM模式
       SkyUpdate=33,//慧天空桌面课件-远程更新
       SkySalaryTeacher = 34//慧天空-老师课时配置
    }

    /// <summary>
    /// 操作类型
    /// </summary>
    public enum OprType
    { 
        /// <summary>
        /// Insert is 0, so an unset OprType reads as Insert.
        /// </summary>
        Insert=0,//插入
        Update=1,//更新
        Delete=2,//删除
        Select=3,//查询

        #region 页面使用的操作类型（日志记录其名称）
        Export = 10,
        Init = 11,
        Modify = 12,
        Null = 13,
        Other = 14,
        P0 = 15,
        Save = 16,
        UNKOWN = 17,
        edit = 18,
        excel = 19,
        select = 20,
        导出 = 21
        #endregion
    }
}
