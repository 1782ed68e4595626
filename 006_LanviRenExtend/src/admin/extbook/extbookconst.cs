/*
 * Holds the strings the book pages share: address parameter names, lower-case LinkButton IDs, a
 * base lookup address that takes an ISBN appended, ViewState and auto-number keys, result texts,
 * and a trace logger. UsTools.sFailed and every member of LangHelper, UserAuthority,
 * SkyDictionaries, GeneralDictAll and TextCodeSky go through HiddenString.Fail. That method throws
 * NotSupportedException naming the member, so any code that reads one of them stops at that read.
 */
using System;

namespace LanviRen.Extend.admin.extbook
{
    /// <summary>
    /// 页面参数名（值即参数名，如 extbookinfolist 以 "sTValue" 读、以 sTValue 转给新增页）
    /// </summary>
    internal static class skysession
    {
        /// <summary>
        /// Each value equals its member name, so the text a page reads from or writes to the
        /// address is exactly the identifier shown here.
        /// </summary>
        public const string sType = "sType";
        public const string sTValue = "sTValue";
        public const string sCode = "sCode";
    }

    /// <summary>
    /// 列表按钮：LinkButton 的 ID 转小写（LnkBAdd -> lnkbadd）
    /// </summary>
    internal static class SkyLnkID
    {
        /// <summary>
        /// These hold the same texts as UsTools.sAdd, sDelete and sExcel, so a check against either
        /// class matches the same button ID.
        /// </summary>
        public const string Add = "lnkbadd";
        public const string Delete = "lnkbdelete";
        public const string Excel = "lnkbexcel";
    }

    /// <summary>
    /// 列表按钮（LinkButton 的 ID 转小写）及图书信息地址
    /// </summary>
    internal static class UsTools
    {
        /// <summary>
        /// sEdit has the same text as SkyConst.Edit and G_Command.edit in the pay pages.
        /// </summary>
        public const string sAdd = "lnkbadd";
        public const string sEdit = "lnkbedit";
        public const string sDelete = "lnkbdelete";
        public const string sExcel = "lnkbexcel";

        /// <summary>
        /// 按 ISBN 取图书信息的地址（后接 ISBN；同 extbookinfomanager.btnGetData_Click 所用）
        /// </summary>
        public const string sBookInfoUrl = "https://api.douban.com/v2/book/isbn/";

        /// <summary>
        /// 隐藏字符串（不解码，见 README）
        /// </summary>
        public static string sFailed { get { return HiddenString.Fail("UsTools.sFailed"); } }
    }

    /// <summary>
    /// 出库页面用值
    /// </summary>
    internal static class GV
    {
        /// <summary>
        /// 列表SQL在 ViewState 中的键（BasePageV5.UsExcelDataTable 读 ViewState["strCurrViewName"]）
        /// </summary>
        public const string sSessionSQL = "strCurrViewName";
        /// <summary>
        /// 自动编号键（表名）
        /// </summary>
        public const string sTB_ExtBookOutMain = "TB_ExtBookOutMain";
        /// <summary>
        /// Unlike UsTools.sFailed, GV.sFailed is a plain constant and reads without throwing, so
        /// the two are not interchangeable.
        /// </summary>
        public const string sTB_ExtBookOut = "TB_ExtBookOut";
        public const string sFailed = "操作失败";
        public const string sSucceed = "操作成功";
    }

