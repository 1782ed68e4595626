// 校历页面用到的提示类型：首次提交中没有随程序提供，按调用处的用法补写，只含调用处用到的成员。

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
