using System;

namespace LanviRen.Extend.admin.extgx
{
    /// <summary>
    /// 隐藏字符串（以编号取页面参数文字）。
    /// The texts behind these numbers are hidden and are not decoded here (see README): every member
    /// fails with NotSupportedException, so the screens that need them do not work.
    /// </summary>
    public static class SkyFirstRep
    {
        public static string GetSkyParaMeterInfo(int iID)
        {
            throw new NotSupportedException("hidden string " + iID + ": not decoded (see README)");
        }

        public static string GetSkyParaMeterInfo(FuncPara para)
        {
            throw new NotSupportedException("hidden string " + para + ": not decoded (see README)");
        }
    }

    /// <summary>
    /// 页面参数名（隐藏字符串的键）
    /// </summary>
    public enum FuncPara
    {
        FlipSize,
        TInfo,
        AddTestUrl,
        ExcelTitleDesc,
        ExcelTitleValue,
        TName
    }
}
