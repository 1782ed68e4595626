// 缴费、考勤页面共用的常量。
// ViewState 中列表 SQL 的键用 "strCurrViewName"，BasePageV5 的 Excel 导出从这个键取 SQL。

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// 列表按钮（LinkButton 的 ID 转小写）与 ViewState 键
    /// </summary>
    public static class SkyConst
    {
        /// <summary>
        /// SSQL, P_Request.SQL, SkyEnumValue.sSQL and Resource.C_NAME_excel_SQL all hold
        /// "strCurrViewName", so a page may store its list SQL under any of them and the entry is
        /// the same.
        /// </summary>
        public const string SSQL = "strCurrViewName";
        public const string Add = "lnkbadd";
        public const string Edit = "lnkbedit";
        public const string Delete = "lnkbdelete";
        public const string Excel = "lnkbexcel";
    }

    /// <summary>
    /// 列表按钮（LinkButton 的 ID 转小写）
    /// </summary>
    public static class G_Command
    {
        /// <summary>
        /// These repeat SkyConst's button texts. Change both classes together, or pages using
        /// different classes stop matching the same button.
        /// </summary>
        public const string add = "lnkbadd";
        public const string edit = "lnkbedit";
        public const string delete = "lnkbdelete";
        public const string excel = "lnkbexcel";
    }

    /// <summary>
    /// 角色编号
    /// </summary>
    public static class G_Role
    {
        /// <summary>
        /// 校长
        /// </summary>
        public const string xz = "xz";
    }

    /// <summary>
    /// 考勤记录中的角色（sRoleID：1 学生，2 教师）
    /// </summary>
    public enum Role
    {
        /// <summary>
        /// Only teacher is declared. The student value 1 has no member here, so casting 1 to Role
        /// gives an unnamed value.
        /// </summary>
        teacher = 2,
    }

    /// <summary>
    /// 地址栏参数名
    /// </summary>
    public static class P_QueryString
    {
        /// <summary>
        /// P_QueryString.sID and P_Request.Model both hold "iID": one names the address parameter
        /// and the other the ViewState entry.
        /// </summary>
        public const string sID = "iID";
    }

    /// <summary>
    /// ViewState 键
    /// </summary>
    public static class P_Request
    {
        public const string Model = "iID";
        public const string SQL = "strCurrViewName";
    }

    /// <summary>
    /// 提示结果代码（1 成功，2 失败）
    /// </summary>
    public static class MsgType
    {
        /// <summary>
        /// MsgType and AlertType use the same codes, so (int)AlertType.Succeed equals
        /// MsgType.AlertTrue and (int)AlertType.Error equals MsgType.AlertFalse.
        /// </summary>
        public const int AlertTrue = 1;
        public const int AlertFalse = 2;
    }

    /// <summary>
    /// 提示结果代码（1 成功，2 失败）
    /// </summary>
    public enum AlertType
    {
        Succeed = 1,
        Error = 2,
    }

    /// <summary>
    /// 列表 ViewState 键与选择框 ID
    /// </summary>
    public static class SkyEnumValue
    {
        public const string sSQL = "strCurrViewName";
        /// <summary>
        /// This is the ID of the selection checkbox in each list row.
        /// </summary>
        public const string CB_Choice = "chkSkyChoose";
    }

    /// <summary>
    /// 地址栏参数名
    /// </summary>
    public static class EnumSkyStudent
    {
        /// <summary>
        /// 批次ID
        /// </summary>
        public const string FindField = "sSPID";
    }

    /// <summary>
    /// 学员缴费导出的列宽
    /// </summary>
    public static class StudentDefault
    {
        /// <summary>
        /// Seven comma-separated widths, given in column order.
        /// </summary>
        public const string sExcelWidth = "7.81,10,10,9.5,10,7,6.17";
    }

    /// <summary>
    /// 缴费汇总页面的设置
    /// </summary>
    public static class Const
    {
        /// <summary>
        /// Page sizes are stored as text, "10" against "10000". A list longer than 10000 rows still
        /// spans more than one page.
        /// </summary>
        public const string PageSizeListBy10 = "10";
        public const string PageSizeAll = "10000";
        /// <summary>
        /// UrlTeaMain is empty, so it adds nothing to any address it is joined with.
        /// </summary>
        public const string UrlTeaMain = "";
        public const string LogUpdate = "修改";
        /// <summary>
        /// {0} 查询的列，{1} 缴费记录 iID
        /// </summary>
        public const string ExistenceBySQL = "select {0} from TB_ExtStudentPay where iID='{1}'";
    }

    /// <summary>
    /// 考勤统计页面（按班级、专业、学生）的标题、导出列与图表列
    /// </summary>
    public static class UsParam
    {
        /// <summary>
        /// The title and value lists are identical, so each export column header is the same as its
        /// field name.
        /// </summary>
        public const string sStudentSumClass = "考勤统计(按班级)";
        public const string sStudentSumfessional = "考勤统计(按专业)";
        public const string sStudentDetail = "考勤统计(按学生)";
        public const string sStudentTitle = "班级名称,专业名称,签到总计,签退总计";
        public const string sStudentValue = "班级名称,专业名称,签到总计,签退总计";
        public const string sStudentClass = "班级名称,班级名";
        public const string sStudentFes = "专业名称";
        /// <summary>
        /// sStudentsTotal and sStudentsCount are equal, as are sStudentsInfomation and
        /// sStudentList.
        /// </summary>
        public const string sStudentsTotal = "签到总计,签退总计";
        public const string sStudentsCount = "签到总计,签退总计";
        public const string sStudentsInfomation = "签到次数,签退次数";
        public const string sStudentList = "签到次数,签退次数";
    }
}

