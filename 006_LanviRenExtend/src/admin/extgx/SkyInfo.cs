using System;

namespace LanviRen.Extend.admin.extgx
{
    /// <summary>
    /// 学生列表页面的常量
    /// </summary>
    public static class SkyInfo
    {
        /// <summary>
        /// ViewState 键：列表SQL（导出 Excel 读取的键之一）
        /// </summary>
        public const string ViewState_SkyInfo = "sSQL";
    }
}
