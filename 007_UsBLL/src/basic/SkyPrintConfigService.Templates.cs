namespace Us.BLL.basic
{
    /// <summary>
    /// 打印配置导出：Excel 2003 XML（SpreadsheetML）工作表的模板片段
    /// </summary>
    public partial class SkyPrintConfigService
    {
        /// <summary>工作表开始：{0} 表名，{1} 列数</summary>
        private const string SheetPreTemplate = "<Worksheet ss:Name=\"{0}\"><Table ss:ExpandedColumnCount=\"{1}\" x:FullColumns=\"1\" x:FullRows=\"1\">";
        /// <summary>标题行：{0} 行高，{1} 合并列数，{2} 标题</summary>
        private const string TablePreTemplate = "<Row ss:AutoFitHeight=\"0\" ss:Height=\"{0}\"><Cell ss:MergeAcross=\"{1}\" ss:StyleID=\"s60\"><Data ss:Type=\"String\">{2}</Data></Cell></Row>";
        /// <summary>描述行：{0} 行高，{1} 合并列数，{2} 描述</summary>
        private const string TableDescrTemplate = "<Row ss:AutoFitHeight=\"0\" ss:Height=\"{0}\"><Cell ss:MergeAcross=\"{1}\" ss:StyleID=\"s61\"><Data ss:Type=\"String\">{2}</Data></Cell></Row>";
        /// <summary>标注行：{0} 行高，{1} 合并列数，{2} 标注</summary>
        private const string TableNoteTemplate = "<Row ss:AutoFitHeight=\"0\" ss:Height=\"{0}\"><Cell ss:MergeAcross=\"{1}\" ss:StyleID=\"s69\"><Data ss:Type=\"String\">{2}</Data></Cell></Row>";
        /// <summary>表格行开始：{0} 行高</summary>
        private const string TableHeaderTemplate = "<Row ss:AutoFitHeight=\"0\" ss:Height=\"{0}\">";
        /// <summary>单元格开始（其后接样式属性）</summary>
        private const string TableRowTemplate = "<Cell ";
        /// <summary>表头单元格内容：{0} 列标题</summary>
        private const string TableRowTemplateA = "><Data ss:Type=\"String\">{0}</Data></Cell>";
        /// <summary>数据单元格内容：{0} 数据，其后接列说明</summary>
        private const string TableRowStyleTemplate = "><Data ss:Type=\"String\">{0}</Data><Comment><ss:Data>";
        /// <summary>数据单元格结束</summary>
        private const string TableRowStyleTemplateA = "</ss:Data></Comment></Cell>";
        /// <summary>表格行结束</summary>
        private const string TableRowTemplateB = "</Row>";
        /// <summary>工作表选项开始</summary>
        private const string SheetPageTemplate = "<WorksheetOptions xmlns=\"urn:schemas-microsoft-com:office:excel\">";
        /// <summary>页面设置开始</summary>
        private const string SheetWorkSetting = "<PageSetup>";
        /// <summary>版式开始</summary>
        private const string SheetSettingPapersize = "<Layout ";
        /// <summary>横向打印</summary>
        private const string SheetSettingPaperOrientationLandScape = "x:Orientation=\"Landscape\"";
        /// <summary>水平居中打印</summary>
        private const string SheetSettingCenterPrint = "x:CenterHorizontal=\"1\"";
        /// <summary>版式结束</summary>
        private const string SheetSettingEnd = "/>";
        /// <summary>工作表选项结束（A4 纸）</summary>
        private const string SheetEndWorkSetting = "<Print><ValidPrinterInfo/><PaperSizeIndex>9</PaperSizeIndex></Print></WorksheetOptions>";
    }
}
