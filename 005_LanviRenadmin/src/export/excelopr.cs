namespace LanviRen.admin.export
{
    /// <summary>
    /// 工作报表导出的 Excel 列：标题与字段一一对应，以 | 分隔
    /// </summary>
    public class excelopr
    {
        /// <summary>
        /// 工作日报（早上）标题
        /// </summary>
        public static string excelworkplan_title_a = "日期|姓名|工作内容|原因说明|";
        /// <summary>
        /// 工作日报（早上）字段（TB_WorkDaily）
        /// </summary>
        public static string excelworkplan_value_a = "sDateID|sFUserName|sWorkInfo|sReasonDesc|";
        /// <summary>
        /// 工作预报标题
        /// </summary>
        public static string excelworkplan_title = "日期|负责人|计划类型|工作项目|计划内容|完成情况|达成度|计分|备注|";
        /// <summary>
        /// 工作预报字段（TB_WorkPlan）
        /// </summary>
        public static string excelworkplan_value = "sDateID|sUserName|sWPType|sPName|sPPlan|sPFinish|fPRate|sPScore|sPInfo|";
    }
}
