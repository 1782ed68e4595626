// 考试（extexam）页面共用的常量。
using Us.FrameWork;

namespace LanviRen.Extend.admin
{
    /// <summary>
    /// 扩展管理页面的默认设置
    /// </summary>
    public static class IniPage
    {
        /// <summary>
        /// 表格字段标题自动大小（与 BasePageV5 的默认值相同）
        /// </summary>
        public static string sSize = "338";
    }
}

namespace LanviRen.Extend.admin.extexam
{
    /// <summary>
    /// 试卷、试卷题型明细页面的默认设置：表信息描述、增加页面地址、Excel 标题与字段、自动编号键
    /// </summary>
    public static class IniPage
    {
        /// <summary>
        /// 试卷：表信息描述（日志、提示、Excel 名称）
        /// </summary>
        public static string extexampaperInfo = "extExam试卷";
        /// <summary>
        /// 试卷：增加/编辑页面
        /// </summary>
        public static string extexampapermanager = "extexampapermanager.aspx";
        /// <summary>
        /// 试卷：Excel 标题（与 extexampaperExcelValue 按位置对应）
        /// </summary>
        public static string extexampaperExcelTitle = "ID,试卷编码,试卷名称,试卷来源,试卷分数,试卷配置,试卷考试时间,合格分数,抽题方式,试卷说明,试卷类型,试卷分类,试卷标签,试卷作者,试卷创建部门,试卷创建时间";
        /// <summary>
        /// 试卷：Excel 对应字段
        /// </summary>
        public static string extexampaperExcelValue = "iID,sEPID,sEPName,sEPSource,sEPAllScore,sEPStructure,sEPTime,sEPPassScore,sEPGetType,sEPRemark,sEPType,sEPCType,sEPTag,sEPAuthor,sEPADID,sEPADDate";
        /// <summary>
        /// 试卷：自动编号键（TB_BasicValueSet.BValue）
        /// </summary>
        public static string extexampaperAutoID = "TB_ExtExamPaper";

        /// <summary>
        /// 试卷题型明细：表信息描述
        /// </summary>
        public static string extexampapertypeitemInfo = "试卷题型明细";
        /// <summary>
        /// 试卷题型明细：增加/编辑页面
        /// </summary>
        public static string extexampapertypeitemmanager = "extexampapertypeitemmanager.aspx";
        /// <summary>
        /// 试卷题型明细：Excel 标题（与 extexampapertypeitemExcelValue 按位置对应）
        /// </summary>
        public static string extexampapertypeitemExcelTitle = "ID,题型编号,试卷编号,试卷分类编号,试题编号";
        /// <summary>
        /// 试卷题型明细：Excel 对应字段
        /// </summary>
        public static string extexampapertypeitemExcelValue = "iID,sTID,sEPID,sEPTID,sDID";
    }

    /// <summary>
    /// 日志的功能编号（删除、保存）
    /// </summary>
    public static class FuncGrant
    {
        public const FuncID FD_Delete = FuncID.Delete;
        public const FuncID FD_Save = FuncID.Edit;
    }
}

namespace Us.Business.Logo
{
    /// <summary>
    /// 日志信息的结果后缀
    /// </summary>
    public static class FuncObjState
    {
        /// <summary>
        /// 成功
        /// </summary>
        public const string Log = "成功";
        /// <summary>
        /// 失败
        /// </summary>
        public const string LogNot = "失败";
    }
}
