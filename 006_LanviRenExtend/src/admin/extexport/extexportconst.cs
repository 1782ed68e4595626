// 导入导出页面共用的键。
// 各导入页把导入任务（ExtImportClass）存入 Session，exportmainserver.aspx 从同一个键取出并执行。

namespace LanviRen.Extend.admin.extexport
{
    /// <summary>
    /// 操作日志类别（枚举名即 Session 键）
    /// </summary>
    public enum xsstrEnumUsLog
    {
        导出操作,
    }

    /// <summary>
    /// 导入任务在 Session 中的键
    /// </summary>
    public static class BaseV5p
    {
        /// <summary>
        /// 导入任务的 Session 键（与 exportmainserver 读取的键相同）
        /// </summary>
        public static readonly string SessionExtImport = xsstrEnumUsLog.导出操作.ToString();
    }
}