    /// <summary>
    /// 日志
    /// </summary>
    internal static class UsLog
    {
        /// <summary>
        /// 记录一条日志信息（写到跟踪输出）
        /// </summary>
        public static void UsLogInfo(string sInfo)
        {
            // The local time comes first in yyyy-MM-dd HH:mm:ss form (19 characters), then one
            // space, then the text; output goes only to the attached Trace listeners.
            System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + sInfo);
        }
    }

    /// <summary>
    /// 隐藏字符串：以下各类的值被混淆器隐藏，不解码（见 README），取值即抛出 NotSupportedException，
    /// 用到它们的页面因此不能运行。
    /// </summary>
    internal static class HiddenString
    {
        /// <summary>
        /// It is declared as returning string so callers can use it in a return statement or a
        /// getter, but it never returns normally.
        /// </summary>
        public static string Fail(string sName)
        {
            // The message carries sName, so reading UsTools.sFailed gives an exception text that
            // contains "UsTools.sFailed".
            throw new NotSupportedException("hidden string " + sName + ": not decoded (see README)");
        }
    }

    internal static class LangHelper
    {
        /// <summary>
        /// The key itself is passed as the name, so every key throws and the message shows which
        /// key was asked for.
        /// </summary>
        public static string SkyLang(string sKey) { return HiddenString.Fail(sKey); }
    }

    internal static class UserAuthority
    {
        /// <summary>
        /// All three getters throw, so even a permission check that only reads one of these ends
        /// the request with the exception.
        /// </summary>
        public static string sFuncNeadWrite { get { return HiddenString.Fail("UserAuthority.sFuncNeadWrite"); } }
        public static string sFuncOnlyRead { get { return HiddenString.Fail("UserAuthority.sFuncOnlyRead"); } }
        public static string sFuncNeadAuditing { get { return HiddenString.Fail("UserAuthority.sFuncNeadAuditing"); } }
    }

    internal static class SkyDictionaries
    {
        /// <summary>
        /// It takes no argument and throws on every call.
        /// </summary>
        public static string UsGetWBSearchSize() { return HiddenString.Fail("SkyDictionaries.UsGetWBSearchSize"); }
    }

    internal static class GeneralDictAll
    {
        /// <summary>
        /// Both the success and the failure text throw, so logging either outcome fails in the same
        /// way.
        /// </summary>
        public static string UsGetCommLogCommSuccessful() { return HiddenString.Fail("GeneralDictAll.UsGetCommLogCommSuccessful"); }
        public static string UsGetCommLogCommFail() { return HiddenString.Fail("GeneralDictAll.UsGetCommLogCommFail"); }
    }

    internal static class TextCodeSky
    {
        public static class SkyTransfer_Extend
        {
            /// <summary>
            /// The nested class's Chinese-named properties behave the same way as the outer ones.
            /// </summary>
            public static string 图书征订详细管理 { get { return HiddenString.Fail("TextCodeSky.SkyTransfer_Extend.图书征订详细管理"); } }
            public static string 演出机构管理 { get { return HiddenString.Fail("TextCodeSky.SkyTransfer_Extend.演出机构管理"); } }
        }
        /// <summary>
        /// Each getter passes its own qualified path to Fail, so the exception names exactly which
        /// text was requested.
        /// </summary>
        public static string Execompany_Elec_Order_URL { get { return HiddenString.Fail("TextCodeSky.Execompany_Elec_Order_URL"); } }
        public static string Pre_Execompany_Excle_Title { get { return HiddenString.Fail("TextCodeSky.Pre_Execompany_Excle_Title"); } }
        public static string Pre_Execompany_Excel_Value { get { return HiddenString.Fail("TextCodeSky.Pre_Execompany_Excel_Value"); } }
        public static string Recruitinfo_list_Add_URL { get { return HiddenString.Fail("TextCodeSky.Recruitinfo_list_Add_URL"); } }
        public static string Extend_execompany_Add_URL { get { return HiddenString.Fail("TextCodeSky.Extend_execompany_Add_URL"); } }
        public static string Extend_execompany_Excle_Title { get { return HiddenString.Fail("TextCodeSky.Extend_execompany_Excle_Title"); } }
        public static string Extend_execompany_Excel_Value { get { return HiddenString.Fail("TextCodeSky.Extend_execompany_Excel_Value"); } }
        public static string Us_Submit_Add_Msg { get { return HiddenString.Fail("TextCodeSky.Us_Submit_Add_Msg"); } }
        public static string Us_Submit_Edit_Msg { get { return HiddenString.Fail("TextCodeSky.Us_Submit_Edit_Msg"); } }
        public static string Us_Submit_Error_Msg { get { return HiddenString.Fail("TextCodeSky.Us_Submit_Error_Msg"); } }
        public static string Us_Submit_Sucess_Msg { get { return HiddenString.Fail("TextCodeSky.Us_Submit_Sucess_Msg"); } }
    }
}
