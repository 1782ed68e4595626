namespace Us.FrameWork
{
    /// <summary>
    /// 页面使用的枚举
    /// </summary>
    public class EnumManage
    {
        /// <summary>
        /// ViewState 键（以名称作键）
        /// </summary>
        public enum cViewState
        {
            /// <summary>
            /// 列表导出 Excel 的 SQL
            /// </summary>
            ExcelSQL
        }
    }
}