namespace ESP.Finance.Utility
{
    /// <summary>
    /// Session 键：列表数据（BasePageV5.UsExcelDataTableSession 从这个键取 DataTable）
    /// </summary>
    public static class Define
    {
        /// <summary>
        /// The namespace is outside this project's own, so callers must import ESP.Finance.Utility
        /// to reach this key.
        /// </summary>
        public const string SESSION_KEY1 = "sSQLForExcel";
    }
}

namespace Resources
{
    /// <summary>
    /// 全局资源（App_GlobalResources/Resource）中考勤打卡页面用到的字符串
    /// </summary>
    public static class Resource
    {
        /// <summary>
        /// The page size is the text "15", so it must be parsed before it can be used as a number.
        /// </summary>
        public const string C_tb_page_size = "15";
        public const string C_NAME_iID = "iID";
        public const string C_NAME_UsKeyToHidden = "UsKeyToHidden";
        public const string C_NAME_excel_SQL = "strCurrViewName";
        public const string C_extend_job_tb_extcheckcard_list = "考勤打卡记录";
        public const string C_extend_job_tb_extcheckcard_liststudent = "学生考勤打卡记录";
        public const string C_extend_job_tb_extcheckcard_status = "考勤统计";
        public const string job_url_tb_extcheckcard_manager = "extcheckcardmanager.aspx";
        /// <summary>
        /// Each title list pairs by position with the value list after it: eight columns for the
        /// full record, seven for the second list without the role column, and four for the class
        /// summary.
        /// </summary>
        public const string job_excel_tb_extcheckcard = "编号,角色,用户编号,姓名,状态,类型,打卡时间,创建时间";
        public const string job_excel_value_tb_extcheckcard = "sKeyID,sRoleID,sUserID,sEName,sEState,sEType,dCardDate,dCreateDate";
        public const string job_excel_tb_extcheckcard2 = "编号,用户编号,姓名,状态,类型,打卡时间,创建时间";
        public const string job_excel_value_tb_extcheckcard2 = "sKeyID,sUserID,sEName,sEState,sEType,dCardDate,dCreateDate";
        /// <summary>
        /// The fourth value list uses the Chinese result column names as field names, matching
        /// tb_sky_configsqlcname4 and the chart lists below.
        /// </summary>
        public const string job_excel_tb_extcheckcard4 = "编号,班级名,签到人数,签退人数";
        public const string job_excel_value_tb_extcheckcard4 = "sKeyID,班级名,签到人数,签退人数";
        public const string tb_sky_configsqlcname4 = "班级名";
        public const string C_Extend_chart_extcheckcardstudentsum_name = "签到人数,签退人数";
        public const string C_Extend_chart_extcheckcardstudentsum_value = "签到人数,签退人数";
        public const string C_respond_actioninfo_Extend_jobAdd = "添加考勤打卡记录";
        public const string C_respond_actioninfo_students_on_postUpd = "修改考勤打卡记录";
        /// <summary>
        /// These suffixes mark a logged action as succeeded or failed.
        /// </summary>
        public const string C_Log_Info_Success = "成功";
        public const string C_Log_Info_Failure = "失败";
    }
}
