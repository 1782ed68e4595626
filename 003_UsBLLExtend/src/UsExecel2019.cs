/*
 * Exports a term's calendar items to one Excel sheet. It fills the shared export settings and
 * hands them to the base class's UsExcelDataTable, whose row count it returns.
 */
using System.Data;
using Us.Entity;
using Us.FrameWork;

namespace Us.BLL.Extend
{
    /// <summary>
    /// Excel 导出（校历）
    /// </summary>
    public class UsExecel2019 : UsExcel
    {
        /// <summary>
        /// 导出学期校历：每条校历事项一行（开始日期、结束日期、标题、内容）
        /// </summary>
        /// <param name="uExcel">Excel 属性（标题、文件名等）</param>
        /// <param name="dtCalendar">校历事项（TB_ExtCalendar）</param>
        /// <param name="term">学期</param>
        /// <returns>输出的数据行数</returns>
        public int UsExcelDataTableCalendar(ref UsExcelSet uExcel, DataTable dtCalendar, SkyTerm term)
        {
            uExcel.dt = dtCalendar;
            uExcel.sSheet = term.sSkyTName;
            // Titles and field names pair by position, so the third title 标题 heads column sCTitle.
            // Both lists must keep the same count and order.
            uExcel.sExcelTitleKey = "开始日期,结束日期,标题,内容";
            uExcel.sExcelValueKey = "sStartDate,sEndDate,sCTitle,sCInfo";
            return UsExcelDataTable(ref uExcel);
        }
    }
}
