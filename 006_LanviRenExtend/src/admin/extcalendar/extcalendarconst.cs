// 校历页面用到的提示类型。

namespace LanviRen.Extend.admin.extcalendar
{
    /// <summary>
    /// 提示类型
    /// </summary>
    public static class EnumTool
    {
        /// <summary>
        /// UsToolMessageArtAlert 的结果代码（1 成功，2 失败）
        /// </summary>
        public enum UsToolMessageArtAlertTypes
        {
            success = 1,
            error = 2,
        }
    }
}
