// 工作流页面共用的键。

namespace LanviRen.Extend.admin.workflow
{
    /// <summary>
    /// ViewState 键与自动编号键
    /// </summary>
    public static class SkyKeyVal
    {
        /// <summary>
        /// 列表 SQL 的 ViewState 键（BasePageV5 的 Excel 导出从这个键取 SQL）
        /// </summary>
        public const string sSkyBindRepeaterSQL = "strCurrViewName";

        /// <summary>
        /// 消息模板编码的自动编号键（TB_BasicValueSet 中 BDefID='SkyAutoID' 的 BValue）
        /// </summary>
        public const string sTMessageTemplateAutoIDName = "TB_MessageTemplate,sMTID";
    }
}
