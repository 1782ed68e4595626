using System;
using System.Collections.Generic;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extjob
{
    /// <summary>
    /// 页面配置项（证书、学生去向页面的标题、地址、角色、ViewState 键等）。
    /// Key 先读 Web.config 的 appSettings（同名键），没有时用下面的默认值。
    /// The defaults are taken from the sibling pages of this
    /// folder (titles, manager URLs, the export flag that extregcertificateexport writes, the auto-ID
    /// key extworkintentcheck uses, the company role "JS003" of extjobcompanylist whose department ID
    /// is the company ID) and can be overridden in appSettings.
    /// </summary>
    public static class eCf
    {
        private static readonly Dictionary<string, string> dicDefault = new Dictionary<string, string>
        {
            { "SkySize", "550" },
            { "PageSql", "sSQL" },
            { "Sky_ID", "Sky_ID" },
            { "Work_exist", "77" },
            { "Key_Institute", Sys.cRole_Student },
            { "Key_Department", "JS003" },
            { "haveYes", "0" },
            { "UsOK", "成功!" },
            { "UsError", "失败!" },
            { "Message_InsertSuccess", "添加" },
            { "Message_UpdateSuccess", "修改" },
            { "UsInfo_ExtRegCertificateList", "统一社会信用代码证书" },
            { "UsUrl_ExtRegCertificateList", "extregcertificatemanager.aspx" },
            { "UsInfo_ExtRegCertificateExcelTitle", "流水号,名称,用户编号,用户姓名,学校名称,年份,证明编号,是否已导出" },
            { "UsInfo_ExtRegCertificateExcelValue", "sRCSEQ,sCName,sUserID,sUserName,sSchoolName,sRCYear,sRCNumber,sRCIsExport" },
            { "TB_ExtRegCertificate.sRCSEQ", "TB_ExtRegCertificate" },
            { "UsInfo_TB_ExtStudentDirectionList", "奖学金信息" },
            { "UsUrl_TB_ExtStudentDirectionList", "extstudentdirectionmanager.aspx" },
            { "UsInfo_TB_ExtStudentDirectionExcelTitle", "学子编号,学号,姓名,企业名称,职位名称,薪资待遇,工作地点" },
            { "UsInfo_TB_ExtStudentDirectionExcelValue", "sDNumber,sUserID,sUserName,sCName,sJName,sWSalary,sWPlace" },
            { "UsInfo_ExtStudentDirection_Export", "奖学金信息" },
            { "UsRequest_sDNumber", "sDNumber" },
            { "sGType", "sGType" },
            { "UsRequestOfUrl_extstudentdirectionexport", "extstudentdirectionexport.aspx" },
            { "UsSlashF", "/" },
            { "UsIPList", "UsIPList" },
        };

        /// <summary>
        /// 取配置项的值：appSettings 中有该键时取其值，否则取默认值（未知键返回空字符串）
        /// </summary>
        public static string Key(string sKey)
        {
            string sValue = UsConfig.UsAppSettingsGet(sKey);
            if (sValue != "")
            {
                return sValue;
            }
            return dicDefault.TryGetValue(sKey, out sValue) ? sValue : "";
        }
    }
}
